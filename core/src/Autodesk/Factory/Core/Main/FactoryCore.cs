namespace Autodesk.Factory.Core.Main
{
    /// <summary>The product's shared services.</summary>
    public static partial class FactoryCore
    {
        private static IDialogService s_dialogService;

        /// <summary>Shows messages; a host with a user interface sets its own. Made on first use, as
        /// its signatures name WPF's message box types.</summary>
        public static IDialogService DialogService
        {
            get { return s_dialogService ?? (s_dialogService = new TraceDialogService()); }
            set { s_dialogService = value; }
        }

        /// <summary>The Inventor server the host runs in (null outside one).</summary>
        public static Inventor.InventorServerObject InventorServerObject { get; set; }
    }
}
