// Stand-in for the Inventor API: a document's interests.
namespace Inventor
{
    public partial interface Document
    {
        DocumentInterests DocumentInterests { get; }
    }
}
