/*
 * Converts an AutoCAD extents box into a WPF Rect3D whose corner is the minimum point and whose
 * sizes are the maximum minus the minimum. For example, min (1,2,0) and max (4,6,3) give size
 * (3,4,3).
 */
using System.Windows.Media.Media3D;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.DatabaseServices
{
    public static class Extents3dExtensions
    {
        /// <summary>The box as a WPF rectangle (corner and size).</summary>
        public static Rect3D ToRect3D(this Extents3d extents) =>
            new Rect3D(extents.MinPoint.X, extents.MinPoint.Y, extents.MinPoint.Z,
                extents.MaxPoint.X - extents.MinPoint.X, extents.MaxPoint.Y - extents.MinPoint.Y, extents.MaxPoint.Z - extents.MinPoint.Z);
    }
}
