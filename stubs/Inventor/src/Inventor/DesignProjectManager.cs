// Stand-in for the Inventor API: the design project manager.
namespace Inventor
{
    public interface DesignProjectManager
    {
        DesignProject ActiveDesignProject { get; }
    }
}
