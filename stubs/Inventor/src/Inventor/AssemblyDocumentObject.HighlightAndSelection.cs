// Stand-in for the Inventor API: an assembly's highlight sets and selection.
namespace Inventor
{
    internal partial class AssemblyDocumentObject
    {
        private readonly SelectSetObject m_selectSet = new SelectSetObject();

        public HighlightSet CreateHighlightSet() => new HighlightSetObject();

        public Assets Assets { get; } = new AssetsObject();

        public SelectSet SelectSet => m_selectSet;

        string AssemblyDocument.FullFileName { get => FullFileName; set => FullFileName = System.IO.Path.GetFullPath(value); }
    }
}
