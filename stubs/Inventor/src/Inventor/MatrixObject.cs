// Stand-in for the Inventor API: a 4x4 matrix with real maths (column vectors: a point p maps to M*p).
using System;

namespace Inventor
{
    internal partial class MatrixObject : Matrix
    {
        internal double[] Data = { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };

        public void GetMatrixData(ref double[] MatrixData) => Array.Copy(Data, MatrixData, 16);
        public void PutMatrixData(ref double[] MatrixData) => Array.Copy(MatrixData, Data, 16);

        /// <summary>This = this * Matrix (Matrix applies first).</summary>
        public void PostMultiplyBy(Matrix Matrix)
        {
            double[] b = new double[16];
            Matrix.GetMatrixData(ref b);
            double[] r = new double[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        r[i * 4 + j] += Data[i * 4 + k] * b[k * 4 + j];
            Data = r;
        }

        /// <summary>Gauss-Jordan inversion with partial pivoting; a singular matrix throws.</summary>
        public void Invert()
        {
            double[] a = (double[])Data.Clone();
            double[] inv = { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
            for (int c = 0; c < 4; c++)
            {
                int p = c;
                for (int r = c + 1; r < 4; r++)
                    if (Math.Abs(a[r * 4 + c]) > Math.Abs(a[p * 4 + c])) p = r;
                if (Math.Abs(a[p * 4 + c]) < 1e-12)
                    throw new InvalidOperationException("The matrix cannot be inverted.");
                for (int k = 0; k < 4; k++)
                {
                    double t = a[c * 4 + k]; a[c * 4 + k] = a[p * 4 + k]; a[p * 4 + k] = t;
                    t = inv[c * 4 + k]; inv[c * 4 + k] = inv[p * 4 + k]; inv[p * 4 + k] = t;
                }
                double d = a[c * 4 + c];
                for (int k = 0; k < 4; k++) { a[c * 4 + k] /= d; inv[c * 4 + k] /= d; }
                for (int r = 0; r < 4; r++)
                {
                    if (r == c) continue;
                    double f = a[r * 4 + c];
                    for (int k = 0; k < 4; k++) { a[r * 4 + k] -= f * a[c * 4 + k]; inv[r * 4 + k] -= f * inv[c * 4 + k]; }
                }
            }
            Data = inv;
        }
    }
}
