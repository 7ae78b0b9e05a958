using System.Reflection;

namespace Autodesk.Factory.Common.AppData.Component
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    [Obfuscate(Exclude = true)]
    public enum ComponentInstanceType
    {
        eUnknown = 0,
        eNativePlace = (1 << 0),

        eContentBrowser = (1 << 1),

        eFactoryInsert = 3
    }
}
