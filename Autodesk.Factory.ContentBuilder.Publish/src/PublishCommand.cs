using Autodesk.Factory.Core.AssetPublish;
using Autodesk.Factory.Core.AssetPublish.Exception;
using Autodesk.Factory.Core.AssetPublish.IO;
using Autodesk.Factory.Core.AssetPublish.Objects;
using Autodesk.Factory.Core.AssetPublish.ViewModels;
using Autodesk.Factory.Core.AssetService.Adapters;
using Autodesk.Factory.Core.AssetService.Utility;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Common.Utility.Inv;
using Autodesk.Factory.ContentBuilder.Publish.IO;
using Autodesk.Factory.ContentBuilder.Publish.ViewModels;
using Autodesk.Factory.ContentBuilder.Publish.Views;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Data.AssetService.Objects;
using Inventor;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using static Autodesk.Factory.Core.Main.FactoryCore;

namespace Autodesk.Factory.ContentBuilder.Publish
{
    /// <summary>
    /// Owns the publish dialog view model, the cancellation source and the dialog-ready event;
    /// Dispose releases them once the command is finished.
    /// </summary>
    public sealed class PublishCommand : IDisposable
    {

        private PublishContext m_context;
        private PublishProgressDialog m_progressDialog;
        private CancellationTokenSource m_cancellationTokenSource;
        private ManualResetEventSlim m_dialogReadyEvent;
        private bool m_progressDialogStarted;
        private int m_InventorHandle;
        private int numPublishStepsProcessed;
        private int numVariantStepsProcessed;
        private int numVariantSteps;
        private ProgressViewModel ProgressViewModel { get; set; }
        public PublishContext Context => m_context;
        private readonly object locker = new object();
        public PublishCommand(Document document, bool editMode)
        {
            m_context = new PublishContext();
            m_context.InEditMode = editMode;
            if (iLogicUtil.DocumentContainsFactoryForm(document))
                m_context.PublishInput.InstanceEditor = InstanceEditorType.Assembly;


            m_PublishIO = new InventorPublishIO { Document = document, PublishFromACAD = false };
            m_PublishIO.Read(m_context);
            // The document's thumbnail, taken as Convert takes it (the image is loaded; the file is not kept).
            string imagePath = Autodesk.Factory.Common.DataObject.Component.CreateComponentThumbnail(document);
            m_context.PublishInput.AssetThumbnail = Autodesk.Factory.Core.Misc.BitmapUtil.GetImageSourceFromFile(imagePath);
            File.Delete(imagePath);
            if (editMode)
            {
                // The settings file saved with the asset, in the component's folder.
                m_context.PublishInput.PublishSettingsFilePath = Path.Combine(Path.GetDirectoryName(document.FullFileName), Path.GetFileName(m_context.PublishOutput.PublishSettingsFilePath));
                // Saved settings are optional; when the file is missing, the values read from the
                // document are kept.
                if (File.Exists(m_context.PublishInput.PublishSettingsFilePath))
                    new PublishSettingIO().Read(m_context);
                var componentFolderPath = Path.GetDirectoryName(document.FullFileName);
                var localFamily = FamilySerializer.CreateFromDirectory(componentFolderPath);
                var searchedFamily =
                    FactoryCore.AssetDataService.SearchResult(localFamily.Id);
                // A family found on a server keeps its server target, category and sharing state.
                // Any other result, or none, is treated as local, and its category is the parent of
                // its component folder (the document's own family when the search finds nothing).
                if (searchedFamily is ServerFamily info)
                {
                    m_context.PublishInput.PublishTargetType = info.ServerTargetType;
                    m_context.PublishInput.TargetCategoryPath = info.ServerCategoryPath;
                    if (info.DataAdapter is CloudAssetDataAdapter adapter)
                        m_context.PublishInput.Shared = adapter.IsShared(info);
                }
                else
                {
                    m_context.PublishInput.PublishTargetType = PublishTargetType.Local;
                    m_context.PublishInput.TargetCategoryPath = Path.GetDirectoryName((searchedFamily ?? localFamily).ComponentDirectoryPath);
                }
            }

            m_PublishDialogViewModel = new PublishDialogViewModel(document, m_context, m_PublishIO);
        }



        private PublishDialogViewModel m_PublishDialogViewModel;
        private PublishAssetDialog m_publishDialog;
        private InventorPublishIO m_PublishIO;
        public bool ShowPublishDialog()
        {
            m_PublishDialogViewModel.PublishGeneralViewModel.PublishDestinationViewModel.LogUserIn = LogUserIn;
            m_publishDialog = new PublishAssetDialog(m_PublishDialogViewModel);
            var result = m_publishDialog.ShowDialog();
            // The dialog is disposed right after it closes, so LogUserIn must only run while it is
            // open, because it uses the dialog's handle.
            m_publishDialog.Dispose();
            m_publishDialog = null;
            return result == System.Windows.Forms.DialogResult.OK;
        }
        public void ExecuteRequest()
        {
            var category = m_context.PublishInput.TargetCategoryPath;
            var assetName = m_context.PublishInput.AssetName;
            var connectorClassPath = m_context.PublishInput.ConnectorClassPath;
            var adapter = m_context.PublishInput.TargetDataSource.DataAdapter;
            // The target data source checks the category, asset name and connector before anything
            // is written. A failing check is reported and the publish stops without starting the
            // progress dialog.
            PublishAssetCheckResult result = adapter.PreCheckPublishAsset(category, assetName, connectorClassPath);
            if (result != PublishAssetCheckResult.IsGood)
            {
                adapter.ShowPreCheckResult(result);
                return;
            }

            m_InventorHandle = InventorApplication.MainFrameHWND;

            //calculate the number of steps in the progress dialog to be used when dialog is shown later.
            if (m_context.PublishSettings.IsPublish2D)
            {
                // With a simplified file structure no per-variant progress is shown, so the total
                // is zero. Otherwise each variant counts once, e.g. 12 variants give 12 steps.
                // Outside 2D publish the field keeps its earlier value.
                numVariantSteps = m_context.PublishInput.SimplifyFileStructure ? 0 : m_context.PublishInput.Variants.Count;
            }

            m_context.UpdateProgressStepLabel = UpdateProgressDialogStepLabel;
            m_context.StepForwardProgress = UpdateProgressDialog;
            m_context.UpdateVariantProgress = UpdateVariantProgressDialog;
            m_context.EnablePublishCancel = EnablePublishCancel;
            m_context.VariantGenerationErrors += OnVariantGenerationFailed;
            m_dialogReadyEvent = new ManualResetEventSlim();

            try
            {
                m_cancellationTokenSource = new CancellationTokenSource();
                m_context.CancelToken = m_cancellationTokenSource.Token;
                // running temp directory must be set before viewmodel starts
                // also need to reset the publish directory when it is cancelled
                // it can come from cancellation token.
                m_context.GenerateTempPublishDirectory();

                // StartShowProgressDialog must be before viewmodel starts, otherwise the publish directory will be set earlier than the progressDialog is ready
                StartShowProgressDialog();

                m_PublishDialogViewModel.OnExecute();
            }
            catch (OperationCanceledException)
            {
            }
            catch (AssetPublishException ex)
            {
                DisplayErrorMessage(ex);
            }
            catch (Exception ex)
            {
                DisplayErrorMessage(ex);
            }
            finally
            {
                // UI stuff are not compulsory, need to gracefully ignore when not applicable 
                try
                {
                    CloseProgressDialog();

                    // Unsubscribing keeps the handler from firing for a later publish that reuses
                    // the same context.
                    m_context.VariantGenerationErrors -= OnVariantGenerationFailed;
                }
                catch (Exception)
                {
                }

            }
        }
        private void DisplayErrorMessage(Exception ex)
        {
            string errorMessage = m_context.InEditMode ? Properties.Resources.SaveAsset_Terminate : Properties.Resources.PublishAsset_Terminate;
            string errorTitle = m_context.InEditMode ? Properties.Resources.SaveAsset_ErrorTitle : Properties.Resources.PublishAsset_PublishErrorTitle;
            FactoryCore.DialogService.ShowErrorMessage(this, ex, errorMessage, errorTitle);
        }



        /// <summary>
        /// This must be called before any IPart has been read because it sets the UI culture
        /// for background thread, but parts may already have been read. In which case they may
        /// need to be read again, but only if they have a publish property.
        /// </summary>
        private void StartShowProgressDialog()
        {
            // The progress dialog runs its own message loop on a separate STA thread, so it stays
            // responsive while the calling thread does the publish work.
            Thread thread = new Thread(ShowProgressDialog)
            {
                Name = "Publish Progress Thread"
            };


            // Windows Forms and the hosted WPF view need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            // As a background thread it cannot keep the process alive if the dialog is never
            // closed.
            thread.IsBackground = true;

            // Copied so resource strings on the dialog use the same language as the calling
            // thread.
            thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            thread.Start();
            m_progressDialogStarted = true;
        }
        private void ShowProgressDialog()
        {
            try
            {
                m_progressDialog = new PublishProgressDialog();
                if (m_context.InEditMode)
                    m_progressDialog.Text = Properties.Resources.EditAsset_Save_ProgressDialog_Title;

                ProgressViewModel = (ProgressViewModel)m_progressDialog.ProgressView.DataContext;
                ProgressViewModel.CancelTokenSource = m_cancellationTokenSource;
                ProgressViewModel.ObjectsCompleteMessageTemplate = Core.Properties.Resource.PublishProgress_DWG_VariantsCompleteMessage;
                ProgressViewModel.TotalObjects = numVariantSteps;
                m_progressDialog.ProgressView.DataContext = ProgressViewModel;
                m_progressDialog.Shown += m_progressDialog_Shown;

                // Wraps the host application's main window handle so the progress dialog is modal
                // to it and stays in front.
                var inventorWindow = new System.Windows.Forms.NativeWindow();
                inventorWindow.AssignHandle((IntPtr)m_InventorHandle);

                m_progressDialog.ShowDialog(inventorWindow);
            }
            catch (InvalidOperationException)
            {
                //App crashed before publish did. Don't want this exc to overwrite orig 
                //exception in Worker catch block.
                // The dialog never shows, so the waiting callers are released here.
                m_dialogReadyEvent.Set();
                return;
            }
        }

        private void m_progressDialog_Shown(object sender, EventArgs e)
        {
            // Unblocks every caller waiting in InvokeToProgressDialog. The handler then detaches
            // itself, since it is only needed once.
            m_dialogReadyEvent.Set();
            m_progressDialog.Shown -= m_progressDialog_Shown;
        }

        private void InvokeToProgressDialog(Action func)
        {
            // Blocks the publish thread until the progress dialog has been shown, so Invoke never
            // targets a form without a window handle. If showing the dialog fails, the wait is released
            // and nothing is marshalled.
            m_dialogReadyEvent.Wait();
            var dialog = m_progressDialog;
            if (dialog != null && dialog.IsHandleCreated)
                dialog.Invoke(func);
        }

        private void UpdateProgressDialogStepLabel(string label)
        {
            lock (locker)
            {
                // Once cancel is requested, progress updates are dropped, so nothing is marshalled
                // to a dialog that may already be closing.
                if (m_cancellationTokenSource.Token.IsCancellationRequested)
                {
                    return;
                }
                InvokeToProgressDialog(() =>
                {
                    ProgressViewModel.StepMessage = label;
                });
            }
        }

        /// <summary>
        /// Within each publish step, we need to report progress for multiple substeps
        /// this allows for UI updates on progress, since each step can have a fixed value to represent tis progress ratio
        /// </summary>
        private void UpdateProgressDialog(double increaseRatio, object callbackData)
        {
            // The lock serialises the counters and the marshalled calls when progress is reported
            // from more than one thread.
            lock (locker)
            {
                if (m_cancellationTokenSource.Token.IsCancellationRequested)
                {
                    return;
                }
                //just a count, nothing more, we don't really care about it any more
                numPublishStepsProcessed++;

                InvokeToProgressDialog(() =>
                {
                    ProgressViewModel.StepProgressForward(increaseRatio);
                });
            }
        }

        /// <summary>
        /// Variants progress is determined by counting the number of variants
        /// </summary>
        private void UpdateVariantProgressDialog()
        {
            lock (locker)
            {
                if (m_cancellationTokenSource.Token.IsCancellationRequested)
                {
                    return;
                }
                numVariantStepsProcessed++;

                InvokeToProgressDialog(() =>
                {
                    ProgressViewModel.NumObjectsComplete = numVariantStepsProcessed;
                });
            }
        }
        private void EnablePublishCancel(bool bEnableCancel)
        {
            lock (locker)
            {
                if (m_cancellationTokenSource.Token.IsCancellationRequested)
                {
                    return;
                }
                InvokeToProgressDialog(() => { ProgressViewModel.Cancellable = bEnableCancel; });
            }
        }

        private void CloseProgressDialog()
        {
            // A failure before the progress thread started leaves no dialog to wait for.
            if (!m_progressDialogStarted)
                return;
            m_progressDialogStarted = false;
            InvokeToProgressDialog(() =>
            {
                m_progressDialog.Close();
            });

            // The form was closed on its own thread; clearing the field drops the reference here.
            m_progressDialog = null;
        }

        public void Dispose()
        {
            if (m_cancellationTokenSource != null)
            {
                m_cancellationTokenSource.Dispose();
            }
            if (m_dialogReadyEvent != null)
            {
                m_dialogReadyEvent.Dispose();
            }
            if (m_PublishDialogViewModel != null)
            {
                m_PublishDialogViewModel.Dispose();
            }
        }
        private void OnVariantGenerationFailed(object sender, VariantGenerationErrorArgs args)
        {
            StringBuilder builder = new StringBuilder(
                string.Format(
                    CultureInfo.CurrentCulture,
                    Properties.Resources.PublishAsset_VariantGenerationError1,
                    args.FailedVariantList.Count()
                )
            );
            builder.Append("\n");
            foreach (VariantParallelProcessData failed in args.FailedVariantList)
            {
                builder.Append("\n\t").Append(failed.VariantName);
            }

            builder.Append("\n\n");
            // The temporary directory is shown so generated files can be checked after a failure.
            builder.AppendFormat(CultureInfo.CurrentCulture, Properties.Resources.PublishAsset_VariantGenerationError2, m_context.TemporaryPublishDirectory);
            builder.Append("\n\n");
            builder.Append(Properties.Resources.PublishAsset_VariantGenerationError3);

            System.Windows.MessageBoxResult result = DialogService.ShowMessageBox(this,
                builder.ToString(),
                Properties.Resources.PublishVariants_Failure_Title,
                System.Windows.MessageBoxButton.YesNo,
                System.Windows.MessageBoxImage.Error
            );

            // Yes continues the publish without the failed variants; No asks the caller to cancel
            // it.
            args.CancelPublish = (result == System.Windows.MessageBoxResult.No);
        }

        public void ReadFromScript(string xmlScript)
        {
            m_PublishDialogViewModel.PublishContext.ReadFromScript(xmlScript);
        }
        public string WriteToScript()
        {
            return m_PublishDialogViewModel.PublishContext.WriteToScript();
        }


        private bool LogUserIn()
        {
            bool logIn = false;
            // Stops user cloud assets from loading during this login; the previous setting comes
            // back when the switcher is disposed.
            using (new LoadUserCloudAssetsOnLogInSwitcher(false))
            {
                logIn = FactoryCore.UserIdentity.Login(m_publishDialog.Handle);
            }

            // The terms-of-use flag is only set, never cleared, so the destination page can go on
            // once login succeeds.
            if (logIn && TermsOfUseUtil.IsTermsOfUseAccepted(FactoryCore.UserIdentity.UserId))
            {
                m_PublishDialogViewModel.PublishGeneralViewModel.PublishDestinationViewModel.TermsOfUseAccepted = true;
            }

            return logIn;
        }

    }



}
