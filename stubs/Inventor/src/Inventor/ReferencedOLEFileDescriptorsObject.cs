// Stand-in for the Inventor API: a document's linked files.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Inventor
{
    internal class ReferencedOLEFileDescriptorsObject : ReferencedOLEFileDescriptors
    {
        internal readonly List<ReferencedOLEFileDescriptorObject> Items = new List<ReferencedOLEFileDescriptorObject>();

        public int Count => Items.Count;

        /// <summary>
        /// Ignores OLEDocumentType, which in Inventor chooses between linking and embedding the
        /// file.
        /// </summary>
        public ReferencedOLEFileDescriptor Add(string FullFileName, OLEDocumentTypeEnum OLEDocumentType)
        {
            var link = new ReferencedOLEFileDescriptorObject { FullFileName = FullFileName, DisplayName = Path.GetFileName(FullFileName) };
            Items.Add(link);
            return link;
        }

        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }
}
