// Stand-in for the Inventor API: whether an event tells of what is about to happen or of what happened.
namespace Inventor
{
    public enum EventTimingEnum
    {
        kBefore,
        kAfter
    }
}
