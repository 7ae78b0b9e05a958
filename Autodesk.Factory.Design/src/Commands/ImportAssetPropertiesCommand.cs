using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.ExportProperties;
using Autodesk.Factory.Core.Utilities;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Core.Properties;
using Autodesk.Factory.FactoryHost;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Factory.Design.Commands
{
    /// <summary>
    /// Import asset properties command
    /// </summary>
    internal class ImportAssetPropertiesCommand
    {
        private Inventor.Document m_Document;
        public ImportAssetPropertiesCommand(Inventor.Document document)
        {
            this.m_Document = document;
        }
        public string FileName
        { get; set; }

        public void ExecuteRequest()
        {
            string name = Path.GetFileName(this.FileName);
            string message = string.Format(Resource.ImportProperties_Info_Message, name);
            // The user confirms before anything is read; answering No leaves the layout untouched.
            var result = FactoryCore.DialogService.ShowMessageBox(this, message, Resource.ImportProperties_Title, MessageBoxButton.YesNo,
                                                                MessageBoxImage.None, MessageBoxResult.None);
            if (result == MessageBoxResult.Yes)
            {
                using (ExcelHelper excelHelper = new ExcelHelper())
                {
                    var app = excelHelper.ExcelApplication;
                    string ext = excelHelper.GetDefaultExcelFileExtension();
                    string oldExt = Path.GetExtension(this.FileName);
                    if (oldExt.Length == 0)
                    {
                        // Only a name without an extension gets the default one appended; a chosen
                        // spreadsheet of either extension is read as it is.
                        this.FileName = Path.ChangeExtension(this.FileName, ext);
                    }
                }
                //retrieve the factory model for the CAD layout.
                var fModel = Host.FactoryDataModelHandler.GetFactoryModelFromCADLayout(this.m_Document, DomainType.AssetDomain);
                if (fModel != null)
                {
                    //FProp Export or import
                    var factoryLayout = fModel.LayoutDomain as FactoryLayoutModel;
                    // The cast is not checked, so a layout domain of another type fails here.
                    if (!factoryLayout.AssetInstanceList.Any())
                    {
                        // The warning text is shared with export, while the title is the import
                        // one.
                        var empty = FactoryCore.DialogService.ShowMessageBox(this, Resource.ExportProperties_EmptyInstances_Warning, Resource.ImportProperties_Title,
                                                                              MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.None);
                        return;
                    }

                    // Properties are read from the chosen file, or from the name with the default
                    // extension when none was given.
                    ImportAssetPropertiesUtil.Import(factoryLayout, this.FileName);
                }
            }
        }
    }
}
