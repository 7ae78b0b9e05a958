// Stand-in for the Inventor API: an (empty) option map.
namespace Inventor
{
    internal partial class NameValueMapObject : NameValueMap
    {
    }
}
