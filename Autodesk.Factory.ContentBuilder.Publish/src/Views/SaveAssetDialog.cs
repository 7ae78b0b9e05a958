/*
 * Shows a modal Windows Forms dialog that hosts the WPF save view bound to a SaveDialogViewModel.
 * The parameterless constructor builds the controls and measures the DPI scale. The view-model
 * constructor chains to it, sets the DataContext and uses that scale to shrink the form when the
 * positional representation group is hidden. On OK the view model applies its changes and, for a
 * simplified file structure, the user is prompted through PublishAssetDialog; any failure is shown
 * and keeps the dialog open.
 */
using System;
using System.Windows.Forms;
using Autodesk.Factory.Common.UI;
using Autodesk.Factory.ContentBuilder.Publish.ViewModels;

namespace Autodesk.Factory.ContentBuilder.Publish.Views
{
    internal sealed class SaveAssetDialog : CommonModalDialog
    {

        private SaveDialogViewModel m_saveDialogViewModel;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private SaveDialogView saveDialogView1;

        private double m_dpiScale = 1.0;

        public SaveAssetDialog()
        {
            InitializeComponent();

            // Initial (design) size is for 100% scaling.
            // Window.DpiScaleX and the Window.MeasureInDeviceIndependentUnits() method available only with .NET 4.7 and later 
            // Here we calulate scale values based on:
            // https://docs.microsoft.com/en-us/windows/win32/learnwin32/dpi-and-device-independent-pixels#device-independent-pixels-and-the-windows-sdk
            using (System.Drawing.Graphics g = this.CreateGraphics())
            {
                // DpiX over 96 gives the ratio to 100% scaling; for example, 144 DPI yields 1.5.
                m_dpiScale = (double)g.DpiX / 96.0;
            }
        }

        public SaveAssetDialog(SaveDialogViewModel viewModel) : this()
        {
            m_saveDialogViewModel = viewModel;
            saveDialogView1.DataContext = viewModel;

            if (viewModel.Publish2DAssetViewModel.m_OptionControlViewModel.HasPositionalRepresentation == false)
            {
                // Adjust the size of the form and the embedded WPF-control if the 
                // positional representation group is hidden.
                elementHost1.Height = (int) ((590 ) * m_dpiScale);
                // Heights are truncated to int after scaling; at a scale of 1.5 the host becomes
                // 885 and the form 1020.
                this.Height = (int)((680 ) * m_dpiScale);
            }
        }


        protected override void OnOkButton()
        {
            try
            {
                // A failure while applying changes keeps the dialog open and reports the error
                // to the user.
                m_saveDialogViewModel.ApplyChanges();

                DialogResult = DialogResult.OK;

                // The result is set to OK before this prompt, so an exception from the prompt is
                // caught as well and resets it to None.
                PromptSimplifyWithKeyParameters();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // None cancels the close of the modal form, so the user can correct the input and
                // retry.
                DialogResult = DialogResult.None;
            }
        }
        private void PromptSimplifyWithKeyParameters()
        {
            if (m_saveDialogViewModel.PublishContext.PublishInput.SimplifyFileStructure)
            {
                PublishAssetDialog.PromptSimplifyWithVariantsOrKeyParameters((m_saveDialogViewModel.PublishIO as Autodesk.Factory.ContentBuilder.Publish.IO.InventorPublishIO).Document, m_saveDialogViewModel.PublishContext);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveAssetDialog));
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.saveDialogView1 = new SaveDialogView();
            this.SuspendLayout();
            // 
            // elementHost1
            // 
            resources.ApplyResources(this.elementHost1, "elementHost1");
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Child = this.saveDialogView1;
            // 
            // SaveAssetDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.elementHost1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SaveAssetDialog";
            this.ShowHelpButton = true;
            this.Controls.SetChildIndex(this.elementHost1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
