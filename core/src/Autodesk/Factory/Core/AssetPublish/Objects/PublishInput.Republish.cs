using Autodesk.Factory.Core.AssetService.Objects;

namespace Autodesk.Factory.Core.AssetPublish.Objects
{
    public partial class PublishInput
    {
        /// <summary>The family an asset is published over again (a republish); null for a new asset.</summary>
        public Family OriginalFamily { get; set; }
    }
}
