// Stand-in for the Inventor API: cells and translation of a matrix (row-major, translation in column 4).
namespace Inventor
{
    internal partial class MatrixObject
    {
        public void set_Cell(int Row, int Column, double Value) => Data[(Row - 1) * 4 + Column - 1] = Value;
        public double get_Cell(int Row, int Column) => Data[(Row - 1) * 4 + Column - 1];
        public Vector Translation => new VectorObject { X = Data[3], Y = Data[7], Z = Data[11] };

        /// <summary>This = Matrix * this (this applies first, then Matrix).</summary>
        public void TransformBy(Matrix Matrix)
        {
            double[] a = new double[16];
            Matrix.GetMatrixData(ref a);
            double[] r = new double[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        r[i * 4 + j] += a[i * 4 + k] * Data[k * 4 + j];
            Data = r;
        }

        /// <summary>This = Matrix * this, as TransformBy.</summary>
        public void PreMultiplyBy(Matrix Matrix) => TransformBy(Matrix);

        /// <summary>The frame the matrix maps the world frame to: origin (column 4) and axes (columns 1-3).</summary>
        public void GetCoordinateSystem(out Point Origin, out Vector XAxis, out Vector YAxis, out Vector ZAxis)
        {
            Origin = new PointObject { X = Data[3], Y = Data[7], Z = Data[11] };
            XAxis = new VectorObject { X = Data[0], Y = Data[4], Z = Data[8] };
            YAxis = new VectorObject { X = Data[1], Y = Data[5], Z = Data[9] };
            ZAxis = new VectorObject { X = Data[2], Y = Data[6], Z = Data[10] };
        }

        public void SetCoordinateSystem(Point Origin, Vector XAxis, Vector YAxis, Vector ZAxis)
        {
            Data = new double[] { XAxis.X, YAxis.X, ZAxis.X, Origin.X, XAxis.Y, YAxis.Y, ZAxis.Y, Origin.Y, XAxis.Z, YAxis.Z, ZAxis.Z, Origin.Z, 0, 0, 0, 1 };
        }

        public void SetTranslation(Vector Translation)
        {
            Data[3] = Translation.X;
            Data[7] = Translation.Y;
            Data[11] = Translation.Z;
        }
    }
}
