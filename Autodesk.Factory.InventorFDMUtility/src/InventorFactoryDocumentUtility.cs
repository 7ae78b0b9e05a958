/*
 * Adapts Inventor documents to the factory document interface; the data container is the document
 * itself, or null for any object that is not an Inventor document.
 */
using Autodesk.Factory.Core.Data;
using Autodesk.Factory.Core.Data.Interfaces;
using FDM_InventorAPI;
using Inventor;

namespace Autodesk.Factory.InventorFDMUtility
{
    /// <summary>
    /// A class that encapulates Inventor specific funcationality.
    /// </summary>
    public class InventorFactoryDocumentUtility : IFactoryDocumentUtility
    {
        public object GetCADDataContainer(object cadDocument)
        {
            return cadDocument as Inventor.Document;
        }

        public void MarkDocumentAsFactoryDocument(object cadDocument)
        {
        }
    }
}
