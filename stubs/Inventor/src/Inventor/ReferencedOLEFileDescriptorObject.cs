// Stand-in for the Inventor API: a linked file, kept in the document's stand-in file form.
namespace Inventor
{
    internal class ReferencedOLEFileDescriptorObject : ReferencedOLEFileDescriptor
    {
        public string FullFileName { get; set; }
        public string DisplayName { get; set; }
    }
}
