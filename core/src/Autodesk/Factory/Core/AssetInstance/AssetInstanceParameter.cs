namespace Autodesk.Factory.Core.AssetInstance
{
    /// <summary>One parameter value of an asset instance (a name/value pair that XML serialization can write).</summary>
    public class AssetInstanceParameter
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
