using System;

namespace Autodesk.Factory.FileManagementSystem.Common
{
    /// <summary>
    /// Entry point of the file-management system (local files or a vault) for the host add-ins.
    /// </summary>
    public static partial class FactoryFileManagementSystem
    {
        /// <summary>
        /// Raised by PreWorkflowAction; the file-management system in use (a vault connection)
        /// does its pre-workflow step in its handler. With none connected nothing else happens.
        /// </summary>
        public static event EventHandler<FileManageActionExecuteSettings> PreWorkflowActionRequested;

        /// <summary>
        /// Runs the pre-workflow step of the file-management system in use with the given settings.
        /// </summary>
        public static void PreWorkflowAction(FileManageActionExecuteSettings settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException(nameof(settings));
            }
            PreWorkflowActionRequested?.Invoke(null, settings);
        }
    }
}
