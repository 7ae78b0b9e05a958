// Stand-in for the Inventor API: the in-memory application's dockable windows and events; the host program
// selects as its user does through UserSelect.
namespace Inventor
{
    public partial class InventorServerClass
    {
        public virtual UserInterfaceManager UserInterfaceManager { get; } = new UserInterfaceManagerObject();
        public virtual ApplicationEvents ApplicationEvents => m_documents.Events;

        /// <summary>
        /// The user picks the entity in the active assembly (null: clears the selection); the user input
        /// events tell of the entities selected or unselected.
        /// </summary>
        public void UserSelect(object entity)
        {
            SelectSet selectSet = ((AssemblyDocument)ActiveDocument).SelectSet;
            var changed = new ObjectsEnumeratorObject();
            var events = (UserInputEventsObject)CommandManager.UserInputEvents;
            if (entity == null)
            {
                foreach (object item in selectSet)
                    changed.Add(item);
                selectSet.Clear();
                events.Unselected(changed);
                return;
            }
            selectSet.Select(entity);
            changed.Add(entity);
            events.Selected(changed);
        }
    }
}
