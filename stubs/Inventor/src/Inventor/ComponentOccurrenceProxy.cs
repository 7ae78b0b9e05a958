// Stand-in for the Inventor API: an occurrence seen from an assembly above the one that holds it.
namespace Inventor
{
    public interface ComponentOccurrenceProxy : ComponentOccurrence
    {
        ComponentOccurrence NativeObject { get; }
        ComponentOccurrence ContainingOccurrence { get; }
    }
}
