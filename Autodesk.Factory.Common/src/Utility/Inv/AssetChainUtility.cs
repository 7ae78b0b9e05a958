using System;
using Inventor;
using Autodesk.Factory.Utils.Help;
using Autodesk.Factory.Common;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Core.AssetBrowser.AssetChaining.View;

namespace Autodesk.Factory.Common.Utility.Inv
{
    /// <summary>
    /// Asset Chain Utility
    /// </summary>
    public static class AssetChainUtility
    {
        /// <summary>
        /// Runs once, before the first use of any member. If no database, FCS or third-party source
        /// is registered yet, a refresh of all three is asked for so the dialog has data.
        /// </summary>
        static AssetChainUtility()
        {
            var dataSourceType = DataSourceType.None;

            // Determine the Data Source Type
            foreach (var assetDataSource in AssetDataSource.GetAll(DataSourceType.Database | DataSourceType.FCS | DataSourceType.ThirdParty))
            {
                // Combines flags so that any registered source leaves the result non-None.
                dataSourceType = dataSourceType | assetDataSource.DataSourceType;
            }

            // Refresh Data Source if none exists
            if (dataSourceType == DataSourceType.None)
            {
                FactoryCore.AssetDataService.Refresh(DataSourceType.Database | DataSourceType.FCS | DataSourceType.ThirdParty);
            }
        }

        /// <summary>
        /// Sets help function for Asset Chain UI
        /// </summary>
        public static void SetHelp()
        {
            // Both delegates are static on the dialog, so they are set again before every show to
            // make sure help points to the factory help topic.
            AssetChainBuilderDialog.GetHelpPathDelegate = FactoryHelpManager.GetHelpPath;
            AssetChainBuilderDialog.ShowHelpDelegate = () =>
            {
                FactoryHelpManager.ShowFactoryHelp("HID_CREATE_ASSET_CHAIN");
            };
        }

        /// <summary>
        /// Shows the Asset Chain Builder Dialog
        /// </summary>
        public static void ShowDialog()
        {
            // Help must be wired before the dialog opens, or its help button has no handler.
            SetHelp();
            AssetChainBuilderDialog.ShowAssetChainBuilderDialog();
        }

        /// <summary>
        /// Shows the Asset Chain Builder Dialog
        /// </summary>
        /// <param name="family">Family to show</param>
        public static void ShowDialog(Family family)
        {
            SetHelp();
            AssetChainBuilderDialog.ShowAssetChainBuilderDialog(family);
        }
    }
}
