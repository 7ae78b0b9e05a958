using Autodesk.Factory.Core.AssetVariant.Utilities;
using Autodesk.Factory.Core.Wpf.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.Integration;

namespace Autodesk.Factory.Common.UI
{
	/// <summary>
	/// Declares components for the Asset Key Parameter Edit Palette
	/// </summary>
	public class KeyParameterPaletteForm : CommonForm
	{
		private const string FACTORY_PARAMETER = "Factory_Parameter";
		private const string FACTORY_NAME = "Factory_Name";
		private const string FACTORY_TOOLTIP = "Factory_Tooltip";
		private const string FACTORY_Group = "Factory_Group";

		private System.ComponentModel.IContainer components = null;
		private ElementHost m_keyParameterPropertyPaletteElementHost;
		public KeyParameterControl KeyParameterPropertyPalette;

		/// <summary>
		/// Default constructor
		/// </summary>
		public KeyParameterPaletteForm()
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
			KeyParameterPropertyPalette.ViewModel = new KeyParameterPaletteViewModel(Autodesk.Factory.FactoryHost.Host.HostApplicationUtility.DisplayInCADSupported);
			KeyParameterPropertyPalette.ViewModel.PostKeyParameterUpdateAction = PostInstanceUpdate;
			KeyParameterPropertyPalette.ViewModel.RefreshPropertiesAction = PopulateKeyParameters;

			PopulateKeyParameters();
		}

		/// <summary>
		/// Get the Inventor Document
		/// </summary>
		public Inventor.Document Document => Common.Global.InventorApplication?.ActiveDocument;

		/// <summary>
		/// Populate the Key Parameters from the document
		/// </summary>
		public void PopulateKeyParameters()
		{
			if (Document == null)
			{
				return;
			}

			KeyParameterPropertyPalette.ViewModel.KeyParameters.Clear();


			var parameters = AssetVariantsHelper.GetActiveDocumentKeyParameters(Document);
			if (parameters == null)
			{
				return;
			}

			foreach (Inventor.Parameter par in parameters.Cast<Inventor.Parameter>())
			{
				if (par.ParameterType == Inventor.ParameterTypeEnum.kDerivedParameter)
				{
					continue;
				}
				if (par.ParameterType != Inventor.ParameterTypeEnum.kUserParameter && !Common.Utility.Inv.ComponentUtils.IsRenamedParam(par.Name))
				{
					continue;
				}

				if (KeyParameterPropertyPalette.ViewModel.ShowOnlyKeyParameters && !AssetVariantsHelper.IsFactoryKey(par))
				{
					continue;
				}

				var groupName = ReadAttributeValue(par, FACTORY_Group);
				if (string.IsNullOrEmpty(groupName))
				{
					groupName = Common.Properties.Resources.Asset_Key_Parameter_Default_Group_Name;
				}

				var paramGroup = new Group()
				{
					GroupName = groupName
				};

				KeyParameterPropertyPalette.ViewModel.KeyParameters.Add(new KeyParameter
				{
					IsKey = AssetVariantsHelper.IsFactoryKey(par),
					ParameterName = par.Name,
					FactoryName = ReadAttributeValue(par, FACTORY_NAME),
					FactoryTooltip = ReadAttributeValue(par, FACTORY_TOOLTIP),
					ParameterGroup = paramGroup
				});
			}
			KeyParameterPropertyPalette.ViewModel.PopulateGroups();
		}

		/// <summary>
		/// Find ParameterGroup by Group Name
		/// </summary>
		private Group FindGroupByName(List<KeyParameter> parameters, string groupName)
		{
			var param = parameters.Find(p => p.ParameterGroup.GroupName == groupName);
			if (param == null)
			{
				return null;
			}
			return param.ParameterGroup;
		}

		/// <summary>
		/// Post the updated instance name to the document
		/// </summary>
		private void PostInstanceUpdate()
		{
			if (KeyParameterPropertyPalette.ViewModel.ActiveKeyParameter == null)
			{
				return;
			}
			if (Document == null)
			{
				return;
			}
			var parameters = AssetVariantsHelper.GetActiveDocumentKeyParameters(Document);
			if (parameters == null)
			{
				return;
			}

			var transaction = Common.Global.InventorApplication.TransactionManager.StartTransaction(Document, "Key Parameter Change");

			Inventor.Parameter key = parameters.Cast<Inventor.Parameter>().Where(p => p.Name == KeyParameterPropertyPalette.ViewModel.ActiveKeyParameter.ParameterName).FirstOrDefault();

			if (key != null)
			{
				key.IsKey = KeyParameterPropertyPalette.ViewModel.ActiveKeyParameter.IsKey;
				WriteAttributeValue(key, FACTORY_NAME, KeyParameterPropertyPalette.ViewModel.ActiveKeyParameter.FactoryName);
				WriteAttributeValue(key, FACTORY_TOOLTIP, KeyParameterPropertyPalette.ViewModel.ActiveKeyParameter.FactoryTooltip);
				WriteAttributeValue(key, FACTORY_Group, KeyParameterPropertyPalette.ViewModel.ActiveKeyParameter.ParameterGroup.GroupName);
			}
			transaction.End();
		}

		/// <summary>
		/// Read the Attribute Value
		/// </summary>
		private string ReadAttributeValue(Inventor.Parameter keyParam, string attributeName)
		{
			if (!Common.Utility.Inv.AttributeUtils.TryGetAttributeSet(Common.Utility.Inv.AttributeUtils.GetAttributeSets(keyParam), FACTORY_PARAMETER, out var parameterSet))
			{
				return string.Empty;
			}

			if (!Common.Utility.Inv.AttributeUtils.TryGetAttribute(parameterSet, attributeName, out var attribute))
			{
				return string.Empty;
			}

			return (string)attribute.Value;
		}

		/// <summary>
		/// Write the attribute to the Model
		/// </summary>
		private void WriteAttributeValue(Inventor.Parameter keyParam, string attributeName, string attributeValue)
		{
			var attributeSets = Common.Utility.Inv.AttributeUtils.GetAttributeSets(keyParam);
			if (!Common.Utility.Inv.AttributeUtils.TryGetAttributeSet(attributeSets, FACTORY_PARAMETER, out var attributeSet))
			{
				attributeSet = attributeSets.Add(FACTORY_PARAMETER, false);
			}

			if (Common.Utility.Inv.AttributeUtils.TryGetAttribute(attributeSet, attributeName, out var attribute))
			{
				attribute.Value = attributeValue;
			}
			else
			{
				attribute = attributeSet.Add(attributeName, Inventor.ValueTypeEnum.kStringType, attributeValue);
			}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KeyParameterPaletteForm));
			this.m_keyParameterPropertyPaletteElementHost = new ElementHost();
			this.KeyParameterPropertyPalette = new KeyParameterControl();
			this.SuspendLayout();
			// 
			// m_keyParameterPropertyPaletteElementHost
			// 
			resources.ApplyResources(this.m_keyParameterPropertyPaletteElementHost, "keyParameterPropertyPaletteElementHost");
			this.m_keyParameterPropertyPaletteElementHost.Name = "keyParameterPropertyPaletteElementHost";
			this.m_keyParameterPropertyPaletteElementHost.Child = this.KeyParameterPropertyPalette;
			this.m_keyParameterPropertyPaletteElementHost.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Height = 330;
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DoubleBuffered = true;
			this.Controls.Add(this.m_keyParameterPropertyPaletteElementHost);
			this.Name = "KeyParameterPropertyPaletteForm";
			this.BackColor = System.Drawing.SystemColors.Window;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}

		#endregion
	}
}
