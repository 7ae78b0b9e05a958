// Stand-in for the Inventor API: the reference an occurrence holds to its document.

namespace Inventor
{
    public interface DocumentDescriptor
    {
        string FullDocumentName { get; }
        bool ReferenceMissing { get; }
    }
}
