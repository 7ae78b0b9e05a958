// Stand-in for the Inventor API: a direction; it is normalised when made and after each transform.
using System;

namespace Inventor
{
    internal class UnitVectorObject : UnitVector
    {
        public UnitVectorObject(double x, double y, double z)
        {
            Set(x, y, z);
        }

        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }

        public void TransformBy(Matrix Matrix)
        {
            double[] m = new double[16];
            Matrix.GetMatrixData(ref m);
            Set(m[0] * X + m[1] * Y + m[2] * Z, m[4] * X + m[5] * Y + m[6] * Z, m[8] * X + m[9] * Y + m[10] * Z);
        }

        private void Set(double x, double y, double z)
        {
            double length = Math.Sqrt(x * x + y * y + z * z);
            if (length == 0)
                throw new ArgumentException("A unit vector cannot be of length zero.");
            X = x / length;
            Y = y / length;
            Z = z / length;
        }
    }
}
