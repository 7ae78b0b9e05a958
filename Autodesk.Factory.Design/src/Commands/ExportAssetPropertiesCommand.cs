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
    /// Command for exporting properties
    /// </summary>
    internal class ExportAssetPropertiesCommand
    {
        /// <summary>
        /// Inventor document to get the current layout model.
        /// </summary>
        private Inventor.Document m_Document;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportAssetPropertiesCommand"/> class.
        /// </summary>
        /// <param name="document">The Inventor document.</param>
        public ExportAssetPropertiesCommand(Inventor.Document document)
        {
            this.m_Document = document;
        }

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        public string FileName
        { get; set; }

        /// <summary>
        /// Execute Export.
        /// </summary>
        public void ExecuteRequest()
        {
            // Excel is started only to learn its default file extension, and is released when the
            // helper is disposed.
            using (ExcelHelper excelHelper = new ExcelHelper())
            {
                var app = excelHelper.ExcelApplication;
                string ext = excelHelper.GetDefaultExcelFileExtension();
                string oldExt = Path.GetExtension(this.FileName);
                if (string.Compare(ext, oldExt, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    // Only the suffix of the file name is changed to the default extension;
                    // a name without an extension gets the default one appended.
                    this.FileName = Path.ChangeExtension(this.FileName, ext);
                }
            }

            //retrieve the factory model for the CAD layout.
            var fModel = Host.FactoryDataModelHandler.GetFactoryModelFromCADLayout(this.m_Document, DomainType.AssetDomain);
            // A null model ends the command silently, with no message to the user.
            if (fModel != null)
            {
                //FProp Export or import
                var factoryLayout = fModel.LayoutDomain as FactoryLayoutModel;
                // This cast assumes the layout domain is a FactoryLayoutModel; otherwise
                // factoryLayout is null and this line throws.
                if (!factoryLayout.AssetInstanceList.Any())
                {
                    var empty = FactoryCore.DialogService.ShowMessageBox(this, Resource.ExportProperties_EmptyInstances_Warning, Resource.ExportProperties_Title,
                                                                          MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.None);
                    return;
                }

                // The extension-corrected file name is used, so the written file may differ from
                // the name the user chose.
                ExportAssetPropertiesUtil.Export(factoryLayout, this.FileName, true);
            }
        }
    }
}
