namespace Autodesk.Factory.Core.AssetService.Objects
{
    /// <summary>A named variant of an asset: parameter name to expression.</summary>
    public partial class Variant
    {
        public string VariantName { get; set; }
        public string BlockName { get; set; }
        public SerializableStringDictionary Parameters { get; set; } = new SerializableStringDictionary();
    }
}
