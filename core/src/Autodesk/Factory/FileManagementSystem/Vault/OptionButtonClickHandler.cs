// The product's own vault-dialog option button callback (missing from the sources), from its users.
namespace Autodesk.Factory.FileManagementSystem.Vault
{
    public delegate void OptionButtonClickHandler();
}
