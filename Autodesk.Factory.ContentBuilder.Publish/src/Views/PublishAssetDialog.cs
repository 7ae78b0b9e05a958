/*
 * Builds the publish dialog as a WinForms form whose General tab uses WinForms controls, while the
 * 3D and 2D tabs host WPF views through ElementHost, each bound to a sub-view-model of the one
 * PublishDialogViewModel. Browse opens the WPF destination dialog over this form and refreshes the
 * target label only when it is confirmed. On OK the typed name and the tab choices go into the
 * view model, and a simplified file structure then triggers an informational warning.
 */
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Autodesk.Factory.Common.UI;
using Autodesk.Factory.Common.Utility.Inv;
using Autodesk.Factory.ContentBuilder.Properties;
using Autodesk.Factory.ContentBuilder.Publish.ViewModels;
using Autodesk.Factory.Core.AssetPublish.Objects;
using Autodesk.Factory.Core.Wpf.Dialogs;

namespace Autodesk.Factory.ContentBuilder.Publish.Views
{
    /// <summary>
    /// The publish dialog: General (asset name, target), 3D and 2D option tabs. OK writes the
    /// choices into the publish context; the command then runs the publish.
    /// </summary>
    public sealed class PublishAssetDialog : CommonModalDialog
    {
        private readonly PublishDialogViewModel m_viewModel;
        private readonly TextBox m_assetNameTextBox;
        private readonly Label m_targetLabel;

        public PublishAssetDialog(PublishDialogViewModel viewModel)
        {
            m_viewModel = viewModel;

            var tabs = new TabControl { Name = "m_tabs", Dock = DockStyle.Fill };

            var generalTab = new TabPage(Resources.PublishTabGeneral) { Name = "m_generalTab" };
            var nameLabel = new Label { Text = Resources.PublishAssetName, AutoSize = true, Left = 12, Top = 15 };
            // The box starts from the view model's name, but the typed text reaches the view model
            // only in OnOkButton.
            m_assetNameTextBox = new TextBox { Name = "m_assetNameTextBox", Left = 120, Top = 12, Width = 300, Text = viewModel.PublishGeneralViewModel.AssetName };
            var targetCaption = new Label { Text = Resources.PublishTargetFolder, AutoSize = true, Left = 12, Top = 47 };
            m_targetLabel = new Label { Name = "m_targetLabel", AutoEllipsis = true, Left = 120, Top = 47, Width = 210 };
            var browseButton = new Button { Name = "m_browseButton", Text = Resources.PublishBrowse, Left = 340, Top = 42, Width = 80 };
            browseButton.Click += (sender, e) => BrowseTarget();
            generalTab.Controls.Add(nameLabel);
            generalTab.Controls.Add(m_assetNameTextBox);
            generalTab.Controls.Add(targetCaption);
            generalTab.Controls.Add(m_targetLabel);
            generalTab.Controls.Add(browseButton);
            // Shows the destination's relative category path; BrowseTarget rewrites it after a
            // confirmed pick.
            m_targetLabel.Text = viewModel.PublishGeneralViewModel.PublishDestinationViewModel.TargetCategoryRelativePath;

            var tab3D = new TabPage(Resources.PublishTab3D) { Name = "m_3DTab" };
            tab3D.Controls.Add(new ElementHost
            {
                Dock = DockStyle.Fill,
                Child = new Publish3DAssetVerticalView { DataContext = viewModel.Publish3DAssetViewModel }
            });

            var tab2D = new TabPage(Resources.PublishTab2D) { Name = "m_2DTab" };
            // The 2D tab binds to the option control view model inside the 2D view model, not to
            // the 2D view model itself.
            tab2D.Controls.Add(new ElementHost
            {
                Dock = DockStyle.Fill,
                Child = new PublishOptionControlView { DataContext = viewModel.Publish2DAssetViewModel.m_OptionControlViewModel }
            });

            tabs.TabPages.Add(generalTab);
            tabs.TabPages.Add(tab3D);
            tabs.TabPages.Add(tab2D);

            // Layout stays suspended while the form's size, style and tabs are set, then runs once
            // through PerformLayout.
            SuspendLayout();
            // Edit mode reuses this dialog to save an edited asset, so only the title changes.
            Text = viewModel.PublishContext.InEditMode ? Resources.EditAsset_Save_Title : Resources.PublishAssetTitle;
            Name = "PublishAssetDialog";
            ClientSize = new System.Drawing.Size(480, 420);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(tabs);
            // Index 0 puts the tabs at the front of the z-order; WinForms docks from the back, so
            // the Fill-docked tabs take only the space left by any other docked controls.
            Controls.SetChildIndex(tabs, 0);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Lets the user pick the target library and category (the destination dialog also asks
        /// for the cloud login through the injected LogUserIn).
        /// </summary>
        private void BrowseTarget()
        {
            var destination = m_viewModel.PublishGeneralViewModel.PublishDestinationViewModel;
            var dialog = new PublishDestinationDlg(destination);
            // Makes this form's window handle the owner of the WPF dialog, so it stays above the
            // form while modal; the helper itself is not kept.
            new System.Windows.Interop.WindowInteropHelper(dialog) { Owner = Handle };
            // ShowDialog returns a nullable bool, so both false and null leave the label
            // unchanged.
            if (dialog.ShowDialog() == true)
            {
                m_targetLabel.Text = destination.TargetCategoryRelativePath;
            }
        }

        protected override void OnOkButton()
        {
            // The name is copied from the text box first, then ApplyChanges pushes the tab choices
            // into the context.
            m_viewModel.PublishGeneralViewModel.AssetName = m_assetNameTextBox.Text;
            m_viewModel.ApplyChanges();

            // The prompt has only an OK button, so it informs the user but never cancels the
            // publish.
            if (m_viewModel.PublishContext.PublishInput.SimplifyFileStructure)
            {
                PromptSimplifyWithVariantsOrKeyParameters(m_viewModel.Document, m_viewModel.PublishContext);
            }
        }

        /// <summary>
        /// With a simplified file structure the published model loses its variants and key
        /// parameters (a part is simplified to a mesh): tells the user when the document has any.
        /// Variants are named before key parameters.
        /// </summary>
        public static void PromptSimplifyWithVariantsOrKeyParameters(Inventor.Document document, PublishContext context)
        {
            // The document type picks only the assembly or part wording of each message.
            bool isAssembly = document.DocumentType == Inventor.DocumentTypeEnum.kAssemblyDocumentObject;
            string message = null;
            // Variants are checked first, so a part with variants and key parameters shows only
            // the variants message.
            if (context.PublishInput.Variants.Count > 0)
            {
                message = isAssembly ? Resources.AssemblyPublishSimplifyWithVariantsMessage : Resources.PartPublishSimplifyMeshWithVariantsMessage;
            }
            else if (ComponentUtils.HasKeyParameter(DocumentUtils.GetComponentDefinition(document)))
            {
                message = isAssembly ? Resources.AssemblyPublishSimplifyWithKeyParametersMessage : Resources.PartPublishSimplifyMeshWithKeyParametersMessage;
            }

            // With no variants and no key parameters the message stays null and no box is shown.
            if (message != null)
            {
                MessageBox.Show(message, Resources.PublishAssetTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
