// The product's own asset browser state (missing from the sources), in its plainest form.
using Autodesk.Factory.Utils.Wpf.MvvmFoundation;

namespace Autodesk.Factory.Core.AssetService.Browser.ViewModels
{
    public class AssetBrowserContext : ObservableObject
    {
        private CategoryViewModel m_current;

        public AssetBrowserContext(AssetBrowserViewModel owner) { AssetBrowserViewModel = owner; }

        public AssetBrowserViewModel AssetBrowserViewModel { get; }

        public CategoryViewModel CurrentCategoryViewModel
        {
            get => m_current;
            set { m_current = value; RaisePropertyChanged(); }
        }
    }
}
