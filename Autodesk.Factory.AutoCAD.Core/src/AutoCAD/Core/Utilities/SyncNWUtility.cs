/*
 * Checks whether a Navisworks sync can run and then starts one for a drawing. PreCheckBeforeSync
 * shows a message and returns false when Navisworks is not installed or while the cloud asset
 * connection is still initializing; otherwise it returns true. DoSyncToNavisworks derives the .nwf
 * path next to the drawing and asks the file management system to make it editable. It then
 * resolves the drawing's layout data path and opens it in Navisworks on a background task.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using Autodesk.Factory.Core.AssetService.Adapters;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Core.Misc;
using Autodesk.Factory.Core.Properties;
using Autodesk.Factory.FileManagementSystem.Common;
using Autodesk.Factory.Interop.ApplicationRemoting;

namespace Autodesk.Factory.AutoCAD.Core.Utilities
{
    // ReSharper disable once InconsistentNaming
    /// <summary>
    /// Utility class for Synchronize data to Navisworks
    /// </summary>
    public static class SyncNWUtility
    {
        /// <summary>
        /// A null automation object throws ArgumentNullException instead of returning false.
        /// </summary>
        public static bool PreCheckBeforeSync(NavisworksAutomation navisworksAutomation)
        {
            // ReSharper disable once JoinNullCheckWithUsage
            if (null == navisworksAutomation) 
                throw new ArgumentNullException(nameof(navisworksAutomation));

            if (!navisworksAutomation.IsNavisworksIntalled)
            {
                ErrorReporter.ReportError(
                    Resource.SyncNavisworks,
                    Resource.Confirm_Navisworks_Installed);

                return false;
            }

            // Only the Initializing status blocks the sync; every other connection status passes.
            if (CloudAssetDataAdapter.CurrentConnectionStatus == CloudContentConnectionStatus.Initializing)
            {
                FactoryCore.DialogService.ShowMessageBox(
                    null,
                    Resource.SyncNavisworks_AssetInitializingWarning,
                    Resource.SyncNavisworks,
                    MessageBoxButton.OK,
                    MessageBoxImage.Asterisk,
                    MessageBoxResult.None);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Do synchronize according to current active drawing
        /// Will start Navisworks and Open new or existing nwf file to sync dwf files
        /// </summary>
        public static void DoSyncToNavisworks(NavisworksAutomation navisworksAutomation, string fullFilePath)
        {
            // ReSharper disable once JoinNullCheckWithUsage
            if (null == navisworksAutomation) throw new ArgumentNullException(nameof(navisworksAutomation));
            if (string.IsNullOrEmpty(fullFilePath)) throw new ArgumentNullException(nameof(fullFilePath));

            // The extension is swapped in place, so Hall.dwg becomes Hall.nwf in the same folder.
            string nwfFilePath = System.IO.Path.ChangeExtension(fullFilePath, "nwf");
            // If the .nwf file cannot be made editable, the method returns quietly and the caller
            // gets no signal.
            if (!FactoryFileManagementSystem.MakeFilesEditableWithActionDetails(new[] {nwfFilePath},
                Resource.SyncNavisworks))
            {
                return;
            }

            // Navisworks opens the data file path mapped from the drawing, not the drawing path
            // itself.
            string layoutPath = FactoryFileManagementSystem.GetDataFilePath(fullFilePath);
            // The task is not awaited, so this method returns before Navisworks opens, and any
            // exception from OpenLayout stays on the unobserved task.
            Task.Run(() =>
            {
                navisworksAutomation.OpenLayout(layoutPath);
            });

        }
    }
}
