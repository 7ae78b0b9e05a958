// The product's own asset browser view model (missing from the sources), in its plainest form: the
// data service it browses, its tree and its state, and the libraries it lists.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Utils.Wpf.MvvmFoundation;

namespace Autodesk.Factory.Core.AssetService.Browser.ViewModels
{
    public class AssetBrowserViewModel : ObservableObject
    {
        public AssetBrowserViewModel(AssetDataService dataService)
        {
            DataService = dataService;
            AssetBrowserContext = new AssetBrowserContext(this);
        }

        public AssetDataService DataService { get; }
        public AssetBrowserContext AssetBrowserContext { get; }
        public object TreeViewModel { get; set; } = new BrowserViewModel();

        /// <summary>The top categories (folders) of the registered libraries, read anew each time.</summary>
        public IEnumerable<Category> Libraries => AssetDataService.GetAllAssetLibraries().Select(l => new Category(l.Path));
    }
}
