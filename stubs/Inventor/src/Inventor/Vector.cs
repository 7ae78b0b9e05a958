// Stand-in for the Inventor API: a transient 3D vector.
namespace Inventor
{
    public interface Vector
    {
        double X { get; set; }
        double Y { get; set; }
        double Z { get; set; }
        void TransformBy(Matrix Matrix);
        void Normalize();
        Vector CrossProduct(Vector Vector);
        double DotProduct(Vector Vector);
    }
}
