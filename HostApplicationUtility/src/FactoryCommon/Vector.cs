// 009's own missing code: a direction in the layout plane and height (align orientation targets).
namespace FactoryCommon
{
    internal struct Vector
    {
        public Vector(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X;
        public double Y;
        public double Z;
    }
}
