// The product's own variant helpers (missing from the sources), written from their callers.
namespace Autodesk.Factory.Core.AssetVariant.Utilities
{
    public static partial class AssetVariantsHelper
    {
        /// <summary>A factory key parameter is one the document marks as a key parameter.</summary>
        public static bool IsFactoryKey(Inventor.Parameter parameter)
        {
            return parameter != null && parameter.IsKey;
        }
    }
}
