// Stand-in for the Inventor API: the in-memory application's events; the documents raise the activation of
// a document they add or open visible, before and after.
namespace Inventor
{
    internal class ApplicationEventsObject : ApplicationEvents
    {
        public event ApplicationEventsSink_OnActivateDocumentEventHandler OnActivateDocument;

        internal void Activated(_Document document)
        {
            HandlingCodeEnum handling;
            OnActivateDocument?.Invoke(document, EventTimingEnum.kBefore, new NameValueMapObject(), out handling);
            OnActivateDocument?.Invoke(document, EventTimingEnum.kAfter, new NameValueMapObject(), out handling);
        }
    }
}
