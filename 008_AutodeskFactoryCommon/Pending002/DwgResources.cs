// TEMPORARY, until part 002 joins the build: Global.cs imports 002's namespace
// Autodesk.Factory.AutoCAD.Core.DwgResources (it uses nothing from it). Delete this folder and its
// Compile item when 008 references 002.
namespace Autodesk.Factory.AutoCAD.Core.DwgResources
{
    internal static class Pending002
    {
    }
}
