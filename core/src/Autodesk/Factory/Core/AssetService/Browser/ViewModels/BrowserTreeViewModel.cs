// The product's own browser tree (missing from the sources), from its callers: the category tree of a
// target library, with one selected node.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Factory.Core.AssetService.Objects;

namespace Autodesk.Factory.Core.AssetService.Browser.ViewModels
{
    public class BrowserTreeViewModel
    {
        public BrowserTreeViewModel(Category root)
        {
            Root = root == null ? null : new BrowserNodeViewModel(root);
        }

        public BrowserNodeViewModel Root { get; }

        /// <summary>Every node of the tree, the root first.</summary>
        public IEnumerable<BrowserNodeViewModel> AllContainingChildren =>
            Root == null ? Enumerable.Empty<BrowserNodeViewModel>() : Root.SelfAndDescendants;

        /// <summary>Selects the node with the same category folder (and, when asked, only it).</summary>
        public void AddSelectedNode(BrowserNodeViewModel node, bool clearOthers)
        {
            foreach (BrowserNodeViewModel candidate in AllContainingChildren)
            {
                bool same = node != null && candidate.Category.DirectoryPath == node.Category.DirectoryPath;
                if (same)
                    candidate.IsSelected = true;
                else if (clearOthers)
                    candidate.IsSelected = false;
            }
        }
    }
}
