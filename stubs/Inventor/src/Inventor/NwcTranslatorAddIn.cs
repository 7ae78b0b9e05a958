// Stand-in for the NWC (the Navisworks-side cache format) export translator add-in: it writes a plain
// text file that names the source model and carries the document as the stand-in read it. Not the
// real NWC format.
using System.IO;

namespace Inventor
{
    internal partial class NwcTranslatorAddIn : TranslatorAddIn
    {
        /// <summary>The id this stand-in registers under (made up for the stand-in).</summary>
        internal const string Id = "{29415E95-C03F-4974-BCB3-C12821DBB04D}";

        public string ClientId => Id;

        public void SaveCopyAs(object SourceObject, TranslationContext Context, NameValueMap Options, DataMedium TargetData)
        {
            var doc = (DocumentObject)SourceObject;
            File.WriteAllText(TargetData.FileName,
                "NWC stand-in export" + "\r\nSource: " + doc.FullFileName + "\r\n" + doc.ToXml() + "\r\n");
        }
    }
}
