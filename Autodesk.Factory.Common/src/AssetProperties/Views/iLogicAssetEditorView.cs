/*
 * WPF user control for the iLogic asset editor; it passes the given assets to its view model,
 * taken from DataContext.
 */
using Autodesk.Factory.Common.AssetProperties.ViewModels;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Autodesk.Factory.Common.AssetProperties.Views
{
    public partial class iLogicAssetEditorView : UserControl
    {
        public iLogicAssetEditorView(IList<FactoryAssetInstanceModel> assets)
        {
            InitializeComponent();
            // Must follow InitializeComponent, because ViewModel casts DataContext, which must
            // already hold an iLogicAssetEditorViewModel.
            ViewModel.SelectedAssets = assets;
        }

        public iLogicAssetEditorViewModel ViewModel => (iLogicAssetEditorViewModel)DataContext;
    }
}
