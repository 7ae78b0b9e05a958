// Stand-in for the product's link to a running Inventor session (its factory automation object,
// reached through COM on Windows). No COM and no running Inventor here: nothing is found.
namespace Autodesk.Factory.Interop
{
    public class InventorAutomation
    {
        private object m_factoryAutomation;

        /// <summary>The factory automation object of the running Inventor; false with a message when none runs.</summary>
        public bool TryGetFactoryAutomation(out object factoryAutomation, out string errorMessage)
        {
            factoryAutomation = m_factoryAutomation;
            errorMessage = factoryAutomation == null ? "Inventor is not running." : null;
            return factoryAutomation != null;
        }

        public string GetProjectFileFullName() => m_factoryAutomation == null ? string.Empty : m_factoryAutomation.ToString();

        public string GetVaultVirtualFolderName() => string.Empty;
    }
}
