// Stand-in for the Inventor API: a document's interests (kept in memory only).
namespace Inventor
{
    internal partial class DocumentObject
    {
        public DocumentInterests DocumentInterests { get; } = new DocumentInterestsObject();

        /// <summary>The stand-in's documents hold no geometry to recompute.</summary>
        public void Update() { }
    }
}
