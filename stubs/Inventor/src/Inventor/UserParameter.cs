// Stand-in for the Inventor API: a parameter the user added to a model.
namespace Inventor
{
    public interface UserParameter : Parameter
    {
    }
}
