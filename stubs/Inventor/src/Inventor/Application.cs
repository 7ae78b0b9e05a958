// Stand-in for the Inventor API: the application object (the in-memory server stands for it).
namespace Inventor
{
    public partial interface Application : InventorServerObject
    {
        _Document ActiveDocument { get; }
        _Document ActiveEditDocument { get; }
        bool SilentOperation { get; set; }
        CommandManager CommandManager { get; }
        TransactionManager TransactionManager { get; }
    }
}
