// The product's own sync helpers (missing from the sources): the matrix conversions.
using System.Windows.Media.Media3D;

namespace Autodesk.Factory.Core.FDMUtils
{
    public static partial class FDMSyncUtils
    {
        /// <summary>
        /// An Inventor matrix (column vectors, translation in column 4) as a WPF matrix (row
        /// vectors, translation in row 4): the transpose.
        /// </summary>
        public static Matrix3D ConvertMatrixToMatrix3D(Inventor.Matrix matrix)
        {
            double[] d = new double[16];
            matrix.GetMatrixData(ref d);
            return new Matrix3D(d[0], d[4], d[8], d[12],
                                d[1], d[5], d[9], d[13],
                                d[2], d[6], d[10], d[14],
                                d[3], d[7], d[11], d[15]);
        }

        /// <summary>A WPF matrix as a new Inventor matrix of the application's transient geometry.</summary>
        public static Inventor.Matrix ConvertMatrix3DToMatrix(Inventor.Application app, Matrix3D m)
        {
            double[] d =
            {
                m.M11, m.M21, m.M31, m.OffsetX,
                m.M12, m.M22, m.M32, m.OffsetY,
                m.M13, m.M23, m.M33, m.OffsetZ,
                m.M14, m.M24, m.M34, m.M44
            };
            Inventor.Matrix matrix = app.TransientGeometry.CreateMatrix();
            matrix.PutMatrixData(ref d);
            return matrix;
        }
    }
}
