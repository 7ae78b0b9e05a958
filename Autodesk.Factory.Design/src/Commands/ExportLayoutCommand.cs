/*
 * Exports the active document's layout to an XML file or to a workbook, choosing the format by the
 * file extension. For XML, the layout model returned by the public API is serialized directly to
 * the target path. For a workbook, the layout is flattened into three row lists held in fields:
 * asset instances, key parameters and instance properties. Each child row carries its instance's
 * InstanceID. Each list is then serialized to a temporary XML file and imported into the workbook
 * through its own named XML map. A target workbook that does not exist yet is first copied from
 * the template that InstallTemplate places in the suite's app-data folder.
 */
using System;
using System.IO;
using System.Linq;

using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Misc;
using Autodesk.Factory.Core.Main;
using System.Collections.Generic;
using Autodesk.Factory.Core.Utilities;

using Autodesk.Factory.FDSAPI.Currency;
using Autodesk.Factory.Utils;
using Autodesk.Factory.PublicAPI;
using Autodesk.Factory.Core.PublicAPIImpl;
using System.Globalization;

namespace Autodesk.Factory.Design.Commands
{
    /// <summary>
    /// Export Layout Command
    /// </summary>
    internal class ExportLayoutCommand
    {
        /// <summary>
        /// Result of classifying the target's extension; Unknown stops the export before any file
        /// is touched.
        /// </summary>
        private enum FileType { Unknown, Xml, Excel }

        /// <summary>
        /// Document whose layout both export paths read.
        /// </summary>
        private Inventor.Document m_Document;
        /// <summary>
        /// Flattened asset-instance rows, appended to by the conversion methods and serialized by
        /// SaveAssetInstancesToXls.
        /// </summary>
        private ExcelLayoutModel m_LayoutWithAssetInstances;
        /// <summary>
        /// Key-parameter rows, one per parameter per instance, linked back to their instance only
        /// through InstanceID.
        /// </summary>
        private ExcelKeyParameterModel m_keyparameters;
        /// <summary>
        /// Instance-property rows, linked to their instance through InstanceID like the key
        /// parameters.
        /// </summary>
        private ExcelInstancePropertyModel m_instanceProperties;

        /// <summary>
        /// Initialize a new instance of ExportLayoutCommand class.
        /// </summary>
        /// <param name="document">current active document</param>
        public ExportLayoutCommand(Inventor.Document document)
        {
            // The lists are created here so the conversion methods can append without null checks.
            // Nothing clears them, so a second export with the same object writes the earlier rows
            // again.
            m_Document = document;
            m_LayoutWithAssetInstances = new ExcelLayoutModel();
            m_LayoutWithAssetInstances.AssetInstanceList = new List<ExcelAssetInstanceModel>();

            m_keyparameters =new ExcelKeyParameterModel();
            m_keyparameters.KeyParameterList=new List<ExcelAssetKeyParameter>();

            m_instanceProperties = new ExcelInstancePropertyModel();
            m_instanceProperties.InstancePropertyList = new List<ExcelProperty>();
        }

        /// <summary>
        /// Gets or sets excel file name with path
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Execute the command.
        /// </summary>
        public void ExecuteRequest()
        {
            // Only the extension decides the format, compared case-insensitively: "plant.XLSX"
            // gives Excel and "plant.csv" gives Unknown.
            FileType fileType = GetFileType(FileName);
            if (fileType == FileType.Unknown)
            {
                ErrorReporter.ReportError("Invalid File Type","Invalid File Type");
                return;
            }

            switch (fileType)
            {
                case FileType.Xml:
                    // No Excel check is needed on this branch; the XML path does not open a
                    // workbook.
                    SaveInterfaceModelToXML(m_Document, FileName);
                    break;
                case FileType.Excel:
                    // When Excel is missing, the failure is reported with the file name.
                    if (!ExcelHelper.ExcelInstalled)
                    {
                        string message = string.Format(
                        CultureInfo.CurrentCulture,
                        "Export Layout Failed: {0}",
                        Path.GetFileName(FileName));
                        ErrorReporter.ReportError("Export Layout Failed", message);
                        return;
                    }
                    // Writes the template copy and then runs the three map imports in
                    // SaveInterfaceModelToXLS.
                    SaveInterfaceModelToXLS(m_Document, FileName);
                    break;
            }
        }

        /// <summary>
        /// Puts the workbook template that ships with the add-in where a new workbook is copied
        /// from, unless a template is there already.
        /// </summary>
        internal static void InstallTemplate()
        {
            // Same fixed path that SaveInterfaceModelToXLS copies from when the target workbook is
            // new.
            string templateFileName = Path.Combine(FactoryCoreSettings.FactorySuiteAppDataPath, "FactoryDataModelTemplate.xlsx");
            // An existing template is left as it is, so a copy already in the folder is never
            // overwritten.
            if (File.Exists(templateFileName))
                return;
            // CreateDirectory does nothing when the folder exists and also creates any missing
            // parent folders.
            Directory.CreateDirectory(FactoryCoreSettings.FactorySuiteAppDataPath);
            // The embedded workbook resource is streamed byte for byte into the new file, and the
            // using blocks dispose both streams.
            using (Stream template = typeof(ExportLayoutCommand).Assembly.GetManifestResourceStream("Autodesk.Factory.Design.FactoryDataModelTemplate.xlsx"))
            using (Stream file = File.Create(templateFileName))
                template.CopyTo(file);
        }

        /// <summary>
        /// Gets file type of the give file name.
        /// </summary>
        /// <param name="fileName">Given file name.</param>
        /// <returns>One of the file types.</returns>
        private static FileType GetFileType(string fileName)
        {
            // GetExtension keeps the leading dot. A name with no extension gives an empty string,
            // which falls to Unknown. A null name gives null, and ToUpperInvariant then throws.
            string fileExtensionName = Path.GetExtension(fileName);
            switch (fileExtensionName.ToUpperInvariant())
            {
                case ".XML":
                    return FileType.Xml;
                case ".XLS":
                case ".XLSX":
                    return FileType.Excel;
                default:
                    return FileType.Unknown;
            }
        }

        #region Export layout to xml

        /// <summary>
        /// Save current Document's Factory Design Model from the CAD to xml
        /// </summary>
        /// <param name="factoryDoc">Current Inventor Factory Design Doc</param>
        /// <param name="exportFileName">Saved File Name</param>
        private void SaveInterfaceModelToXML(Inventor.Document factoryDoc, string exportFileName)
        {
            // An existing file at the target path is deleted first, before the API check below.
            if (File.Exists(exportFileName))
            {
                File.Delete(exportFileName);
            }

            // The export goes ahead only when the API singleton implements IFactoryFDSAPI;
            // otherwise it returns without reporting anything.
            IFactoryFDSAPI fdsapi = API.Instance as IFactoryFDSAPI;
            if (fdsapi == null)
            {
                return;
            }
            // The "as" cast yields null if the API returns an IFDSLayout that is not an FDSLayout.
            FDSLayout fdsLayout = fdsapi.GetLayoutModel(factoryDoc) as FDSLayout;
            SerializableUtil.Save(fdsLayout, exportFileName,SerializableUtil.XmlSettings.IgnoreWhitespace);
            
        }
        #endregion

        #region Export layout to xls
        /// <summary>
        /// Builds the row lists from the API layout, makes sure the target workbook exists, then
        /// imports instances, key parameters and properties in that order. Each import opens and
        /// closes the workbook on its own.
        /// </summary>
        private void SaveInterfaceModelToXLS(Inventor.Document factoryDoc, string exportFileName)
        {
            IFactoryFDSAPI fdsapi = API.Instance as IFactoryFDSAPI;
            if (fdsapi == null)
            {
                return;
            }
            IFDSLayout layout = fdsapi.GetLayoutModel(factoryDoc);

           // Must run before the imports, because each Save...ToXls method serializes its field
           // list as it stands when called.
           ConvertInterfaceModelToExcelModel(layout);
           // Only a new target gets the template. An existing workbook is reused and the imports
           // write into its maps. File.Copy throws if the template is absent, for example when
           // InstallTemplate has not run.
           if (!File.Exists(exportFileName))
           {
               string excelTemplateFileName = "FactoryDataModelTemplate.xlsx";
               File.Copy(
                Path.Combine(
                    FactoryCoreSettings.FactorySuiteAppDataPath,
                    excelTemplateFileName),
                    exportFileName);
           }
            // A reported failure in one import only ends that method, so the two following imports
            // still run.
            SaveAssetInstancesToXls(factoryDoc, exportFileName);
            SaveKeyParametersToXls(factoryDoc, exportFileName);
            SaveInstancePropertiesToXls(factoryDoc,exportFileName);
        }
        
        /// <summary>
        /// Turns each API asset instance into one instance row, plus one row per key parameter and
        /// one per instance property. The child rows copy the parent's InstanceID, which is how the
        /// import regroups them. For example, an instance with 2 parameters and 3 properties adds
        /// 1, 2 and 3 rows to the three lists.
        /// </summary>
        private void ConvertInterfaceModelToExcelModel(IFDSLayout tmcLayout)
        {
            foreach (IFDSAssetInstance assetInstance in tmcLayout.AssetInstanceList)
            {
                FactoryLayerModel factoryLayerModel=new FactoryLayerModel ()
                {LayerName = assetInstance.LayerName};
                factoryLayerModel.NativeObject=assetInstance.LayerName;
                
                ExcelAssetInstanceModel instModel = new ExcelAssetInstanceModel()
                {
                    InstanceID = assetInstance.InstanceID,
                    Visible=assetInstance.Visible,
                    AssetID = assetInstance.AssetID,
                    AssetVersion = assetInstance.AssetVersion,
                    LayerName = assetInstance.LayerName,
                    Position = assetInstance.Position,
                };
                m_LayoutWithAssetInstances.AssetInstanceList.Add(instModel);

                foreach (IFDSAssetParameter parameter in assetInstance.ParameterList)
                {
                    ExcelAssetKeyParameter kp = new ExcelAssetKeyParameter()
                    {
                        InstanceID = assetInstance.InstanceID,
                        Name = parameter.Name,
                        Value = parameter.Value
                    };
                    m_keyparameters.KeyParameterList.Add(kp);
                }

                foreach (IFDSInstanceProperty ip in assetInstance.InstancePropertyList)
                {
                    ExcelProperty instPro = new ExcelProperty()
                    {
                      InstanceID = assetInstance.InstanceID,
                      Name = ip.Name,
                      DataType = ip.DataType,
                      Value = ip.Value,
                      Category = ip.Category,
                      EditableByUser = ip.EditableByUser
                    };
                    m_instanceProperties.InstancePropertyList.Add(instPro);
                }
                
            }
        }

        /// <summary>
        /// Reads the layout through the data-model handler instead of the public API, then writes
        /// the three lists to the FileName property rather than to a passed path.
        /// </summary>
        private void SaveModelToXls(Inventor.Document factoryDoc)
        {
            FactoryModel factoryModel = FactoryHost.Host.FactoryDataModelHandler.GetFactoryModelFromCADLayout(factoryDoc, DomainType.Layout);
            FactoryLayoutModel layoutModel =factoryModel.LayoutDomain as FactoryLayoutModel;
            SplitFactoryModelToExcelModel(layoutModel);
            SaveAssetInstancesToXls(factoryDoc,FileName);
            SaveKeyParametersToXls(factoryDoc, FileName);
            SaveInstancePropertiesToXls(factoryDoc,FileName);
        }

        /// <summary>
        /// Builds rows from the internal data model. InstanceID comes from EntityId, and asset ID
        /// and version come from the Recipe. Visible and LayerName are not set.
        /// </summary>
        private void SplitFactoryModelToExcelModel(FactoryLayoutModel layoutModel)
        {
            foreach (FactoryAssetInstanceModel instance in layoutModel.AssetInstanceList)
            {
               ExcelAssetInstanceModel instModel=new ExcelAssetInstanceModel()
                    {
                        InstanceID = instance.EntityId,
                        AssetID = instance.Recipe.AssetID,
                        AssetVersion = instance.Recipe.Version,
                        Position = instance.Position
                    };
               m_LayoutWithAssetInstances.AssetInstanceList.Add(instModel);

               foreach (AssetKeyParameter parameter in instance.KeyParameterList)
               {
                   ExcelAssetKeyParameter kp=new ExcelAssetKeyParameter()
                        {
                            InstanceID = instance.EntityId,
                            Name = parameter.Name,
                            Value = parameter.Value
                        };
               m_keyparameters.KeyParameterList.Add(kp);
               }

               // Only the group whose InvariantName is "Custom" is exported. FirstOrDefault gives
               // null when there is none, and such an instance adds no property rows.
               PropertyGroup customPropertyGroup = instance.InstanceProperties.InstancePropertyGroups.FirstOrDefault(
                   g => g.InvariantName=="Custom");
               if (customPropertyGroup != null)
               {
                   foreach (Property ip in customPropertyGroup.Properties)
                   {
                       // The property's invariant name, not a display name, becomes the row's
                       // Name; EditableByUser is not copied on this path.
                       ExcelProperty instPro = new ExcelProperty()
                       {
                           InstanceID = instance.EntityId,
                           Name = ip.InvariantName,
                           DataType = ip.DataType,
                           Category = ip.Category,
                           Value = ip.Value
                       };
                       m_instanceProperties.InstancePropertyList.Add(instPro);
                   }
               }

            }
        }

        /// <summary>
        /// Serializes the instance rows to a temporary XML file, then has the workbook import that
        /// file through the map named ExcelLayoutModel_Map.
        /// </summary>
        private void SaveAssetInstancesToXls(Inventor.Document factoryDoc,string exportFileName)
        {
            string tmpXmlName = FileUtil.GetTemporaryFilePath("xml");
            SerializableUtil.Save(m_LayoutWithAssetInstances, tmpXmlName, SerializableUtil.XmlSettings.IgnoreWhitespace);

            using (ExcelHelper excelHelper = new ExcelHelper(exportFileName))
            {
                try
                {
                    // Open, import and close form one unit; the using block disposes the helper
                    // even when one of these throws.
                    excelHelper.OpenWorkbook();
                    excelHelper.ImportXmlWithXmlMap(tmpXmlName, "ExcelLayoutModel_Map");
                    excelHelper.CloseWorkbook();
                }
                catch (Exception ex)
                {
                    
                    // ArgumentNullException derives from ArgumentException, so the first test
                    // alone already covers both. Only these become a user-visible report; any
                    // other exception is rethrown by the bare throw with its original stack.
                    if (ex is ArgumentException || ex is ArgumentNullException)
                    {
                        string message = string.Format(
                        CultureInfo.CurrentCulture,
                        "Import Layout: {0}",
                        Path.GetFileName(FileName));

                        ErrorReporter.ReportError("Export Layout Failed", message);
                        return;
                    }
                    else
                    {
                        throw;
                    }

                }
            }
        }

        /// <summary>
        /// Same sequence as SaveAssetInstancesToXls, for the key-parameter rows and the
        /// ExcelKeyParameterModel_Map map.
        /// </summary>
        private void SaveKeyParametersToXls(Inventor.Document factoryDoc, string exportFileName)
        {
            string tmpXmlName = FileUtil.GetTemporaryFilePath("xml");
            SerializableUtil.Save(m_keyparameters, tmpXmlName, SerializableUtil.XmlSettings.IgnoreWhitespace);

            using (ExcelHelper excelHelper = new ExcelHelper(exportFileName))
            {
                try
                {
                    excelHelper.OpenWorkbook();
                    excelHelper.ImportXmlWithXmlMap(tmpXmlName, "ExcelKeyParameterModel_Map");
                    excelHelper.CloseWorkbook();
                }
                catch (Exception ex)
                {
                    // Reported under the shared "Export Layout Failed" title, with a message
                    // naming this step.
                    if (ex is ArgumentException || ex is ArgumentNullException)
                    {
                        string message = string.Format(
                        CultureInfo.CurrentCulture,
                        "Importing Key Parameters Failed: {0}",
                        Path.GetFileName(FileName));

                        ErrorReporter.ReportError("Export Layout Failed", message);
                        return;
                    }
                    else
                    {
                        throw;
                    }

                }
            }
        }

        /// <summary>
        /// Same sequence again for the instance-property rows and the
        /// ExcelInstancePropertyModel_Map map; this is the last of the three imports.
        /// </summary>
        private void SaveInstancePropertiesToXls(Inventor.Document factoryDoc, string exportFileName)
        {

            string tmpXmlName = FileUtil.GetTemporaryFilePath("xml");
            SerializableUtil.Save(m_instanceProperties, tmpXmlName, SerializableUtil.XmlSettings.IgnoreWhitespace);

            using (ExcelHelper excelHelper = new ExcelHelper(exportFileName))
            {
                try
                {
                    excelHelper.OpenWorkbook();
                    excelHelper.ImportXmlWithXmlMap(tmpXmlName, "ExcelInstancePropertyModel_Map");
                    excelHelper.CloseWorkbook();
                }
                catch (Exception ex)
                {
                    // As in the other two imports, only argument exceptions are reported, and
                    // everything else propagates to ExecuteRequest's caller.
                    if (ex is ArgumentException || ex is ArgumentNullException)
                    {
                        string message = string.Format(
                        CultureInfo.CurrentCulture,
                        "Exporting Instance Properties Failed: {0}",
                        Path.GetFileName(FileName));

                        ErrorReporter.ReportError("Export Layout Failed", message);
                        return;
                    }
                    else
                    {
                        throw;
                    }

                }
            }
        }

        #endregion
    }
}
