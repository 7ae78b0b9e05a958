// Stand-in for the Inventor API: the add-ins (by client id or interest name) that registered an interest in a document.
namespace Inventor
{
    public interface DocumentInterests
    {
        bool HasInterest(string ClientId);
        void Add(string ClientId, string Name);
    }
}
