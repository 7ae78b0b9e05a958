// The product's own unit system kind (missing from the sources), from DocumentUtils.GetAssetUnitType.
namespace Autodesk.Factory.Core.Data.FactoryDataModel.Models
{
    public enum UnitType
    {
        Unknown,
        Metric,
        English
    }
}
