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
        ePlatform = 3,
        // A member of an iAssembly/iPart family placed as a component (part 010 leaves these out of Convert).
        MemberComponent = 4
    }
}
