namespace Autodesk.Factory.Core.AssetService.Objects
{
    public partial class Variant
    {
        /// <summary>The name of the block definition the variant's drawing holds.</summary>
        public string BlockName { get; set; }
    }
}
