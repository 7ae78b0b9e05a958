namespace Autodesk.Factory.FileManagementSystem.Common
{
    /// <summary>
    /// How a file-management action runs: now or later (DelayExecute), and whether it may ask the
    /// user (Interactable).
    /// </summary>
    public class FileManageActionExecuteSettings
    {
        public bool DelayExecute { get; set; }

        public bool Interactable { get; set; }
    }
}
