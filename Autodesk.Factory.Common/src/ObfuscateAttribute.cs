// Stand-in for the obfuscator's marker attribute ([Obfuscate(Exclude = true)] on the AppData enums);
// it only carries the flag, the build does not obfuscate.
namespace Autodesk.Factory.Common
{
    [System.AttributeUsage(System.AttributeTargets.All, Inherited = false)]
    internal sealed class ObfuscateAttribute : System.Attribute
    {
        public bool Exclude { get; set; }
    }
}
