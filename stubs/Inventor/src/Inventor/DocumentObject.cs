// Stand-in for the Inventor API: a document held in memory, saved and read in the stand-in's own
// plain XML file form (not the real model format).
using System;
using System.IO;
using System.Xml.Linq;

namespace Inventor
{
    internal partial class DocumentObject : _Document
    {
        private readonly DocumentsObject m_owner;

        internal DocumentObject(DocumentsObject owner, DocumentTypeEnum type, string fullFileName)
        {
            m_owner = owner;
            DocumentType = type;
            FullFileName = fullFileName;
        }

        public DocumentTypeEnum DocumentType { get; }
        public string FullFileName { get; internal set; }
        public ReferencedOLEFileDescriptors ReferencedOLEFileDescriptors => m_oleLinks;

        private readonly ReferencedOLEFileDescriptorsObject m_oleLinks = new ReferencedOLEFileDescriptorsObject();

        public void SaveAs(string FileName, bool SaveCopyAs)
        {
            string fullName = Path.GetFullPath(FileName);
            Write(fullName);
            if (!SaveCopyAs)
                FullFileName = fullName;
        }

        public void Close(bool SkipSave = false)
        {
            if (!SkipSave && FullFileName.Length != 0)
                Write(FullFileName);
            m_owner.Remove(this);
        }

        /// <summary>Writes the document to that file (a drawing saved as .dwg writes its own form).</summary>
        internal virtual void Write(string fullName) => ToXml().Save(fullName);

        /// <summary>The document in the stand-in's file form.</summary>
        internal XElement ToXml() => new XElement("InventorDocument", new XAttribute("Type", DocumentType), ContentXml(),
            m_oleLinks.Items.ConvertAll(l => new XElement("OLELink", new XAttribute("FullFileName", l.FullFileName), new XAttribute("DisplayName", l.DisplayName ?? ""))));

        internal static DocumentObject Read(DocumentsObject owner, string fullFileName)
        {
            XElement root = XElement.Load(fullFileName);
            if (root.Name != "InventorDocument")
                throw new InvalidDataException("Not a document in the Inventor stand-in's file form: " + fullFileName);
            var type = (DocumentTypeEnum)Enum.Parse(typeof(DocumentTypeEnum), (string)root.Attribute("Type"));
            var doc = New(owner, type, fullFileName);
            doc.ReadContent(root);
            foreach (XElement l in root.Elements("OLELink"))
                doc.m_oleLinks.Items.Add(new ReferencedOLEFileDescriptorObject { FullFileName = (string)l.Attribute("FullFileName"), DisplayName = (string)l.Attribute("DisplayName") });
            return doc;
        }
    }
}
