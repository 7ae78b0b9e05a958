using System.Reflection;

namespace Autodesk.Factory.Common.AppData.Component
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    [Obfuscate(Exclude = true)]
    public enum ComponentTypeEnum
    {
        eStandard = 0,
        eFloor = 1,
        ePit = 2,
        ePlatform = 3
    }
}
