// Stand-in for the Inventor API: cells and translation of a matrix (row-major, translation in column 4).
namespace Inventor
{
    internal partial class MatrixObject
    {
        public void set_Cell(int Row, int Column, double Value) => Data[(Row - 1) * 4 + Column - 1] = Value;
        public double get_Cell(int Row, int Column) => Data[(Row - 1) * 4 + Column - 1];
        public Vector Translation => new VectorObject { X = Data[3], Y = Data[7], Z = Data[11] };

        public void SetTranslation(Vector Translation)
        {
            Data[3] = Translation.X;
            Data[7] = Translation.Y;
            Data[11] = Translation.Z;
        }
    }
}
