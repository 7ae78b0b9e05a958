// Stand-in for the Inventor API: a file linked into a document (OLE link).
namespace Inventor
{
    public interface ReferencedOLEFileDescriptor
    {
        string FullFileName { get; set; }
        string DisplayName { get; set; }
    }
}
