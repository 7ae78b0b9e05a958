// The product's own core entry point (missing from the sources), written from its callers: the host
// (the add-in, or a program) hands it the Inventor application when it starts; the rest read it here.
using Autodesk.Factory.Core.AssetService.Objects;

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

        public static Inventor.Application InventorApplication { get; set; }

        /// <summary>The server object of the host (null outside one); the application when none was set apart.</summary>
        public static Inventor.InventorServerObject InventorServerObject
        {
            get => s_serverObject ?? InventorApplication;
            set => s_serverObject = value;
        }
        private static Inventor.InventorServerObject s_serverObject;

        public static AssetDataService AssetDataService { get; set; } = new AssetDataService();

        public static Messenger Messenger { get; } = new Messenger();

        /// <summary>The version of this code, written into the families it publishes.</summary>
        public static int CurrentCodeVersion => 1;

        /// <summary>The oldest code version that can read the files this code writes.</summary>
        public static int CurrentFileFormatVersion => 1;
    }
}
