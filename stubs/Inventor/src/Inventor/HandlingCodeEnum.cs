// Stand-in for the Inventor API: what an event's handler did with it.
namespace Inventor
{
    public enum HandlingCodeEnum
    {
        kEventNotHandled
    }
}
