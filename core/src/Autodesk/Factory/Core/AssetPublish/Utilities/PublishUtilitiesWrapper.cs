namespace Autodesk.Factory.Core.AssetPublish.Utilities
{
    /// <summary>The publish utilities of the running host; the host's implementation registers itself here.</summary>
    public static class PublishUtilitiesWrapper
    {
        public static IPublishUtilities Implementation { get; set; }
    }
}
