// Stand-in for the Inventor API: a user coordinate system, a named frame of its definition.
namespace Inventor
{
    public interface UserCoordinateSystem
    {
        string Name { get; set; }
        Matrix Transformation { get; }
    }
}
