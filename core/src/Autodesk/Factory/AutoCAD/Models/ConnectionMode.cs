
/*
 * Path modes; ExplicitPath is another name for Explicit, value 1.
 */
namespace Autodesk.Factory.AutoCAD.Models
{
    public enum ConnectionMode { Autodefined = 0, Explicit = 1, Direct = 2, ExplicitPath = Explicit }
}
