// The product's own simulation properties of an asset definition (missing from the sources).
namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    public class SimulationProperties
    {
        public SimulationCategoryData CurrentCategory { get; set; }
        public string CategoryDefaultName { get; set; }
    }
}
