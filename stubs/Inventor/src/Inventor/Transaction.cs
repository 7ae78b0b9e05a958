// Stand-in for the Inventor API: an undo transaction.
namespace Inventor
{
    public interface Transaction
    {
        string DisplayName { get; }
        void End();
        void Abort();
    }
}
