// Stand-in for the Inventor API: highlight sets and the selection of an assembly.
namespace Inventor
{
    public partial interface AssemblyDocument
    {
        HighlightSet CreateHighlightSet();
        Assets Assets { get; }
        SelectSet SelectSet { get; }
        /// <summary>A new assembly is given its file name before its first save.</summary>
        new string FullFileName { get; set; }
    }
}
