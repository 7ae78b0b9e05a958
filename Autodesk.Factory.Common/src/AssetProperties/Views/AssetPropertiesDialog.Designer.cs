namespace Autodesk.Factory.Common.AssetProperties.Views
{
    partial class AssetPropertiesDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssetPropertiesDialog));
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.assetPropertiesView1 = new AssetPropertiesView();
            this.SuspendLayout();
            // 
            // elementHost1
            // 
            resources.ApplyResources(this.elementHost1, "elementHost1");
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Child = this.assetPropertiesView1;
            // 
            // AssetPropertiesDialog
            // 
            resources.ApplyResources(this, "$this");
            this.WindowState = System.Windows.Forms.FormWindowState.Normal;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.elementHost1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MinimumSize = new System.Drawing.Size(450, 630);
            this.Name = "AssetPropertiesDialog";
            this.ShowHelpButton = true;
            this.Controls.SetChildIndex(this.elementHost1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private AssetPropertiesView assetPropertiesView1;
    }
}
