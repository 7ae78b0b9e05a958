// Stand-in for the Inventor API: highlight sets and the selection of an assembly.
namespace Inventor
{
    public partial interface AssemblyDocument
    {
        HighlightSet CreateHighlightSet();
        SelectSet SelectSet { get; }
    }
}
