// The product's own browser tree view model (missing from the sources), in its plainest form: the
// expanded state of its nodes by name.
using System.Collections.Generic;
using Autodesk.Factory.Utils.Wpf.MvvmFoundation;

namespace Autodesk.Factory.Core.AssetService.Browser.ViewModels
{
    public class BrowserViewModel : ObservableObject
    {
        public HashSet<string> ExpandedNodes { get; } = new HashSet<string>();
    }
}
