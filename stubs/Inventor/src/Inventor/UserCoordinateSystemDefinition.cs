// Stand-in for the Inventor API: what a new user coordinate system is made from (its frame).
namespace Inventor
{
    public interface UserCoordinateSystemDefinition
    {
        Matrix Transformation { get; set; }
    }
}
