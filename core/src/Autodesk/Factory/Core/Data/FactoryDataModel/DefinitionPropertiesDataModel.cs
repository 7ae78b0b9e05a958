// The product's own definition properties of an asset (missing from the sources), from their callers.
using Autodesk.Factory.Core.Data.AssetService.Objects;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    public class DefinitionPropertiesDataModel
    {
        public bool HasSimulationProperties { get; set; }
        public SimulationProperties SimulationPropeties { get; set; } = new SimulationProperties();
        public FactoryLayer LayerProperty { get; set; }
        public bool HasLayerProperty => LayerProperty != null;
    }
}
