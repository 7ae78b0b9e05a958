/*
 * Converts transforms between AutoCAD's Matrix3d, the ComponentLocation record with N, O, A and P
 * vectors, and WPF's Matrix3D. The first two methods are inverses of each other: each
 * ComponentLocation vector is one column of the Matrix3d, and P is the translation column. The
 * Matrix3D pair transposes between Matrix3d, which keeps translation in its last column, and
 * Matrix3D, which keeps it in OffsetX/Y/Z.
 */
using System.Linq;



using Autodesk.AutoCAD.Geometry;

using System.Windows.Media.Media3D;

using Autodesk.Factory.DwgUtils;

using Autodesk.Factory.Core.AssetPublish.Objects;

namespace Autodesk.Factory.AutoCAD.Core.Utilities

{
    public static class MatrixUtil

    {

        public static ComponentLocation ConvertFromMatrix3dToComponentLocation(

            this Matrix3d transform)

        {

            // ToArray returns the 16 entries row by row, so values[0], values[4], values[8] and
            // values[12] form column 0. For a pure translation by (10, 20, 30), P comes out as
            // (10, 20, 30, 1).
            var values = transform.ToArray();



            var compLoc = new ComponentLocation();

            compLoc.Nx = values[0]; compLoc.Ny = values[4]; compLoc.Nz = values[8]; compLoc.Nw = values[12];

            compLoc.Ox = values[1]; compLoc.Oy = values[5]; compLoc.Oz = values[9]; compLoc.Ow = values[13];

            compLoc.Ax = values[2]; compLoc.Ay = values[6]; compLoc.Az = values[10]; compLoc.Aw = values[14];

            compLoc.Px = values[3]; compLoc.Py = values[7]; compLoc.Pz = values[11]; compLoc.Pw = values[15];



            return compLoc;

        }



        public static Matrix3d ConvertFromComponentLocationToMatrix3d(

            this ComponentLocation compLoc)

        {

            var values = new double[16];



            // Each vector is written back as a column of the row-major array, so passing in the
            // result of ConvertFromMatrix3dToComponentLocation gives back the original matrix.
            values[0] = compLoc.Nx; values[1] = compLoc.Ox; values[2] = compLoc.Ax; values[3] = compLoc.Px;

            values[4] = compLoc.Ny; values[5] = compLoc.Oy; values[6] = compLoc.Ay; values[7] = compLoc.Py;

            values[8] = compLoc.Nz; values[9] = compLoc.Oz; values[10] = compLoc.Az; values[11] = compLoc.Pz;

            values[12] = compLoc.Nw; values[13] = compLoc.Ow; values[14] = compLoc.Aw; values[15] = compLoc.Pw;



            return new Matrix3d(values);

        }



        public static Matrix3d ConvertToMatrix3d(this Matrix3D matrix)

        {

            // This is a transpose: Matrix3D's OffsetX/Y/Z becomes the last entry of each of the
            // first three rows, and M44 stays in the corner.
            return new Matrix3d(new[]  {

                              matrix.M11, matrix.M21, matrix.M31, matrix.OffsetX,

                              matrix.M12, matrix.M22, matrix.M32, matrix.OffsetY,

                              matrix.M13, matrix.M23, matrix.M33, matrix.OffsetZ,

                              matrix.M14, matrix.M24, matrix.M34, matrix.M44

                            });

        }



        public static Matrix3D ConvertToMatrix3D(this Matrix3d m3d)

        {

            // This is the reverse transpose of ConvertToMatrix3d: column j of m3d becomes row j of
            // the Matrix3D, so the translation column m3d[0..2, 3] lands in OffsetX/Y/Z.
            return new Matrix3D (  m3d[0, 0], m3d[1, 0], m3d[2, 0], m3d[3, 0],

                                   m3d[0, 1], m3d[1, 1], m3d[2, 1], m3d[3, 1],

                                   m3d[0, 2], m3d[1, 2], m3d[2, 2], m3d[3, 2],

                                   m3d[0, 3], m3d[1, 3], m3d[2, 3], m3d[3, 3]);

        }



        public static Matrix3D ConvertToMatrix3D(this Matrix3d m3d, double unitsConversion)

        {

            double[,] pM = m3d.GetPositionMatrix(unitsConversion);

            // Unlike the overload above, pM is copied row for row with no transpose, so the layout
            // and unit scaling of the result are whatever GetPositionMatrix returns for
            // unitsConversion.
            return new Matrix3D(pM[0, 0], pM[0, 1], pM[0, 2], pM[0, 3],

             pM[1, 0], pM[1, 1], pM[1, 2], pM[1, 3],

             pM[2, 0], pM[2, 1], pM[2, 2], pM[2, 3],

             pM[3, 0], pM[3, 1], pM[3, 2], pM[3, 3]);

        }

    }

}
