/*
 * Says whether a value comes from a parameter or a constant.
 */
using System.Reflection;

namespace Autodesk.Factory.Common.MachineKit
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    public enum ValueSource
    {
        Parameter,
        Constant,
    }
}
