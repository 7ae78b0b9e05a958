// The product's own variant settings (missing from the sources): which host application is running.
namespace Autodesk.Factory.Core.AssetService.Objects
{
    public static class ActiveVariants
    {
        public static string CurrentAppType { get; set; }
    }
}
