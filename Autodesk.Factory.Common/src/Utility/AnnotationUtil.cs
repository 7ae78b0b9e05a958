/*
 * Shows the asset property dialog for a given view model inside the main window and reports
 * whether the user confirmed it.
 */
using System.Windows;

using Autodesk.Factory.Core.Data;
using Autodesk.Factory.Core.Wpf.Controls;
using Autodesk.Factory.Core.Wpf.Dialogs;
using Autodesk.Factory.Utils;

namespace Autodesk.Factory.Common.Utility
{
	/// <summary>
	///  This class contains utilties for annotation project 
	/// </summary>
	public static class AnnotationUtil
	{
		public static bool ShowAssetTagDialog(AssetPropertyDialogViewModel editAssetTagViewModel)
		{
			AssetPropertyDialog editAssetPropertyDialog = new AssetPropertyDialog
			{
				ViewModel = editAssetTagViewModel
			};
			bool? result = editAssetPropertyDialog.ShowDialogWithinMainWindow();
			// A null result from the dialog counts as not confirmed.
			return result.HasValue && result.Value;
		}
	}
}
