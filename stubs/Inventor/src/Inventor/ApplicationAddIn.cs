// Stand-in for the Inventor API: one loaded add-in.
namespace Inventor
{
    public partial interface ApplicationAddIn
    {
        string ClientId { get; }
    }
}
