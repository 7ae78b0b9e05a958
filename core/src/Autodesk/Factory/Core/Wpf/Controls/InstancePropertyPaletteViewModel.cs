// The product's own instance property palette view model (missing from the sources), in its plainest
// form: the asset instances shown, and whether the host can show them in the CAD view.
using System.Collections.Generic;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Utils.Wpf.MvvmFoundation;

namespace Autodesk.Factory.Core.Wpf.Controls
{
    public class InstancePropertyPaletteViewModel : ObservableObject
    {
        public InstancePropertyPaletteViewModel(bool displayInCADSupported)
            : this(new List<FactoryAssetInstanceModel>(), displayInCADSupported) { }

        public InstancePropertyPaletteViewModel(IList<FactoryAssetInstanceModel> assetInstances, bool displayInCADSupported)
        {
            AssetInstances = assetInstances;
            DisplayInCADSupported = displayInCADSupported;
        }

        public IList<FactoryAssetInstanceModel> AssetInstances { get; }
        public bool DisplayInCADSupported { get; }
    }
}
