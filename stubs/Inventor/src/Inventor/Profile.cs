// Stand-in for the Inventor API: a closed region of a sketch that a feature can use.
namespace Inventor
{
    public interface Profile
    {
    }
}
