// The product's own WPF asset browser view (missing from the sources), in its plainest working form: a
// tree of its view model's libraries (categories, then their families), read again after a data-source
// refresh. Its double-click, drag, selection, preview (pointer over a family) and key handlers raise
// FactoryCore.AssetBrowserEvents; the expanded categories are kept in the tree view model.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Autodesk.Factory.Core.AssetService.Browser.ViewModels;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Events;
using Autodesk.Factory.Core.Main;

namespace Autodesk.Factory.Core.AssetService.Browser.Views
{
    /// <summary>
    /// Each item keeps its Category or Family in Tag, which Selected reads back for every raised
    /// event; the items are built in code, with no bindings.
    /// </summary>
    public class AssetBrowserView : UserControl
    {
        private readonly TreeView m_tree = new TreeView();
        /// <summary>
        /// Pointer position, relative to the tree, at the last left-button press; MouseMove
        /// measures the drag distance from it.
        /// </summary>
        private Point m_dragStart;

        public AssetBrowserView()
        {
            Content = m_tree;
            // A new DataContext rebuilds the whole tree; a context that is not an
            // AssetBrowserViewModel leaves it empty.
            DataContextChanged += (s, e) => Fill();
            // The AssetInfoViewModel payload is not used; any DataSourceUpdated message rebuilds
            // the tree.
            FactoryCore.Messenger.Register<AssetInfoViewModel>("DataSourceUpdated", assetInfo => Fill());
            m_tree.MouseDoubleClick += (s, e) => FactoryCore.AssetBrowserEvents.RaiseDoubleClicked(this, new BrowserEventArgs(Selected));
            m_tree.SelectedItemChanged += (s, e) => FactoryCore.AssetBrowserEvents.RaiseNodeSelected(this, new BrowserEventArgs(Selected));
            // The preview event tunnels, so the press point is taken before the tree items handle
            // the click.
            m_tree.PreviewMouseLeftButtonDown += (s, e) => m_dragStart = e.GetPosition(m_tree);
            m_tree.MouseMove += (s, e) =>
            {
                Vector moved = e.GetPosition(m_tree) - m_dragStart;
                // The pointer must have moved past the system minimum on either axis, e.g. 5 px
                // right against a horizontal minimum of 4. The event is raised on each such move
                // while the button stays down.
                if (e.LeftButton == MouseButtonState.Pressed && Selected is Family
                    && (System.Math.Abs(moved.X) > SystemParameters.MinimumHorizontalDragDistance || System.Math.Abs(moved.Y) > SystemParameters.MinimumVerticalDragDistance))
                    FactoryCore.AssetBrowserEvents.RaiseDragStarted(this, new BrowserEventArgs(Selected));
            };
            // The WPF key becomes a Win32 virtual-key code, whose numbers the Windows Forms Keys
            // enum shares.
            m_tree.KeyDown += (s, e) =>
                FactoryCore.AssetBrowserEvents.RaiseKeyDown(this, new BrowserKeyEventArgs((System.Windows.Forms.Keys)KeyInterop.VirtualKeyFromKey(e.Key)));
        }

        /// <summary>The family or category of the selected node, or null.</summary>
        private object Selected => (m_tree.SelectedItem as TreeViewItem)?.Tag;

        private void Fill()
        {
            // Clearing first keeps a refresh from adding the libraries a second time.
            m_tree.Items.Clear();
            if (DataContext is AssetBrowserViewModel viewModel)
                foreach (Category library in viewModel.Libraries)
                    m_tree.Items.Add(CategoryItem(library, viewModel.TreeViewModel as BrowserViewModel));
        }

        private TreeViewItem CategoryItem(Category category, BrowserViewModel tree)
        {
            // Expansion is looked up by folder path, so a rebuilt item reopens if it was open
            // before the refresh.
            var item = new TreeViewItem { Header = category.Name, Tag = category, IsExpanded = tree != null && tree.ExpandedNodes.Contains(category.DirectoryPath) };
            // Expanded and Collapsed bubble up from nested items; the OriginalSource check keeps a
            // child's expansion from recording this category's path.
            item.Expanded += (s, e) => { if (e.OriginalSource == item) tree?.ExpandedNodes.Add(category.DirectoryPath); };
            item.Collapsed += (s, e) => { if (e.OriginalSource == item) tree?.ExpandedNodes.Remove(category.DirectoryPath); };
            foreach (Category sub in category.SubCategories)
                item.Items.Add(CategoryItem(sub, tree));
            foreach (Family family in category.Families)
            {
                // Family items fall back to Name when DisplayName is null, and their expansion is
                // not tracked.
                var familyItem = new TreeViewItem { Header = family.DisplayName ?? family.Name, Tag = family };
                familyItem.MouseEnter += (s, e) => FactoryCore.AssetBrowserEvents.RaisePreviewingAsset(this, new BrowserEventArgs(family));
                item.Items.Add(familyItem);
            }
            return item;
        }
    }
}
