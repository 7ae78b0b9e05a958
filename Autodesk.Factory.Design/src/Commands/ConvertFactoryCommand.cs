using System.Windows;
using System.Windows.Interop;

using static Autodesk.Factory.Common.Global;
using Autodesk.Factory.Core.AssetPublish.Objects;
using Autodesk.Factory.Core.AssetPublish.Utilities;
using Autodesk.Factory.Core.AssetService.Utility;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Design.AssetPublish.IO;
using Autodesk.Factory.Design.AssetPublish.Utilities;
using Autodesk.Factory.Design.Properties;
using Autodesk.Factory.Design.ViewModels;
using Autodesk.Factory.Design.Views;


namespace Autodesk.Factory.Design.Commands
{
    /// <summary>
    /// Convert to Factory command which allows to convert current Inventor assembly to OOTB assets to publish on Factory server.
    /// </summary>
    public class ConvertFactoryCommand : System.IDisposable
    {
        /// <summary>
        /// Publish context.
        /// </summary>
        private PublishContext m_context;

        /// <summary>
        /// Inventor publish IO to use for the convert.
        /// </summary>
        private FDInventorPublishIO m_PublishIO;

        /// <summary>
        /// Convert factory dialog view.
        /// </summary>
        private ConvertFactoryDialog m_convertFactoryDialog;

        /// <summary>
        /// Gets the convert factory dialog handle.
        /// </summary>
        /// <value>The convert factory dialog handle.</value>
        public System.IntPtr ConvertFactoryDialogHandle
        {
            get
            {
                // The handle stays zero until the dialog is shown, and reading this before
                // ShowDialog passes a null window to the interop helper.
                return new WindowInteropHelper(m_convertFactoryDialog).Handle;
            }
        }

        /// <summary>
        /// Gets or sets the convert factory view model.
        /// </summary>
        /// <value>The convert factory view model.</value>
        public ConvertFactoryViewModel ConvertFactoryViewModel
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConvertFactoryCommand"/> class.
        /// </summary>
        /// <param name="document">The Inventor document.</param>
        public ConvertFactoryCommand(Inventor.Document document)
        {
            m_context = new PublishContext();
            m_PublishIO = new FDInventorPublishIO();

            // Set Factory implementation of publish utility singleton
            PublishUtilitiesWrapper.Implementation = new Autodesk.Factory.Design.AssetPublish.Utilities.FDPublishUtilities(PublishUtilitiesWrapper.Implementation, m_context);

            ConvertFactoryViewModel = new ConvertFactoryViewModel(document, m_context, m_PublishIO);
        }

        /// <summary>
        /// Dispose implementation.
        /// </summary>
        public void Dispose()
        {
            // This cast assumes no other code replaced the wrapper since construction; otherwise
            // it throws.
            PublishUtilitiesWrapper.Implementation = ((FDPublishUtilities)PublishUtilitiesWrapper.Implementation).RealPublishUtilities;

            // Closing a window that is already closing is skipped, since calling Close again
            // during closing is not allowed in WPF.
            if (m_convertFactoryDialog != null && !m_convertFactoryDialog.IsClosing)
            {
                m_convertFactoryDialog.Close();
            }

            // Dispose viewmodel properly
            if (ConvertFactoryViewModel != null)
            {
                ConvertFactoryViewModel.Dispose();
            }
        }

        /// <summary>
        /// Show the view.
        /// </summary>
        public void ShowDialog()
        {
            // If there is nothing to convert, notify the user before launching the UI
            if (ConvertFactoryViewModel.Children.Count == 0)
            {
                MessageBox.Show(Resources.ConvertFactory_NothingToConvert, Resources.ConvertFactory_Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                // The stop command runs even though no dialog was opened, so the caller is
                // notified just as when the dialog ends.
                ConvertFactoryViewModel.DoStopCommand.Invoke();

                return;
            }

            // Inject method to trigger user login
            ConvertFactoryViewModel.PublishDestinationViewModel.LogUserIn = LogUserIn;

            m_convertFactoryDialog = new ConvertFactoryDialog();
            m_convertFactoryDialog.ViewModel = ConvertFactoryViewModel;

            // Associate the window with Inventor window
            WindowInteropHelper helper = new WindowInteropHelper(m_convertFactoryDialog);
            // Giving Inventor's main window as owner keeps the modeless dialog above it and
            // minimises it together with it.
            helper.Owner = (System.IntPtr)InventorApplication.MainFrameHWND;

            // The UI is non-modal in order to present the option to log in and access online content
            m_convertFactoryDialog.Show();
        }

        /// <summary>
        /// Make the user log in to the service (if not already logged in) and check if they have already accepted the ToU. It's injected in the publish destination view model.
        /// </summary>
        /// <returns><c>True</c> if the user is logged in, and <c>false</c> otherwise.</returns>
        private bool LogUserIn()
        {
            bool loginSuccessful = false;

            // Cloud assets are not loaded as part of this login; the switcher restores the setting
            // when disposed, even if login throws.
            using (new LoadUserCloudAssetsOnLogInSwitcher(false))
            {
                loginSuccessful = FactoryCore.UserIdentity.Login((System.IntPtr)InventorApplication.MainFrameHWND);
            }

            // If user login went fine, check if they have already accepted the ToU
            if (loginSuccessful && TermsOfUseUtil.IsTermsOfUseAccepted(FactoryCore.UserIdentity.UserId))
            {
                // The flag is only set to true here, never cleared, so a false value from
                // elsewhere is kept when terms are not yet accepted.
                ConvertFactoryViewModel.PublishDestinationViewModel.TermsOfUseAccepted = true;
            }

            return loginSuccessful;
        }
    }
}
