// Stand-in for the Inventor API: an add-in that writes a document out in another file format.
namespace Inventor
{
    public partial interface TranslatorAddIn : ApplicationAddIn
    {
        void SaveCopyAs(object SourceObject, TranslationContext Context, NameValueMap Options, DataMedium TargetData);
    }
}
