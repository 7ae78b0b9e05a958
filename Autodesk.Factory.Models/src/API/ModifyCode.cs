/*
 * Kinds of change reported through ChangeCode on the event-argument classes.
 */
namespace Autodesk.Factory.Models.API
{
    public enum ModifyCode
    {
        Add,
        Create,
        Edit,
        Deleted,
        Deleting,
        Reposition
    }
}
