// Stand-in for the Inventor API: the design project manager; the stand-in has no project files, so no project is active.
namespace Inventor
{
    internal class DesignProjectManagerObject : DesignProjectManager
    {
        public DesignProject ActiveDesignProject => null;
    }
}
