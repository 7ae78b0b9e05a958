// Stand-in for the Inventor API: a vector; transforming it applies the matrix without its translation.
namespace Inventor
{
    internal class VectorObject : Vector
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public void Normalize()
        {
            double length = System.Math.Sqrt(X * X + Y * Y + Z * Z);
            if (length == 0)
                throw new System.InvalidOperationException("A vector of length zero has no direction.");
            X /= length;
            Y /= length;
            Z /= length;
        }

        public Vector CrossProduct(Vector Vector) =>
            new VectorObject { X = Y * Vector.Z - Z * Vector.Y, Y = Z * Vector.X - X * Vector.Z, Z = X * Vector.Y - Y * Vector.X };

        public double DotProduct(Vector Vector) => X * Vector.X + Y * Vector.Y + Z * Vector.Z;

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
