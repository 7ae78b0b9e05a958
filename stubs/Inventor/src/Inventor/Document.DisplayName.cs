// Stand-in for the Inventor API: document members that part 003 uses.
namespace Inventor
{
    public partial interface Document
    {
        string DisplayName { get; }
    }
}
