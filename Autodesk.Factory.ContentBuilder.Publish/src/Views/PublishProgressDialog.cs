/*
 * Defines a WinForms form that hosts the WPF ProgressView in an ElementHost; it has no control box
 * and stays out of the taskbar, so its title bar offers no way to close it, and callers reach the
 * hosted view through the ProgressView property.
 */
using Autodesk.Factory.Common.UI;
using Autodesk.Factory.Core.AssetPublish.Views;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace Autodesk.Factory.ContentBuilder.Publish.Views
{
    public class PublishProgressDialog : CommonForm
    {
        public PublishProgressDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the instance built in InitializeComponent, which the constructor runs, so it is
        /// set once the form exists.
        /// </summary>
        public ProgressView ProgressView
        {
            get
            {
                return this.progressView1;
            }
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PublishProgressDialog));
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.progressView1 = new Autodesk.Factory.Core.AssetPublish.Views.ProgressView();
            this.SuspendLayout();
            // 
            // elementHost1
            // 
            resources.ApplyResources(this.elementHost1, "elementHost1");
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Child = this.progressView1;
            // 
            // PublishProgressDialog
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.elementHost1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PublishProgressDialog";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private IContainer components;
        private ElementHost elementHost1;
        private ProgressView progressView1;
        #endregion
    }
}
