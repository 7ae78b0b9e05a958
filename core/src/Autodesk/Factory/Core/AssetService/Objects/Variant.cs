// The product's own asset variant (missing from the sources), written from its callers.
using System.Collections.Generic;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    /// <summary>A named set of key parameter values of an asset; its 2D block is named from it.</summary>
    public class Variant
    {
        public string VariantName { get; set; }
        public string BlockName { get; set; }
        public Dictionary<string, object> Parameters { get; set; } = new Dictionary<string, object>();
    }
}
