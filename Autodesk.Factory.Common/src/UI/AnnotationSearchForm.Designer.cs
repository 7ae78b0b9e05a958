using System.Windows.Forms;
using System.Windows.Forms.Integration;
namespace Autodesk.Factory.Common.UI
{
    partial class AnnotationSearchForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnnotationSearchForm));
            this.viewHost = new System.Windows.Forms.Integration.ElementHost();
            this.searchView1 = new Autodesk.Factory.Core.Search.Views.SearchView();
            this.SuspendLayout();
            // 
            // viewHost
            // 
            resources.ApplyResources(this.viewHost, "viewHost");
            this.viewHost.Name = "viewHost";
            this.viewHost.Child = this.searchView1;
            // 
            // AnnotationSearchForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.viewHost);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AnnotationSearchForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
         
        }

        private ElementHost viewHost;
        private Core.Search.Views.SearchView searchView1;
    }
}
