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

        public void SetTranslation(Vector Translation)
        {
            Data[3] = Translation.X;
            Data[7] = Translation.Y;
            Data[11] = Translation.Z;
        }
    }
}
