using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.Integration;

namespace Autodesk.Factory.Common.UI
{
	/// <summary>
	/// Displays the Layout Browser on a DockableWindow
	/// </summary>
	public class LayoutBrowserForm :CommonForm
	{
		private Core.AssetService.Browser.ViewModels.LayoutBrowserViewModel browserViewModel;
		private System.ComponentModel.IContainer components = null;
		private ElementHost browserViewHost;
		private Core.AssetService.Browser.Views.LayoutBrowserView layoutBrowserView1;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public LayoutBrowserForm()
		{
			try
			{
				InitializeComponent();
			}
			catch (System.Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Sets the DataContext for the Layout Browser View
		/// </summary>
		public void Initialize()
		{
			this.browserViewModel = new Core.AssetService.Browser.ViewModels.LayoutBrowserViewModel();
			((Core.AssetService.Browser.Views.LayoutBrowserView)this.browserViewHost.Child).DataContext = this.browserViewModel;
			// Must come after the view model is created, because UpdateFontFamily writes into
			// browserViewModel.
			UpdateFontFamily();
		}

		/// <summary>
		/// Handler for changes to the Factory Options
		/// </summary>
		public void OnApplicationOptionChange()
		{
			// Depends on Initialize having run first, since browserViewModel is only created
			// there.
			UpdateFontFamily();
		}


		/// <summary>
		/// Reads the active document's layout again (a document was activated)
		/// </summary>
		public void UpdateInstances()
		{
			browserViewModel.UpdateInstances();
		}

		/// <summary>
		/// Update the Font family when changed
		/// </summary>
		private void UpdateFontFamily()
		{
			// Runs before Font.Name is read, so the WPF family is built from the form font as it
			// stands after this update.
			UpdateFont();
			System.Windows.Media.FontFamily fontFamily = new System.Windows.Media.FontFamily(Font.Name);
			// Only the font name crosses into the WPF view; size and style of the form font are
			// not carried over.
			browserViewModel.Font = fontFamily;
			browserViewModel.UpdateFontFamily();
		}

		/// <summary>
		/// Implementation of OnLoad. Adapts the form for use as a docking window child.
		/// </summary>
		/// <param name="e">Event related Arguments</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			DockableWindowChildAdapter.AdaptToDockableWindow(this);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LayoutBrowserForm));
            this.browserViewHost = new ElementHost();
            this.layoutBrowserView1 = new Autodesk.Factory.Core.AssetService.Browser.Views.LayoutBrowserView();
            this.SuspendLayout();
            // 
            // browserViewHost
            // 
            resources.ApplyResources(this.browserViewHost, "browserViewHost");
            this.browserViewHost.Name = "browserViewHost";
            this.browserViewHost.Child = this.layoutBrowserView1;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.browserViewHost);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "LayoutBrowserForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
