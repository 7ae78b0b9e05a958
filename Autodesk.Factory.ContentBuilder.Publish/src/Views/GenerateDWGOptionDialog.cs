/*
 * Shows a fixed-size modal dialog with a white background and a help button that hosts the WPF
 * PublishOptionControlView inside a WinForms ElementHost, with its layout and text taken from the
 * form's resources.
 */
using Autodesk.Factory.Common.UI;
using Autodesk.Factory.ContentBuilder.Publish.ViewModels;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace Autodesk.Factory.ContentBuilder.Publish.Views
{
    internal sealed class GenerateDWGOptionDialog : CommonModalDialog
    {
        public GenerateDWGOptionDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor first so the hosted view exists; setting
        /// DataContext before InitializeComponent runs would hit a null field. Setting DataContext
        /// is what lets the view's bindings read the given view model.
        /// </summary>
        public GenerateDWGOptionDialog(PublishOptionControlViewModel viewModel)
            : this()
        {
            this.m_GenerateDWGOptionDialogView.DataContext = viewModel;
            this.m_GenerateDWGOptionDialogViewModel = viewModel;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenerateDWGOptionDialog));
            this.m_GenerateDWGOptionDialogViewHost = new ElementHost();
            this.m_GenerateDWGOptionDialogView = new PublishOptionControlView();
            this.SuspendLayout();
            // 
            // m_GenerateDWGOptionDialogViewHost
            // 
            resources.ApplyResources(this.m_GenerateDWGOptionDialogViewHost, "m_GenerateDWGOptionDialogViewHost");
            this.m_GenerateDWGOptionDialogViewHost.Name = "m_GenerateDWGOptionDialogViewHost";
            this.m_GenerateDWGOptionDialogViewHost.Child = this.m_GenerateDWGOptionDialogView;
            // 
            // GenerateDWGOptionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.m_GenerateDWGOptionDialogViewHost);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "GenerateDWGOptionDialog";
            this.ShowHelpButton = true;
            this.Controls.SetChildIndex(this.m_GenerateDWGOptionDialogViewHost, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private PublishOptionControlViewModel m_GenerateDWGOptionDialogViewModel;
        private IContainer components;
        private ElementHost m_GenerateDWGOptionDialogViewHost;
        private PublishOptionControlView m_GenerateDWGOptionDialogView;
    }
}
