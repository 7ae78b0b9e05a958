// Stand-in for the Inventor API: where a dockable window sits.
namespace Inventor
{
    public enum DockingStateEnum
    {
        kFloat = 1,
        kDockLeft = 2,
        kDockRight = 3,
        kDockTop = 4,
        kDockBottom = 5
    }
}
