using System.Reflection;

namespace Autodesk.Factory.Common.AppData
{
    [Obfuscation(Feature = "renaming, encrypttype", ApplyToMembers = false)]
    [Obfuscate(Exclude = true)]
    public enum DataObjectType
    {
        /// <summary>
        /// Unknown data type, default invalid value.
        /// </summary>
        kDOTUnknown = 0,

        kDOTConnector = 35,

        /// <summary>
        /// Component instance data
        /// </summary>
        kDOTComponentInstance = 38,

        /// <summary>
        /// Point cloud
        /// </summary>
        kDOTPointCloud = 39
    }
}
