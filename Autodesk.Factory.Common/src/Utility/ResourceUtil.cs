using System.Diagnostics.CodeAnalysis;
using Autodesk.Factory.Common.Properties;

namespace Autodesk.Factory.Common.Utility
{
    /// <summary>
    /// This public class is STRICTLY for getting string value out from FactoryCommonClr's Resource File. It intends to be used on code that does not have access
    /// to internal class "LocalResources". If other code can access class "LocalResources", it should do so instead of using this public class
    /// </summary>
    public static class ResourceUtil
    {
        /// <summary>
        /// Returns null when the name has no entry in the resource file; lookup uses the current UI
        /// culture.
        /// </summary>
        public static string GetFactoryCommonClrResourceString(string resourceName)
        {
            return LocalResources.ResourceManager.GetString(resourceName);
        }
    }
}
