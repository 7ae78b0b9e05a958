using System;

namespace Autodesk.Factory.Common.Utility
{
    /// <summary>
    /// This classed is used to set the SilentOperation property of the Inventor Application. This ensures that the old setting is restored when the object goes out of scope.
    /// If the Inventor Application is not set, this does nothing.
    /// </summary>
    public sealed class SetSilentOperation : IDisposable
    {
        /// <summary>
        /// Stays false when no application was present at construction, so Dispose would then write
        /// false.
        /// </summary>
        readonly bool m_previousSetting;

        /// <summary>
        /// Meant for a using block so the prior setting comes back even if the batch work throws.
        /// </summary>
        public SetSilentOperation()
        {
            var inventorApplication = Global.InventorApplication;
            if (inventorApplication != null)
            {
                m_previousSetting = inventorApplication.SilentOperation;
                inventorApplication.SilentOperation = true;
            }  
        }

        public void Dispose()
        {
            // Checked again because the application may be gone or replaced between construction
            // and disposal.
            if (Global.InventorApplication != null)
            {
                Global.InventorApplication.SilentOperation = m_previousSetting;
            }
        }
    }
}
