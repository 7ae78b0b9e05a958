// Stand-in for the Inventor API: a user parameter.

namespace Inventor
{
    public interface UserParameter : Parameter
    {
    }
}
