// The product's own layout browser view model (missing from the sources), in its plainest form: the
// font the browser shows its items in, and the instances of the active document's layout.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.FactoryHost;
using Autodesk.Factory.Utils.Wpf.MvvmFoundation;

namespace Autodesk.Factory.Core.AssetService.Browser.ViewModels
{
    public class LayoutBrowserViewModel : ObservableObject
    {
        public FontFamily Font { get; set; }

        /// <summary>Tells the view that Font changed.</summary>
        public void UpdateFontFamily() => RaisePropertyChanged(nameof(Font));

        /// <summary>Tells the view that Instances changed (another document is active).</summary>
        public void UpdateInstances() => RaisePropertyChanged(nameof(Instances));

        /// <summary>
        /// The asset and sub-layout instances of the active document's layout, read through the host
        /// each time; none while no layout (assembly) is the active document.
        /// </summary>
        public IEnumerable<FactoryInstance> Instances
        {
            get
            {
                Inventor.Document document = FactoryCore.InventorApplication?.ActiveDocument;
                if (document?.DocumentType != Inventor.DocumentTypeEnum.kAssemblyDocumentObject)
                    return Enumerable.Empty<FactoryInstance>();
                FactoryLayoutModel layout = Host.FactoryDataModelHandler.GetFactoryModelFromCADLayout(document).GetLayoutModel();
                return layout.AssetInstanceList.Cast<FactoryInstance>().Concat(layout.SublayoutInstanceList);
            }
        }
    }
}
