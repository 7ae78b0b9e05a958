namespace Autodesk.Factory.Core.AssetService.Objects
{
    /// <summary>One parameter value of a variant.</summary>
    public class VariantParameterInfo
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
