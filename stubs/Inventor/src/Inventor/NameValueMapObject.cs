// Stand-in for the Inventor API: an (empty) option map.
namespace Inventor
{
    internal class NameValueMapObject : NameValueMap
    {
    }
}
