using Autodesk.Factory.Core.Wpf.Controls;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms.Integration;

namespace Autodesk.Factory.Common.UI
{
	/// <summary>
	/// Declares components for the Asset Property Edit Palette
	/// </summary>
	public class AssetPropertyPaletteForm : CommonForm
	{
		private System.ComponentModel.IContainer components = null;
		private ElementHost assetPropertyPaletteElementHost;
		public Autodesk.Factory.Core.Wpf.Controls.AssetInstancePropertyControl assetPropertyPalette;
		InstancePropertyPaletteViewModel vm;

		/// <summary>
		/// Default constructor
		/// </summary>
		public AssetPropertyPaletteForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Handler for changes to the Factory Options
		/// </summary>
		public void OnApplicationOptionChange()
		{
			UpdateFont();
		}

		/// <summary>
		/// Initialize the form
		/// </summary>
		public void Initialize()
		{
			vm = new InstancePropertyPaletteViewModel(Autodesk.Factory.FactoryHost.Host.HostApplicationUtility.DisplayInCADSupported);
			assetPropertyPalette.ViewModel = vm;
		}

		/// <summary>
		/// Update Palette when Asset Instance Selection Changes
		/// </summary>
		public void UpdatePropertiesWindow(IList<Core.Data.FactoryDataModel.FactoryAssetInstanceModel> assetInstances)
		{
			vm = new InstancePropertyPaletteViewModel(assetInstances, Autodesk.Factory.FactoryHost.Host.HostApplicationUtility.DisplayInCADSupported);
			assetPropertyPalette.ViewModel = vm;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssetPropertyPaletteForm));
			this.assetPropertyPaletteElementHost = new System.Windows.Forms.Integration.ElementHost();
			this.assetPropertyPalette = new AssetInstancePropertyControl();
			this.SuspendLayout();
			// 
			// assetPropertyPaletteElementHost
			// 
			resources.ApplyResources(this.assetPropertyPaletteElementHost, "assetPropertyPaletteElementHost");
			this.assetPropertyPaletteElementHost.Name = "assetPropertyPaletteElementHost";
			this.assetPropertyPaletteElementHost.Child = this.assetPropertyPalette;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.assetPropertyPaletteElementHost);
			this.Name = "AssetPropertyPaletteForm";
			this.BackColor = System.Drawing.SystemColors.Window;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);

		}

		#endregion
	}
}
