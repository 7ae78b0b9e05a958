using System;
using System.IO;
using System.Linq;
using Autodesk.Factory.Core.AssetService.Browser.ViewModels;
using Autodesk.Factory.Core.AssetService.Objects;

namespace Autodesk.Factory.Core.AssetPublish.ViewModels
{
    public partial class PublishDestinationViewModel
    {
        private BrowserTreeViewModel m_tree;
        private AssetDataSource m_treeSource;
        private string m_treePath;

        /// <summary>The category tree of the target data source; when the target category changes (the
        /// dialog sets it), its node becomes the selected one.</summary>
        public BrowserTreeViewModel CurrentTreeViewModel
        {
            get
            {
                if (m_tree == null || m_treeSource != TargetDataSource)
                {
                    m_treeSource = TargetDataSource;
                    m_tree = new BrowserTreeViewModel(TargetDataSource == null ? null : TargetDataSource.RootCategory);
                    m_treePath = null;
                }
                if (m_treePath != TargetCategoryPath)
                {
                    m_treePath = TargetCategoryPath;
                    BrowserNodeViewModel target = m_tree.AllContainingChildren.FirstOrDefault(n => SamePath(n.Category.DirectoryPath, TargetCategoryPath));
                    if (target != null)
                        m_tree.AddSelectedNode(target, true);
                }
                return m_tree;
            }
        }

        /// <summary>The category of the selected node; else the target category folder itself (null without one).</summary>
        public Category SelectedCategory
        {
            get
            {
                BrowserNodeViewModel selected = CurrentTreeViewModel.AllContainingChildren.FirstOrDefault(n => n.IsSelected);
                if (selected != null)
                    return selected.Category;
                return string.IsNullOrEmpty(TargetCategoryPath) ? null : new Category(TargetCategoryPath);
            }
        }

        /// <summary>The row whose destination is being chosen; null when choosing the default.</summary>
        public object ComponentNodeViewModel { get; set; }

        private static bool SamePath(string a, string b)
        {
            if (string.IsNullOrEmpty(a) || string.IsNullOrEmpty(b))
                return false;
            return string.Equals(Path.GetFullPath(a).TrimEnd(Path.DirectorySeparatorChar), Path.GetFullPath(b).TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase);
        }
    }
}
