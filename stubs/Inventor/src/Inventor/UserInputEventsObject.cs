// Stand-in for the Inventor API: the user input events of the in-memory application; the user's picks are
// graphics window selections with no position.
namespace Inventor
{
    internal class UserInputEventsObject : UserInputEvents
    {
        public event UserInputEventsSink_OnSelectEventHandler OnSelect;
        public event UserInputEventsSink_OnUnSelectEventHandler OnUnSelect;

        internal void Selected(ObjectsEnumerator entities)
        {
            ObjectCollection more = null;
            OnSelect?.Invoke(entities, ref more, SelectionDeviceEnum.kGraphicsWindowSelection, null, null, null);
        }

        internal void Unselected(ObjectsEnumerator entities) =>
            OnUnSelect?.Invoke(entities, SelectionDeviceEnum.kGraphicsWindowSelection, null, null, null);
    }
}
