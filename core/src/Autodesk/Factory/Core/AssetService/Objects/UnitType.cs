namespace Autodesk.Factory.Core.AssetService.Objects
{
    /// <summary>The unit system(s) a family's model comes in.</summary>
    public enum UnitType
    {
        Metric,
        Imperial,
        /// <summary>A metric and an imperial model, each with its own family.unit.*.xml.</summary>
        Both
    }
}
