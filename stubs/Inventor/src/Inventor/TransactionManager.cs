// Stand-in for the Inventor API: starts undo transactions.
namespace Inventor
{
    public interface TransactionManager
    {
        Transaction StartTransaction(Document Document, string DisplayName);
    }
}
