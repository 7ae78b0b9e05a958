// Stand-in for the Inventor API: a transient direction of length one.
namespace Inventor
{
    public interface UnitVector
    {
        double X { get; }
        double Y { get; }
        double Z { get; }
        void TransformBy(Matrix Matrix);
    }
}
