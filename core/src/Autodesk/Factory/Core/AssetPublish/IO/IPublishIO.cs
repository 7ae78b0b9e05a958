// The product's own publish step base (missing from the sources), written from its callers.
using Autodesk.Factory.Core.AssetPublish.Objects;

namespace Autodesk.Factory.Core.AssetPublish.IO
{
    /// <summary>One side of a publish: reads what is published into the context, writes it out.</summary>
    public abstract class IPublishIO
    {
        public virtual void Read(PublishContext context) { }
        public virtual void Write(PublishContext context) { }
        public virtual string GetDwgFilePath(PublishContext context, bool isContextSettingChanged, string variantName = "") => string.Empty;
        public virtual void ClearTempFiles(string AssetName) { }
    }
}
