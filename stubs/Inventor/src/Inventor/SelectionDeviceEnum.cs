// Stand-in for the Inventor API: where the user selected.
namespace Inventor
{
    public enum SelectionDeviceEnum
    {
        kGraphicsWindowSelection
    }
}
