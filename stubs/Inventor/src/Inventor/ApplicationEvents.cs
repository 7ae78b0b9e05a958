// Stand-in for the Inventor API: the application's events (of them, a document becoming the active one).
namespace Inventor
{
    public delegate void ApplicationEventsSink_OnActivateDocumentEventHandler(_Document DocumentObject, EventTimingEnum BeforeOrAfter,
        NameValueMap Context, out HandlingCodeEnum HandlingCode);

    public interface ApplicationEvents
    {
        event ApplicationEventsSink_OnActivateDocumentEventHandler OnActivateDocument;
    }
}
