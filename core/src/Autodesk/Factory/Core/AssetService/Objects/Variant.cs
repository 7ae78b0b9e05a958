namespace Autodesk.Factory.Core.AssetService.Objects
{
    /// <summary>A named variant of an asset: parameter name to expression; its 2D block is named from it.</summary>
    public class Variant
    {
        public string VariantName { get; set; }
        public string BlockName { get; set; }
        public SerializableStringDictionary Parameters { get; set; } = new SerializableStringDictionary();
    }
}
