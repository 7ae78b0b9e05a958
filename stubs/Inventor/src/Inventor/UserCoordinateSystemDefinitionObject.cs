// Stand-in for the Inventor API: the frame a new user coordinate system is made with (identity until set).
namespace Inventor
{
    internal class UserCoordinateSystemDefinitionObject : UserCoordinateSystemDefinition
    {
        public Matrix Transformation { get; set; } = new MatrixObject();
    }
}
