// The product's own framework helpers (missing from the sources), from their callers.
using Autodesk.Factory.Core.Main;

namespace FW
{
    public static class FWUtils
    {
        /// <summary>The application the add-in runs in.</summary>
        public static Inventor.Application GetInventorApplication()
        {
            return FactoryCore.InventorApplication;
        }
    }
}
