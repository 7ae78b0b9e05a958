// The product's own asset-chain route record (missing from the sources), written from its callers.
using System;

namespace Autodesk.Factory.Core.AssetChaining
{
    /// <summary>The route intelligence kept on an asset chain's polyline (serialized as XML).</summary>
    [Serializable]
    public partial class ChainRouteDescriptor
    {
        public string ChainId { get; set; }
        public string AssetId { get; set; }
    }
}
