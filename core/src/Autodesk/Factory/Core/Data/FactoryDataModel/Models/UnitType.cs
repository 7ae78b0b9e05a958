// The product's own unit system kind (missing from the sources), from DocumentUtils.GetAssetUnitType.
namespace Autodesk.Factory.Core.Data.FactoryDataModel.Models
{
    /// <summary>Metric and English have the numbers of AssetService.Objects.UnitType's Metric and Imperial
    /// (a family's unit is set from this by a cast).</summary>
    public enum UnitType
    {
        Unknown = -1,
        Metric,
        English
    }
}
