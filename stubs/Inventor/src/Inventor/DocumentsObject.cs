// Stand-in for the Inventor API: the in-memory document collection of InventorServerClass.
using System;
using System.Collections.Generic;
using System.IO;

namespace Inventor
{
    internal partial class DocumentsObject : Documents
    {
        private readonly List<DocumentObject> m_open = new List<DocumentObject>();

        public _Document Add(DocumentTypeEnum DocumentType, string TemplateFileName = "", bool CreateVisible = true)
        {
            // TemplateFileName is ignored: the new document starts empty, with no file name.
            // Inventor builds it from the named template.
            var doc = DocumentObject.New(this, DocumentType, "");
            m_open.Add(doc);
            if (CreateVisible)
                Events.Activated(doc);
            return doc;
        }

        /// <summary>Gives the open document of that name, or reads the file's stand-in form.</summary>
        public _Document Open(string FullDocumentName, bool OpenVisible = true)
        {
            string fullName = Path.GetFullPath(FullDocumentName);
            var doc = m_open.Find(d => string.Equals(d.FullFileName, fullName, StringComparison.OrdinalIgnoreCase));
            if (doc == null)
            {
                doc = DocumentObject.Read(this, fullName);
                m_open.Add(doc);
                if (OpenVisible)
                    Events.Activated(doc);
            }
            return doc;
        }

        internal void Remove(DocumentObject doc) => m_open.Remove(doc);
    }
}
