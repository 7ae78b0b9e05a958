using System;

using Inventor;

using Autodesk.Factory.FactoryHost;

namespace Autodesk.Factory.Design.AddIn
{
    /// <summary>
    /// The <c>Inventor</c> application's services to the factory libraries (Host.HostApplicationUtility).
    /// </summary>
    public class InventorHostApplicationUtility : IHostApplicationUtility
    {
        private readonly Inventor.Application m_app;

        public InventorHostApplicationUtility(Inventor.Application app)
        {
            m_app = app;
        }

        /// <summary>Asset properties are shown in the drawing only on the AutoCAD side (as block attributes).</summary>
        public bool DisplayInCADSupported
        {
            get { return false; }
        }

        /// <summary>
        /// An <c>Inventor</c> document has no lock: the change is one transaction of the active
        /// document, ended when the returned object is disposed.
        /// </summary>
        public IDisposable LockActiveDocument(string reason)
        {
            return new DocumentChange(m_app.TransactionManager.StartTransaction(m_app.ActiveDocument, reason));
        }

        /// <summary>
        /// Makes a new layout assembly (from the given template, or the host's assembly template),
        /// stamped with the current factory data model schema, and saves it at the path. The
        /// document stays open for the caller, which closes it.
        /// </summary>
        public object CreateLayoutFile(string filePath, string templateFilePath, bool visible)
        {
            if (string.IsNullOrEmpty(templateFilePath))
                templateFilePath = m_app.FileManager.GetTemplateFile(DocumentTypeEnum.kAssemblyDocumentObject);
            Document layout = m_app.Documents.Add(DocumentTypeEnum.kAssemblyDocumentObject, templateFilePath, visible);
            FDM_InventorAPI.FactoryData.EnsureDocumentFactoryDataModelSchemaIsUpToDate(layout);
            layout.SaveAs(filePath, false);
            return layout;
        }

        private sealed class DocumentChange : IDisposable
        {
            private readonly Transaction m_transaction;

            public DocumentChange(Transaction transaction)
            {
                m_transaction = transaction;
            }

            public void Dispose()
            {
                m_transaction.End();
            }
        }
    }
}
