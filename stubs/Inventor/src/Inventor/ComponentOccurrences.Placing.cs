// Stand-in for the Inventor API: placing occurrences (part 003).
namespace Inventor
{
    public partial interface ComponentOccurrences
    {
        ComponentOccurrence Add(string FullDocumentName, Matrix Position);
    }
}
