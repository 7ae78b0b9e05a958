using System.Globalization;
using System.Resources;

namespace Autodesk.Factory.Common.Properties
{
    /// <summary>
    /// The assembly's local string table (Properties/LocalResources.resx, embedded as
    /// Autodesk.Factory.Common.Properties.LocalResources.resources); ResourceUtil reads it by name.
    /// </summary>
    internal static class LocalResources
    {
        private static ResourceManager s_resourceManager;

        internal static ResourceManager ResourceManager =>
            s_resourceManager ?? (s_resourceManager = new ResourceManager("Autodesk.Factory.Common.Properties.LocalResources", typeof(LocalResources).Assembly));

        internal static string ConnectorClassOpenErrorMessage => ResourceManager.GetString("ConnectorClassOpenErrorMessage");

        internal static string ConnectorClassWarningMessageCaption => ResourceManager.GetString("ConnectorClassWarningMessageCaption");
    }
}
