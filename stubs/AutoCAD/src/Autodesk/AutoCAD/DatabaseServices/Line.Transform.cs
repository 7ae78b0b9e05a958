// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using Autodesk.AutoCAD.Geometry;
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Line
    {
        public override void TransformBy(Matrix3d transform)
        {
            UpgradeOpen();
            m_start = m_start.TransformBy(transform);
            m_end = m_end.TransformBy(transform);
        }
    }
}
