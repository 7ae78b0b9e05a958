/*
 * Gives the rest of the program one static entry point to the Inventor application objects held by
 * FactoryCore and to iLogic. It can run external iLogic rules, switch iLogic's delayed rule
 * running mode, and turn off event-triggered rules for a scope. The static constructor runs once,
 * before the first use of any member. It starts the exception logger and makes every WPF element
 * take the current culture's language as its default. iLogic's external API comes from
 * iLogicCentral.Instance and may be null, so each caller checks for null and then does nothing.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Factory.AutoCAD.Core.DwgResources;
using Autodesk.Factory.Common.AssetProperties.ViewModels;
using Autodesk.Factory.Common.Dwg;
using Autodesk.Factory.Common.MachineKit.iLogic;
using Autodesk.Factory.Core;
using Autodesk.Factory.Core.Data;
using Autodesk.Factory.Core.LogFile;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Core.Wpf.Controls;
using Autodesk.Factory.Utils;
using Autodesk.iLogic;
using Autodesk.iLogic.Core;
using Autodesk.iLogic.Automation;
using Autodesk.iLogic.Interfaces;

using System;
using System.Globalization;
using System.Runtime.Serialization.Json;
using System.Security.Principal;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media.Media3D;

namespace Autodesk.Factory.Common
{
	public static class Global
	{
		public static Inventor.Application InventorApplication
		{ get => FactoryCore.InventorApplication; }

		public static Inventor.InventorServerObject InventorServerObject
		{ get => FactoryCore.InventorServerObject; }

		public static IFactoryLayerRibbonCombo LayersComboInstance { get; set; }

		/// <summary>
		/// Initialize AcDbMgd manangeed runtime for factory usage only.
		/// </summary>
		public static void InitializeAcDbMgd()
		{
			Runtime.InitializeAcDbMgd();
		}

		public static void ExecuteiLogicRule(string ruleFilePath, Inventor.NameValueMap arg)
		{
			Inventor.Application invApp = InventorApplication; // Mark as used explicitly.
			iLogicRuleAutomation.ExecuteExternalRule(ruleFilePath, arg);
		}

		/// <summary>
		/// OverrideMetadata on FrameworkElement.LanguageProperty changes the default for every
		/// element, so bindings format numbers and dates by the user's culture instead of the WPF
		/// default of en-US.
		/// </summary>
		static Global()
		{
			GlobalExceptionLogger.Initialize();
			FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement),
				new FrameworkPropertyMetadata(
					XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));
		}

		/// <summary>
		/// Yields null when iLogicCentral has no instance yet, so every consumer below has to
		/// tolerate a missing iLogic.
		/// </summary>
		internal static IiLogicAutomation IiLogicAutomation
		{
			get
			{
				iLogicCentral iLogicInstance = iLogicCentral.Instance;
				if (iLogicInstance == null)
				{
					return null;
				}
				return iLogicInstance.ExternalApi;
			}
		}

		public static void EnterDelayedRuleRunningMode()
		{
			IiLogicAutomation iLogicAutomation = IiLogicAutomation;
			if (iLogicAutomation != null)
			{
				iLogicAutomation.EnterDelayedRuleRunningMode();
			}
		}

		public static void ExitDelayedRuleRunningMode()
		{
			IiLogicAutomation iLogicAutomation = IiLogicAutomation;
			if (iLogicAutomation != null)
			{
				iLogicAutomation.ExitDelayedRuleRunningMode(true);
			}
		}

		public static bool iLogicFormIsRunning
		{
			get
			{
				return iLogicAssetEditorViewModel.FormIsRunning;
			}
		}

		/// <summary>
		/// Backing field for the property below: the property creates it on first read and returns
		/// the same object afterwards.
		/// </summary>
		internal static iLogicRuleAutomation s_iLogicRuleAutomation;
		internal static iLogicRuleAutomation iLogicRuleAutomation
		{
			get
			{
				if (s_iLogicRuleAutomation == null)
				{
					s_iLogicRuleAutomation = new iLogicRuleAutomation();
				}

				return s_iLogicRuleAutomation;
			}
		}
	}

	/// <summary>
	/// Meant for a using block: the constructor records whether rules on events were enabled and
	/// turns them off, and Dispose turns them back on only if they were on before. With nested
	/// scopes, the outer one saves true and the inner one saves false, so only the outer Dispose
	/// re-enables them.
	/// </summary>
	public sealed class DiableiLogicOverride : IDisposable
	{
		/// <summary>
		/// Stays false when iLogic was unavailable at construction, so Dispose then does nothing.
		/// </summary>
		private bool m_wasEnabled;

		public DiableiLogicOverride()
		{
			IiLogicAutomation iLogicAutomation = Global.IiLogicAutomation;

			if (iLogicAutomation != null)
			{
				m_wasEnabled = iLogicAutomation.RulesOnEventsEnabled;
				iLogicAutomation.RulesOnEventsEnabled = false;
			}
		}

		public void Dispose()
		{
			if (m_wasEnabled)
			{
				IiLogicAutomation iLogicAutomation = Global.IiLogicAutomation;

				if (iLogicAutomation != null)
				{
					iLogicAutomation.RulesOnEventsEnabled = true;
				}
			}
		}
	}
}
