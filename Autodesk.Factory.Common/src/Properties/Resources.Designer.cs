using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;

namespace Autodesk.Factory.Common.Properties
{
    /// <summary>
    /// Strongly typed access to Properties/Resources.resx (embedded as Autodesk.Factory.Common.Properties.Resources.resources).
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager s_resourceManager;

        internal static ResourceManager ResourceManager =>
            s_resourceManager ?? (s_resourceManager = new ResourceManager("Autodesk.Factory.Common.Properties.Resources", typeof(Resources).Assembly));

        internal static CultureInfo Culture { get; set; }

        internal static string AddButtonLabel => ResourceManager.GetString("AddButtonLabel", Culture);
        internal static string UpdateButtonLabel => ResourceManager.GetString("UpdateButtonLabel", Culture);
        internal static string Asset_Key_Parameter_Default_Group_Name => ResourceManager.GetString("Asset_Key_Parameter_Default_Group_Name", Culture);
        internal static string ErrorLoadingConnectorClassFile => ResourceManager.GetString("ErrorLoadingConnectorClassFile", Culture);
        internal static string FactoryPropertiesiLogicForm => ResourceManager.GetString("FactoryPropertiesiLogicForm", Culture);
        internal static string iLogicEditingMessage2 => ResourceManager.GetString("iLogicEditingMessage2", Culture);
        internal static string AssetPropertiesTabGeneral => ResourceManager.GetString("AssetPropertiesTabGeneral", Culture);
        internal static string AssetPropertiesTabBOM => ResourceManager.GetString("AssetPropertiesTabBOM", Culture);
        internal static string AssetPropertiesTabDescriptor => ResourceManager.GetString("AssetPropertiesTabDescriptor", Culture);
        internal static string InvalidConnectorClass_Caption => ResourceManager.GetString("InvalidConnectorClass_Caption", Culture);
        internal static string InvalidConnectorClass_Message => ResourceManager.GetString("InvalidConnectorClass_Message", Culture);
        internal static string PublicCloudConnectorClassesNodeLabel => ResourceManager.GetString("PublicCloudConnectorClassesNodeLabel", Culture);
        internal static string SystemConnectorClassesNodeLabel => ResourceManager.GetString("SystemConnectorClassesNodeLabel", Culture);
        internal static string UserConnectorClassLibraryLabelFormat => ResourceManager.GetString("UserConnectorClassLibraryLabelFormat", Culture);
        internal static string ValidationIssueNumAndMessage => ResourceManager.GetString("ValidationIssueNumAndMessage", Culture);
        internal static string ValidationIssue_NoParameterMappingFound => ResourceManager.GetString("ValidationIssue_NoParameterMappingFound", Culture);
        internal static string ValidationIssue_UnspecifiedProperty => ResourceManager.GetString("ValidationIssue_UnspecifiedProperty", Culture);
        internal static string ValidationIssue_MissingAssetParameter => ResourceManager.GetString("ValidationIssue_MissingAssetParameter", Culture);

        internal static Bitmap Library => GetBitmap("Library");

        internal static Bitmap ConnectorClass => GetBitmap("ConnectorClass");

        private static Bitmap GetBitmap(string name)
        {
            return new Bitmap(new MemoryStream((byte[])ResourceManager.GetObject(name, Culture)));
        }
    }
}
