// Stand-in for the Inventor API: matrix maths (16 values, row by row; column vectors,
// translation in the fourth column).
namespace Inventor
{
    public partial interface Matrix
    {
        void GetMatrixData(ref double[] MatrixData);
        void PutMatrixData(ref double[] MatrixData);
        void Invert();
        void PostMultiplyBy(Matrix Matrix);
    }
}
