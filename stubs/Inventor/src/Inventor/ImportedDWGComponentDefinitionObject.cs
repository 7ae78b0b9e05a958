// Stand-in for the Inventor API: the definition of an imported DWG: its file and placement.
namespace Inventor
{
    internal partial class ImportedDWGComponentDefinitionObject : ImportedDWGComponentDefinition
    {
        private readonly MatrixObject m_transformation = new MatrixObject();

        internal ImportedDWGComponentDefinitionObject(string fullFileName) { FullFileName = fullFileName; }

        public string FullFileName { get; }

        public Matrix Transformation
        {
            get { var m = new MatrixObject(); m.PutMatrixData(ref m_transformation.Data); return m; }
            set { double[] d = new double[16]; value.GetMatrixData(ref d); m_transformation.PutMatrixData(ref d); }
        }
    }
}
