// Stand-in for the Inventor API: one loaded add-in.
namespace Inventor
{
    public interface ApplicationAddIn
    {
        string ClientId { get; }
    }
}
