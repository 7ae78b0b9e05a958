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

        eFactoryInsert = 3,

        // A virtual component (no file behind it; part 010 leaves these out of Convert).
        Virtual = (1 << 2)
    }
}
