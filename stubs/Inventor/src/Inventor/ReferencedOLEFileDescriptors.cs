// Stand-in for the Inventor API: the files linked into a document.
using System.Collections;

namespace Inventor
{
    public interface ReferencedOLEFileDescriptors : IEnumerable
    {
        int Count { get; }
        ReferencedOLEFileDescriptor Add(string FullFileName, OLEDocumentTypeEnum OLEDocumentType);
    }
}
