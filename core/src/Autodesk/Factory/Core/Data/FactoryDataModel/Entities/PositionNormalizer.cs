using System;
using System.Windows.Media.Media3D;

namespace Autodesk.Factory.Core.Data.FactoryDataModel.Entities
{
    /// <summary>
    /// Removes the scale from a placement matrix: each of the three axis rows is divided by its
    /// length, the translation row is kept. Shared by the entities' NormalizedPosition.
    /// </summary>
    internal static class PositionNormalizer
    {
        internal static Matrix3D Normalize(Matrix3D m)
        {
            double sx = Math.Sqrt(m.M11 * m.M11 + m.M12 * m.M12 + m.M13 * m.M13);
            double sy = Math.Sqrt(m.M21 * m.M21 + m.M22 * m.M22 + m.M23 * m.M23);
            double sz = Math.Sqrt(m.M31 * m.M31 + m.M32 * m.M32 + m.M33 * m.M33);
            if (sx == 0.0 || sy == 0.0 || sz == 0.0)
            {
                return m;
            }
            return new Matrix3D(
                m.M11 / sx, m.M12 / sx, m.M13 / sx, m.M14,
                m.M21 / sy, m.M22 / sy, m.M23 / sy, m.M24,
                m.M31 / sz, m.M32 / sz, m.M33 / sz, m.M34,
                m.OffsetX, m.OffsetY, m.OffsetZ, m.M44);
        }
    }
}
