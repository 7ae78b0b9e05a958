// Stand-in for the Inventor API: the application events; a document added or opened visible becomes the active one.
namespace Inventor
{
    internal partial class DocumentsObject
    {
        internal readonly ApplicationEventsObject Events = new ApplicationEventsObject();
    }
}
