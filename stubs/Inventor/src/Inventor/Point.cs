// Stand-in for the Inventor API: a transient 3D point.
namespace Inventor
{
    public interface Point
    {
        double X { get; set; }
        double Y { get; set; }
        double Z { get; set; }
        void TransformBy(Matrix Matrix);
    }
}
