// The product's own per-variant publish data (missing from the sources), from its callers.
namespace Autodesk.Factory.Core.AssetPublish.Objects
{
    public class VariantParallelProcessData
    {
        public string VariantName { get; set; }
    }
}
