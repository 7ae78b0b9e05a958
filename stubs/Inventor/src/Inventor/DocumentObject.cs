// Stand-in for the Inventor API: a document held in memory, saved and read in the stand-in's own
// plain XML file form (not the real model format).
using System;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace Inventor
{
    internal class DocumentObject : _Document
    {
        private readonly DocumentsObject m_owner;

        internal DocumentObject(DocumentsObject owner, DocumentTypeEnum type, string fullFileName)
        {
            m_owner = owner;
            DocumentType = type;
            FullFileName = fullFileName;
        }

        public DocumentTypeEnum DocumentType { get; }
        public string FullFileName { get; private set; }
        public PropertySets PropertySets => m_propertySets;
        public ReferencedOLEFileDescriptors ReferencedOLEFileDescriptors => m_oleLinks;

        /// <summary>The parameters of a part or assembly (kept for every kind, written only when there are some).</summary>
        internal readonly ComponentDefinitionObject Definition = new ComponentDefinitionObject();

        /// <summary>Makes the document object of the kind: parts and assemblies get their own interfaces.</summary>
        internal static DocumentObject Create(DocumentsObject owner, DocumentTypeEnum type, string fullFileName)
        {
            switch (type)
            {
                case DocumentTypeEnum.kPartDocumentObject: return new PartDocumentObject(owner, fullFileName);
                case DocumentTypeEnum.kAssemblyDocumentObject: return new AssemblyDocumentObject(owner, fullFileName);
                default: return new DocumentObject(owner, type, fullFileName);
            }
        }

        private readonly PropertySetsObject m_propertySets = new PropertySetsObject();
        private readonly ReferencedOLEFileDescriptorsObject m_oleLinks = new ReferencedOLEFileDescriptorsObject();

        public void Save()
        {
            if (FullFileName.Length == 0)
                throw new InvalidOperationException("A new document is saved with SaveAs first.");
            ToXml().Save(FullFileName);
        }

        public void SaveAs(string FileName, bool SaveCopyAs)
        {
            string fullName = Path.GetFullPath(FileName);
            ToXml().Save(fullName);
            if (!SaveCopyAs)
                FullFileName = fullName;
        }

        public void Close(bool SkipSave = false)
        {
            if (!SkipSave && FullFileName.Length != 0)
                ToXml().Save(FullFileName);
            m_owner.Remove(this);
        }

        /// <summary>The document in the stand-in's file form.</summary>
        internal XElement ToXml() => new XElement("InventorDocument", new XAttribute("Type", DocumentType),
            m_propertySets.Items.ConvertAll(set => new XElement("PropertySet", new XAttribute("Name", set.Name),
                set.Items.ConvertAll(p => new XElement("Property", new XAttribute("Name", p.Name), Convert.ToString(p.Value, CultureInfo.InvariantCulture))))),
            Definition.ParametersHeld.Items.ConvertAll(p => new XElement("Parameter", new XAttribute("Name", p.Name), new XAttribute("Units", Convert.ToString(p.Units, CultureInfo.InvariantCulture) ?? ""), p.Expression)),
            Definition.SketchesHeld.Items.ConvertAll(k => new XElement("Sketch", new XAttribute("Name", k.Name))),
            m_oleLinks.Items.ConvertAll(l => new XElement("OLELink", new XAttribute("FullFileName", l.FullFileName), new XAttribute("DisplayName", l.DisplayName ?? ""))));

        internal static DocumentObject Read(DocumentsObject owner, string fullFileName)
        {
            XElement root = XElement.Load(fullFileName);
            if (root.Name != "InventorDocument")
                throw new InvalidDataException("Not a document in the Inventor stand-in's file form: " + fullFileName);
            var type = (DocumentTypeEnum)Enum.Parse(typeof(DocumentTypeEnum), (string)root.Attribute("Type"));
            var doc = Create(owner, type, fullFileName);
            foreach (XElement p in root.Elements("Parameter"))
                doc.Definition.ParametersHeld.AddByExpression((string)p.Attribute("Name"), p.Value, (string)p.Attribute("Units"));
            foreach (XElement setElement in root.Elements("PropertySet"))
            {
                PropertySet set = doc.m_propertySets.Add((string)setElement.Attribute("Name"));
                foreach (XElement p in setElement.Elements("Property"))
                    set.Add(p.Value, (string)p.Attribute("Name"));
            }
            foreach (XElement k in root.Elements("Sketch"))
                doc.Definition.SketchesHeld.Items.Add(new PlanarSketchObject { Name = (string)k.Attribute("Name") });
            foreach (XElement l in root.Elements("OLELink"))
                doc.m_oleLinks.Items.Add(new ReferencedOLEFileDescriptorObject { FullFileName = (string)l.Attribute("FullFileName"), DisplayName = (string)l.Attribute("DisplayName") });
            return doc;
        }
    }
}
