// The product's own simulation data of an asset (missing from the sources): its category and values.
using Autodesk.Factory.Collections;
using Autodesk.Factory.Core.Data.FactoryDataModel.Enumerations;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    public class SimulationCategoryData
    {
        public SimulationCategory Category { get; set; }
        public SerializableDictionary<string, string> Values { get; set; } = new SerializableDictionary<string, string>();

        public SimulationCategoryData Clone() => new SimulationCategoryData { Category = Category, Values = new SerializableDictionary<string, string>(Values) };
    }
}
