// Stand-in for the AutoCAD COM interop: a document (only named by part 008's interop declarations).
namespace Autodesk.AutoCAD.Interop
{
    public interface AcadDocument
    {
    }
}
