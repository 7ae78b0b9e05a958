// Stand-in for the Inventor API: placing occurrences.
namespace Inventor
{
    public partial interface ComponentOccurrences
    {
        ComponentOccurrence Add(string FullDocumentName, Matrix Position);
    }
}
