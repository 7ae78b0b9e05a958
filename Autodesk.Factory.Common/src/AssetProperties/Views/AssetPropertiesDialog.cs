/*
 * Modal WinForms dialog hosting the WPF asset properties view. The data constructor builds the
 * view model, binds it to the hosted view and enables OK only while the layer settings are valid.
 * OK applies the view model's changes to the data model, and the caller reads the result through
 * DataModel.
 */
using Autodesk.Factory.Common.AssetProperties.ViewModels;
using Autodesk.Factory.Common.UI;
using Autodesk.Factory.Common.Utility;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Inventor;
using Autodesk.Factory.Core.AssetService.Objects;

namespace Autodesk.Factory.Common.AssetProperties.Views
{
    [PersistWindowState(LocationOnly = true)]
    public sealed partial class AssetPropertiesDialog : CommonModalDialog
    {
        private readonly AssetPropertiesViewModel m_AssetPropertiesViewModel;

        public AssetPropertiesDialog()
        {
            InitializeComponent();
            // With no accept button, pressing Enter does not trigger OK.
            this.AcceptButton = null;
        }

        public AssetPropertiesDialog(Document document, AssetPropertiesDataModel dataModel, ICollection<InventorParameter> parametersDict)
            : this()
        {
            // The : this() chain runs InitializeComponent first, so assetPropertiesView1 exists
            // before its DataContext is set.
            m_AssetPropertiesViewModel = new AssetPropertiesViewModel(document, dataModel, parametersDict);
            assetPropertiesView1.DataContext = m_AssetPropertiesViewModel;
            m_AssetPropertiesViewModel.LayerViewModel.PropertyChanged += PropertiesViewModel_PropertyChanged;
        }
        private void PropertiesViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender == m_AssetPropertiesViewModel.LayerViewModel)
            {
                // Only changes to the layer name or automatic-layering setting recheck validity.
                if (e.PropertyName == "LayerName" || e.PropertyName == "DefineAutomaticLayering")
                    this.OkButton.Enabled = (m_AssetPropertiesViewModel.LayerViewModel.IsDataValid);
            }
        }

        /// <summary>
        /// A failure while applying changes keeps the dialog open and reports the error to the
        /// user.
        /// </summary>
        protected override void OnOkButton()
        {
            try
            {
                m_AssetPropertiesViewModel.ApplyChanges();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Resetting DialogResult to None cancels the close that the OK button started.
                DialogResult = DialogResult.None;
            }
        }

        public AssetPropertiesDataModel DataModel
        {
            get { return m_AssetPropertiesViewModel.DataModel; }
        }
    }
}
