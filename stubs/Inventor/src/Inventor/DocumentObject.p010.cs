// Stand-in for the Inventor API: a document's interests (kept in memory only).
namespace Inventor
{
    internal partial class DocumentObject
    {
        public DocumentInterests DocumentInterests { get; } = new DocumentInterestsObject();
    }
}
