namespace Autodesk.Factory.Common.UI
{
    partial class AssetBrowserForm
    {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(AssetBrowserForm));
			this.browserViewHost = new System.Windows.Forms.Integration.ElementHost();
			this.assetBrowserView1 = new Autodesk.Factory.Core.AssetService.Browser.Views.AssetBrowserView();
			this.SuspendLayout();
			// 
			// browserViewHost
			// 
			resources.ApplyResources(this.browserViewHost, "browserViewHost");
			this.browserViewHost.Name = "browserViewHost";
			this.browserViewHost.Child = this.assetBrowserView1;
			// 
			// AssetBrowserForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.browserViewHost);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "AssetBrowserForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}
		#endregion

		private System.Windows.Forms.Integration.ElementHost browserViewHost;
		private Autodesk.Factory.Core.AssetService.Browser.Views.AssetBrowserView assetBrowserView1;
    }
}
