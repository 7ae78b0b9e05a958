// The product's own publish output names (missing from the sources), written from its callers.

namespace Autodesk.Factory.Core.AssetPublish.Objects
{
    public class PublishOutput
    {
        public string ThumbnailFileName { get; set; } = "thumbnail.png";
        public string PublishSettingsFilePath { get; set; } = "PublishSettings.xml";
        public string DWFFilePath { get; set; } = "model.dwf";
        public string FamilyDirectory { get; set; }
    }
}
