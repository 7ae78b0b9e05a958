// The product's own publish failure (missing from the sources), written from its callers.

namespace Autodesk.Factory.Core.AssetPublish.Exception
{
    public class AssetPublishException : System.Exception
    {
        public AssetPublishException(string message) : base(message) { }
        public AssetPublishException(string message, System.Exception inner) : base(message, inner) { }

        /// <summary>The resource id of the message, for logs.</summary>
        public string MessageID { get; set; }
    }
}
