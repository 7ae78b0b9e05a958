// Stand-in for the Inventor API: a matrix's cells (1-based row and column, as the host's interop
// accessor set_Cell is called) and its translation.
namespace Inventor
{
    public partial interface Matrix
    {
        void set_Cell(int Row, int Column, double Value);
        double get_Cell(int Row, int Column);
        Vector Translation { get; }
        void SetTranslation(Vector Translation);
        void TransformBy(Matrix Matrix);
        void PreMultiplyBy(Matrix Matrix);
        void GetCoordinateSystem(out Point Origin, out Vector XAxis, out Vector YAxis, out Vector ZAxis);
        void SetCoordinateSystem(Point Origin, Vector XAxis, Vector YAxis, Vector ZAxis);
    }
}
