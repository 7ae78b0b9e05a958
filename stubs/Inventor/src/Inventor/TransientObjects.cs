// Stand-in for the Inventor API: factory of the small helper objects translators take.
namespace Inventor
{
    public partial interface TransientObjects
    {
        DataMedium CreateDataMedium();
        TranslationContext CreateTranslationContext();
        NameValueMap CreateNameValueMap();
    }
}
