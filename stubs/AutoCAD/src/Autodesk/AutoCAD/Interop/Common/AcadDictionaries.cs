// Stand-in for the AutoCAD COM interop: a drawing's dictionaries (only named by part 008's interop declarations).
namespace Autodesk.AutoCAD.Interop.Common
{
    public interface AcadDictionaries
    {
    }
}
