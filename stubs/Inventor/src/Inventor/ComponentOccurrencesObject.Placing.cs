// Stand-in for the Inventor API: placing occurrences: the document is opened (or taken from the open ones) and
// placed with the given transformation, named "<file name>:<n>".
using System.IO;

namespace Inventor
{
    internal partial class ComponentOccurrencesObject
    {
        internal ComponentDefinitionObject Owner;

        public ComponentOccurrence Add(string FullDocumentName, Matrix Position)
        {
            var doc = (DocumentObject)((DocumentObject)Owner.Document).Application.Documents.Open(FullDocumentName, false);
            var occurrence = new ComponentOccurrenceObject(this, doc, Position);
            Items.Add(occurrence);
            return occurrence;
        }

        internal string NextName(string fullFileName)
        {
            string stem = Path.GetFileNameWithoutExtension(fullFileName);
            int n = 1;
            while (Items.Exists(o => o.Name == stem + ":" + n))
                n++;
            return stem + ":" + n;
        }
    }
}
