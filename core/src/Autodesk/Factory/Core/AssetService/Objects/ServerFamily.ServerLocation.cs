// The product's own server family: where it is kept on the server (target kind and category).
using Autodesk.Factory.Core.AssetPublish.Objects;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    public partial class ServerFamily
    {
        public PublishTargetType ServerTargetType { get; set; }
        public string ServerCategoryPath { get; set; }
        /// <summary>Whether the family is shared with other users of its library.</summary>
        public bool Shared { get; set; }
    }
}
