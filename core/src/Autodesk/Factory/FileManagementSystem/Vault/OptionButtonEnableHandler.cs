// The product's own vault-dialog option button state callback (missing from the sources), from its users.
namespace Autodesk.Factory.FileManagementSystem.Vault
{
    public delegate bool OptionButtonEnableHandler();
}
