// Stand-in for the Inventor API: a placed component held in memory. Its definition is the placed document's; an
// occurrence whose file no longer exists on disk is unresolved (no definition).
using System.IO;

namespace Inventor
{
    internal partial class ComponentOccurrenceObject : ComponentOccurrence
    {
        private readonly ComponentOccurrencesObject m_owner;
        private DocumentObject m_document;
        private readonly MatrixObject m_transformation = new MatrixObject();

        internal ComponentOccurrenceObject(ComponentOccurrencesObject owner, DocumentObject document, Matrix position)
        {
            m_owner = owner;
            m_document = document;
            Transformation = position;
            Name = owner.NextName(document.FullFileName);
        }

        public string Name { get; set; }
        public ComponentOccurrencesEnumerator OccurrencePath => null;
        public ComponentOccurrence ParentOccurrence => null;
        public DocumentDescriptor ReferencedDocumentDescriptor => null;
        public bool Suppressed { get; set; }
        public ComponentDefinition Definition => File.Exists(m_document.FullFileName) ? m_document.Definition : null;
        public AttributeSets AttributeSets { get; } = new AttributeSetsObject();
        public bool IsPatternElement => false;
        public DocumentTypeEnum DefinitionDocumentType => m_document.DocumentType;
        public AssemblyComponentDefinition Parent => m_owner.Owner;

        /// <summary>The stand-in's documents hold no geometry: the box is the placed origin.</summary>
        public Box RangeBox
        {
            get
            {
                var o = new PointObject();
                o.TransformBy(m_transformation);
                return new BoxObject { MinPoint = o, MaxPoint = new PointObject { X = o.X, Y = o.Y, Z = o.Z } };
            }
        }

        /// <summary>A copy of the placement (changing it changes nothing until it is set back).</summary>
        public Matrix Transformation
        {
            get { var m = new MatrixObject(); m.PutMatrixData(ref m_transformation.Data); return m; }
            set { double[] d = new double[16]; value.GetMatrixData(ref d); m_transformation.PutMatrixData(ref d); }
        }

        public void Delete() => m_owner.Items.Remove(this);

        /// <summary>Places another file here (ReplaceAll: every occurrence of the same file).</summary>
        public void Replace(string FileName, bool ReplaceAll)
        {
            var doc = (DocumentObject)((DocumentObject)m_owner.Owner.Document).Application.Documents.Open(FileName, false);
            if (!ReplaceAll)
            {
                m_document = doc;
                return;
            }
            DocumentObject old = m_document;
            foreach (ComponentOccurrenceObject o in m_owner.Items.FindAll(i => i is ComponentOccurrenceObject c && c.m_document == old))
                o.m_document = doc;
        }
    }
}
