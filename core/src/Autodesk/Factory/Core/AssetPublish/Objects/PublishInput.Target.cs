// The product's own publish input: what the publish command, the publish dialog and the
// drawing-side publish set (where to, shared or not, the settings file of an edited asset, the editor).
using Autodesk.Factory.Core.AssetService.Objects;

namespace Autodesk.Factory.Core.AssetPublish.Objects
{
    public partial class PublishInput
    {
        public string PublishSettingsFilePath { get; set; }
        /// <summary>The category folder the asset goes into.</summary>
        public string TargetCategoryPath { get; set; }
        public bool Shared { get; set; }
        public AssetDataSource TargetDataSource { get; set; }
    }
}
