// Stand-in for the Inventor API: document members.
namespace Inventor
{
    public partial interface Document
    {
        string DisplayName { get; }
    }
}
