// Stand-in for the Inventor API: the version of the running server.
namespace Inventor
{
    public interface SoftwareVersion
    {
        string DisplayName { get; }
    }
}
