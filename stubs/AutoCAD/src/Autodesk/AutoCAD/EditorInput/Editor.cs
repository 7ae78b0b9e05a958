// Stand-in for the AutoCAD host's editor (Autodesk.AutoCAD.EditorInput): a plain stand-in, no host program.
using Autodesk.AutoCAD.Geometry;
namespace Autodesk.AutoCAD.EditorInput
{
    /// <summary>The document's editor: its current user coordinate system (world unless set).</summary>
    public class Editor
    {
        public Matrix3d CurrentUserCoordinateSystem { get; set; } = Matrix3d.Identity;
    }
}
