// The product's own publish settings file (missing from the sources), written from its callers.
using System.IO;
using System.Xml.Serialization;
using Autodesk.Factory.Core.AssetPublish.Objects;

namespace Autodesk.Factory.Core.AssetPublish.IO
{
    /// <summary>Writes the publish settings to the context's output settings file (XML); reads them from its input's
    /// settings file (the one saved with an edited asset).</summary>
    public class PublishSettingIO : IPublishIO
    {
        public override void Write(PublishContext context)
        {
            var serializer = new XmlSerializer(typeof(PublishSettings));
            using (var stream = File.Create(context.PublishOutput.PublishSettingsFilePath))
                serializer.Serialize(stream, context.PublishSettings);
        }

        public override void Read(PublishContext context)
        {
            if (!File.Exists(context.PublishInput.PublishSettingsFilePath))
                return;
            var serializer = new XmlSerializer(typeof(PublishSettings));
            using (var stream = File.OpenRead(context.PublishInput.PublishSettingsFilePath))
                context.PublishSettings = (PublishSettings)serializer.Deserialize(stream);
        }
    }
}
