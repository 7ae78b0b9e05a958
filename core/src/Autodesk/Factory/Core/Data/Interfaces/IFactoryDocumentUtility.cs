
namespace Autodesk.Factory.Core.Data.Interfaces
{
    /// <summary>Host-specific handling of a layout document.</summary>
    public interface IFactoryDocumentUtility
    {
        /// <summary>The object that holds the document's factory data (or null).</summary>
        object GetCADDataContainer(object cadDocument);

        void MarkDocumentAsFactoryDocument(object cadDocument);
    }
}
