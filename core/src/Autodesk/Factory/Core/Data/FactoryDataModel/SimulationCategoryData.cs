// The product's own simulation data of an asset (missing from the sources): its category and values.
using System.Collections.Generic;
using Autodesk.Factory.Core.Data.FactoryDataModel.Enumerations;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    public class SimulationCategoryData
    {
        public SimulationCategory Category { get; set; }
        public Dictionary<string, string> Values { get; set; } = new Dictionary<string, string>();

        public SimulationCategoryData Clone() => new SimulationCategoryData { Category = Category, Values = new Dictionary<string, string>(Values) };
    }
}
