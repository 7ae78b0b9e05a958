// Stand-in for the Inventor API: the events of the user's input (of them, selecting and unselecting).
namespace Inventor
{
    public delegate void UserInputEventsSink_OnSelectEventHandler(ObjectsEnumerator JustSelectedEntities, ref ObjectCollection MoreSelectedEntities,
        SelectionDeviceEnum SelectionDevice, Point ModelPosition, Point2d ViewPosition, View View);

    public delegate void UserInputEventsSink_OnUnSelectEventHandler(ObjectsEnumerator UnSelectedEntities, SelectionDeviceEnum SelectionDevice,
        Point ModelPosition, Point2d ViewPosition, View View);

    public interface UserInputEvents
    {
        event UserInputEventsSink_OnSelectEventHandler OnSelect;
        event UserInputEventsSink_OnUnSelectEventHandler OnUnSelect;
    }
}
