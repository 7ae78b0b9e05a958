// Stand-in for the Inventor API: a translator reads a file of another format into a document.
namespace Inventor
{
    public partial interface TranslatorAddIn
    {
        void Open(DataMedium SourceData, TranslationContext Context, NameValueMap Options, out object TargetObject);
    }
}
