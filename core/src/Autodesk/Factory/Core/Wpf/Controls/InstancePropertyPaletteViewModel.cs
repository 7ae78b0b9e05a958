// The product's own instance property palette view model (missing from the sources), in its plainest
// form: the asset instances shown, and whether the host can show them in the CAD view; an edited
// property goes back to its instance in the document through the host.
using System.Collections.Generic;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.FactoryHost;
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

        /// <summary>Writes an edited property of one of the instances to that instance in the CAD document.</summary>
        public bool UpdateProperty(FactoryAssetInstanceModel instance, string groupName, Property property) =>
            Host.FactoryDataModelHandler.UpdateAssetInstanceProperty(instance.NativeObject, groupName, property);
    }
}
