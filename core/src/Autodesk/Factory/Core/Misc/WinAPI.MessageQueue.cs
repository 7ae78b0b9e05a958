namespace Autodesk.Factory.Core.Misc
{
    public static partial class WinAPI
    {
        /// <summary>Handles the window messages waiting in the queue (keeps the host responsive during long syncs).</summary>
        public static void CleanUpMessageQueue() => System.Windows.Forms.Application.DoEvents();
    }
}
