// Stand-in for the Inventor API: makes the translator helper objects.
namespace Inventor
{
    internal partial class TransientObjectsObject : TransientObjects
    {
        public DataMedium CreateDataMedium() => new DataMediumObject();
        public TranslationContext CreateTranslationContext() => new TranslationContextObject();
        public NameValueMap CreateNameValueMap() => new NameValueMapObject();
    }
}
