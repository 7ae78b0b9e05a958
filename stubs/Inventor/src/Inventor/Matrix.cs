// Stand-in for the Inventor API: a transformation matrix (part 008 only passes it on).
namespace Inventor
{
    public partial interface Matrix
    {
    }
}
