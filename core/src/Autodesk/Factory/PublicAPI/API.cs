// The product's own public API entry (missing from the sources): the host sets the API object it offers.
namespace Autodesk.Factory.PublicAPI
{
    public static class API
    {
        public static object Instance { get; set; }
    }
}
