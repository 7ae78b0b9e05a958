// The product's own publish utilities holder (missing from the sources), written from its callers.

namespace Autodesk.Factory.Core.AssetPublish.Utilities
{
    /// <summary>The host's publish utilities (the host add-in sets them when it starts).</summary>
    public static class PublishUtilitiesWrapper
    {
        public static IPublishUtilities Implementation { get; set; }
    }
}
