/*
 * Part of the static partial Resource class: the titles and messages for exporting, importing and
 * refreshing asset properties, each a fixed English string. The import message holds a {0} format
 * placeholder.
 */
namespace Autodesk.Factory.Core.Properties
{
    public static partial class Resource
    {
        public static string ExportProperties_Title => "Export Asset Properties";
        public static string ExportProperties_EmptyInstances_Warning => "The layout has no asset instances.";
        public static string ImportProperties_Title => "Import Asset Properties";
        public static string RefreshAssets_Title => "Refresh Assets";
        public static string RefreshAssets_AllUpToDate => "All asset instances in the layout are up to date.";
        public static string ImportProperties_Info_Message => "The asset properties of this layout will be updated from {0}. Continue?";
    }
}
