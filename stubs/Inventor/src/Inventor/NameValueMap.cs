// Stand-in for the Inventor API: translator options (none are read yet).
namespace Inventor
{
    public partial interface NameValueMap
    {
    }
}
