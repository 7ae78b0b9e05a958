// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>A piece of geometry a constraint group holds: the subentity it stands for.</summary>
    public class ConstrainedGeometry
    {
        public ConstrainedGeometry(FullSubentityPath path) { FullSubentityPath = path; }
        public FullSubentityPath FullSubentityPath { get; }
    }
}
