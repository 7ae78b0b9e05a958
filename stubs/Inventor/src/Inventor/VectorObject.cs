// Stand-in for the Inventor API: a vector; transforming it applies the matrix without its translation.
namespace Inventor
{
    internal class VectorObject : Vector
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public void TransformBy(Matrix Matrix)
        {
            double[] m = new double[16];
            Matrix.GetMatrixData(ref m);
            double x = X, y = Y, z = Z;
            X = m[0] * x + m[1] * y + m[2] * z;
            Y = m[4] * x + m[5] * y + m[6] * z;
            Z = m[8] * x + m[9] * y + m[10] * z;
        }
    }
}
