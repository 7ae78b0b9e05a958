// Stand-in for the Inventor API: a document's interests; recomputing it.
namespace Inventor
{
    public partial interface Document
    {
        DocumentInterests DocumentInterests { get; }
        void Update();
    }
}
