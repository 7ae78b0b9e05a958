using System.Linq;
using Autodesk.Factory.Core.AssetService.Objects;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    public partial class AssetPropertiesDataModel
    {
        public const string FileSubtypePropertyName = "File Subtype";
        public const string PartNumberPropertyName = "Part Number";

        /// <summary>The asset's definition (document) properties by name, as read from a model document.</summary>
        public SerializableStringDictionary DefinitionProperties { get; } = new SerializableStringDictionary();

        public void CopyDefinitionPropertiesFrom(SerializableStringDictionary data)
        {
            foreach (var pair in data)
                DefinitionProperties[pair.Key] = pair.Value;
        }

        /// <summary>Copies the definition properties (all but the file subtype and part number, which stay
        /// the target's own), the simulation and layer settings, and the instance property groups.</summary>
        public void CopyToExceptFileSubtypeAndPartNumber(AssetPropertiesDataModel target)
        {
            foreach (var pair in DefinitionProperties.Where(p => p.Key != FileSubtypePropertyName && p.Key != PartNumberPropertyName))
                target.DefinitionProperties[pair.Key] = pair.Value;
            target.DefinitionPropertiesDataModel.HasSimulationProperties = DefinitionPropertiesDataModel.HasSimulationProperties;
            target.DefinitionPropertiesDataModel.SimulationPropeties = DefinitionPropertiesDataModel.SimulationPropeties;
            target.DefinitionPropertiesDataModel.LayerProperty = DefinitionPropertiesDataModel.LayerProperty;
            target.CopyInstancePropertiesFrom(InstancePropertiesDataModel.InstancePropertyGroups);
        }
    }
}
