// Stand-in for the Inventor API: an occurrence seen through the occurrence that contains it; its
// placement is the native one followed by the containing occurrence's.
namespace Inventor
{
    internal class ComponentOccurrenceProxyObject : ComponentOccurrenceProxy
    {
        public ComponentOccurrenceProxyObject(ComponentOccurrence native, ComponentOccurrence containing)
        {
            NativeObject = native;
            ContainingOccurrence = containing;
        }

        public ComponentOccurrence NativeObject { get; }
        public ComponentOccurrence ContainingOccurrence { get; }

        public string Name { get => NativeObject.Name; set => NativeObject.Name = value; }
        public ComponentOccurrencesEnumerator OccurrencePath => NativeObject.OccurrencePath;
        public ComponentOccurrence ParentOccurrence => ContainingOccurrence;
        public DocumentDescriptor ReferencedDocumentDescriptor => NativeObject.ReferencedDocumentDescriptor;
        public bool Suppressed => NativeObject.Suppressed;
        public ComponentDefinition Definition => NativeObject.Definition;
        public AttributeSets AttributeSets => NativeObject.AttributeSets;
        public bool IsPatternElement => NativeObject.IsPatternElement;
        public DocumentTypeEnum DefinitionDocumentType => NativeObject.DefinitionDocumentType;
        public AssemblyComponentDefinition Parent => ContainingOccurrence.Parent;
        public Box RangeBox => NativeObject.RangeBox;
        public bool HasAssociativeImportedComponent => NativeObject.HasAssociativeImportedComponent;
        public ImportedComponent ImportedComponent => NativeObject.ImportedComponent;
        public Asset Appearance { get => NativeObject.Appearance; set => NativeObject.Appearance = value; }

        public Matrix Transformation
        {
            get
            {
                Matrix m = ContainingOccurrence.Transformation;
                m.PostMultiplyBy(NativeObject.Transformation);
                return m;
            }
            set { NativeObject.Transformation = value; }
        }

        public void Delete() => NativeObject.Delete();
        public void Replace(string FileName, bool ReplaceAll) => NativeObject.Replace(FileName, ReplaceAll);

        public void CreateGeometryProxy(object Geometry, out object Result)
        {
            Result = Geometry is ComponentOccurrence occurrence ? new ComponentOccurrenceProxyObject(occurrence, this) : null;
        }
    }
}
