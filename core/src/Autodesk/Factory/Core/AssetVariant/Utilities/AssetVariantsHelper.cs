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

        /// <summary>The parameters of the document's part or assembly definition; null for other documents.</summary>
        public static Inventor.Parameters GetActiveDocumentKeyParameters(Inventor.Document document)
        {
            if (document is Inventor.PartDocument part)
                return part.ComponentDefinition.Parameters;
            if (document is Inventor.AssemblyDocument assembly)
                return assembly.ComponentDefinition.Parameters;
            return null;
        }
    }
}
