// Stand-in for the Inventor API: a named frame of a definition.
namespace Inventor
{
    internal class UserCoordinateSystemObject : UserCoordinateSystem
    {
        internal readonly MatrixObject Frame = new MatrixObject();

        public string Name { get; set; }

        /// <summary>A copy of the frame, in its definition's space.</summary>
        public Matrix Transformation
        {
            get { var m = new MatrixObject(); m.PutMatrixData(ref Frame.Data); return m; }
        }
    }
}
