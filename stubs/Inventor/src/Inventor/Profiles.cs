// Stand-in for the Inventor API: the profiles of a sketch.
namespace Inventor
{
    public interface Profiles
    {
        Profile AddForSolid(bool Combine = true, object Paths = null, object Reserved = null);
    }
}
