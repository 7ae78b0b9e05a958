namespace Autodesk.Factory.Core.AssetInstance
{
    /// <summary>Whether and how the NWC review model of an instance is made.</summary>
    public class AssetInstanceNWCOption
    {
        public bool GenerateNWC { get; set; }
    }
}
