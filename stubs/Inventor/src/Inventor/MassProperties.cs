// Stand-in for the Inventor API: a part's mass properties.
namespace Inventor
{
    public interface MassProperties
    {
        double Volume { get; }
    }
}
