// Stand-in for the Inventor API: the NWC translator only writes.
using System;
namespace Inventor
{
    internal partial class NwcTranslatorAddIn
    {
        public void Open(DataMedium SourceData, TranslationContext Context, NameValueMap Options, out object TargetObject)
        {
            throw new NotSupportedException("The NWC translator stand-in only exports.");
        }
    }
}
