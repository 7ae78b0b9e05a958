using System;

namespace Autodesk.Factory.FileManagementSystem.Vault
{
    /// <summary>
    /// The setting that says whether the vault dialogs are shown, and the event raised when it changes.
    /// </summary>
    public static class VaultDialogUtils
    {
        private static bool s_dialogShowSetting = true;

        public static event EventHandler DialogShowSettingChanged;

        public static bool DialogShowSetting
        {
            get { return s_dialogShowSetting; }
            set
            {
                if (s_dialogShowSetting == value)
                {
                    return;
                }
                s_dialogShowSetting = value;
                DialogShowSettingChanged?.Invoke(null, EventArgs.Empty);
            }
        }
    }
}
