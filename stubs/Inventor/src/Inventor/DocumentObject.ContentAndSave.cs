// Stand-in for the Inventor API: a document's property sets, attribute sets, units and (for parts and
// assemblies) definition, kept in the stand-in's file form.
using System;
using System.IO;
using System.Xml.Linq;

namespace Inventor
{
    internal partial class DocumentObject
    {
        private readonly PropertySetsObject m_propertySets = new PropertySetsObject();
        private readonly AttributeSetsObject m_attributeSets = new AttributeSetsObject();
        private readonly UnitsOfMeasureObject m_units = new UnitsOfMeasureObject();

        public PropertySets PropertySets => m_propertySets;
        public AttributeSets AttributeSets => m_attributeSets;
        public UnitsOfMeasure UnitsOfMeasure => m_units;
        public bool Dirty { get; set; }

        public void Save()
        {
            if (FullFileName.Length == 0)
                throw new InvalidOperationException("The document has no file name yet: use SaveAs.");
            SaveAs(FullFileName, false);
            Dirty = false;
        }

        /// <summary>
        /// Both arguments are ignored, so only this document is written; Inventor's Save2 can also
        /// save dependent documents.
        /// </summary>
        public void Save2(bool SaveDependents = true, object DocumentsToSave = null) => Save();

        /// <summary>A part or assembly document object for those types, a plain document otherwise.</summary>
        internal static DocumentObject New(DocumentsObject owner, DocumentTypeEnum type, string fullFileName)
        {
            if (type == DocumentTypeEnum.kPartDocumentObject)
                return new PartDocumentObject(owner, fullFileName);
            if (type == DocumentTypeEnum.kAssemblyDocumentObject)
                return new AssemblyDocumentObject(owner, fullFileName);
            if (type == DocumentTypeEnum.kDrawingDocumentObject)
                return new DrawingDocumentObject(owner, fullFileName);
            return new DocumentObject(owner, type, fullFileName);
        }

        internal virtual ComponentDefinitionObject Definition => null;

        private object[] ContentXml() => new object[]
        {
            new XAttribute("LengthUnits", m_units.LengthUnits), m_propertySets.ToXml(), m_attributeSets.ToXml(), Definition?.ToXml(),
            Definition?.OccurrenceList.ToXml()
        };

        private void ReadContent(XElement root)
        {
            if (root.Attribute("LengthUnits") != null)
                m_units.LengthUnits = (UnitsTypeEnum)Enum.Parse(typeof(UnitsTypeEnum), (string)root.Attribute("LengthUnits"));
            m_propertySets.ReadXml(root.Element("PropertySets"));
            m_attributeSets.ReadXml(root.Element("AttributeSets"));
            Definition?.ReadXml(root.Element("ComponentDefinition"));
            Definition?.OccurrenceList.ReadXml(root.Element("Occurrences"), Definition);
        }
    }
}
