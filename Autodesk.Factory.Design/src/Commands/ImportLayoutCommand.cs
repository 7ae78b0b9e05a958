/*
 * Imports a layout from an XML file or a workbook into the active document, choosing the format by
 * file extension. An XML file is deserialized straight into an FDSLayout and handed to the API's
 * UpdateLayout. For a workbook, each of three XML maps is exported to a temporary XML file and
 * deserialized into a field: asset instances first, then key parameters and instance properties.
 * CreateInterfaceLayoutModelFromExcelFactoryModel then regroups the parameter and property rows
 * under the instance with the same InstanceID, and the result goes to UpdateLayout. A failed
 * instance load ends the import, while failed parameter or property loads leave their field as it
 * was and the import continues.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Core.Misc;
using Autodesk.Factory.Core.PublicAPIImpl;
using Autodesk.Factory.Core.Utilities;
using Autodesk.Factory.FDSAPI.Currency;
using Autodesk.Factory.FactoryHost;
using Autodesk.Factory.PublicAPI;
using Autodesk.Factory.Utils;

namespace Autodesk.Factory.Design.Commands
{
    /// <summary>
    /// Import Layout Command
    /// </summary>
    internal class ImportLayoutCommand
    {
        /// <summary>
        /// Unknown makes ExecuteRequest report an error and stop before any file is read.
        /// </summary>
        private enum ImportFileType { Unknown, Xml, Excel }

        /// <summary>
        /// Document that receives the imported layout through UpdateLayout.
        /// </summary>
        private Inventor.Document m_Document;
        
        /// <summary>
        /// Layout With asset Instances
        /// </summary>
        private ExcelLayoutModel m_LayoutWithAssetInstances;
        /// <summary>
        /// Null until LoadKeyParametersFromXls deserializes something. It stays null when the
        /// workbook's parameter map is empty, and each instance then gets an empty parameter array.
        /// </summary>
        private ExcelKeyParameterModel m_keyparameters;
        /// <summary>
        /// Null until LoadInstancePropertiesFromXls succeeds; null gives every instance an empty
        /// property array.
        /// </summary>
        private ExcelInstancePropertyModel m_instanceProperties;

        private FactoryLayoutModel m_importedFactoryLayoutModel =
            new FactoryLayoutModel();

        /// <summary>
        /// Initialize a new instance of ImportLayoutCommand class.
        /// </summary>
        /// <param name="document">current active document</param>
        public ImportLayoutCommand(Inventor.Document document)
        {
            m_Document = document;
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
            // Same extension rule as the export: case-insensitive, with a null FileName throwing
            // inside GetFileType.
            ImportFileType fileType = GetFileType(FileName);
            if (fileType == ImportFileType.Unknown)
            {
                ErrorReporter.ReportError("Invalid File Type","Invalid File Type");
                return;
            }

            switch (fileType)
            {
                case ImportFileType.Xml:
                    LoadModelFromXML(FileName);
                    break;
                case ImportFileType.Excel:
                    // A missing Excel is reported with the same "Invalid File Type" title and text
                    // as an unknown extension.
                    if (!ExcelHelper.ExcelInstalled)
                    {
                        ErrorReporter.ReportError("Invalid File Type", "Invalid File Type");
                        return;
                    }
                    LoadModelFromXls(FileName);
                    break;
            }
        }

        private static ImportFileType GetFileType(string fileName)
        {
            // An empty extension maps to Unknown; a null file name makes ToUpperInvariant throw.
            string fileExtensionName = Path.GetExtension(fileName);
            switch (fileExtensionName.ToUpperInvariant())
            {
                case ".XML":
                    return ImportFileType.Xml;
                case ".XLS":
                case ".XLSX":
                    return ImportFileType.Excel;
                default:
                    return ImportFileType.Unknown;
            }
        }

        private void LoadModelFromXML(string fileName)
        {
            // Load errors are not caught here and reach the caller. The source path is stored on
            // the layout as LayoutFilePath.
            FDSLayout layout = SerializableUtil.Load<FDSLayout>(fileName);
            layout.LayoutFilePath = fileName;

            IFactoryFDSAPI fdsapi = API.Instance as IFactoryFDSAPI;
            // When the API singleton is not an IFactoryFDSAPI, the loaded layout is dropped
            // without a report. Failures inside UpdateLayout are shown with the exception's
            // message instead of being thrown.
            if (fdsapi != null)
            {
                try
                {
                    fdsapi.UpdateLayout(layout, m_Document);
                }
                catch (Exception ex)
                {
                    ErrorReporter.ReportError("Import Layout command", ex.Message);
                }
            }
        }

        /// <summary>
        /// Replaces the field with a newly deserialized model; rows from any earlier load are not
        /// kept.
        /// </summary>
        private void LoadAssetInstancesFromXml(string fileName)
        {
            m_LayoutWithAssetInstances = SerializableUtil.Load<ExcelLayoutModel>(fileName);
        }

        private void LoadKeyParametersFromXml(string fileName)
        {
            m_keyparameters = SerializableUtil.Load<ExcelKeyParameterModel>(fileName);
        }

        private void LoadInstancePropertiesFromXml(string fileName)
        {
            m_instanceProperties = SerializableUtil.Load<ExcelInstancePropertyModel>(fileName);
        }

        /// <summary>
        /// Rebuilds API objects from the flat rows. Each instance scans the whole parameter and
        /// property lists for rows with its InstanceID, so 100 instances and 500 parameter rows
        /// mean 50,000 comparisons. Rows whose InstanceID matches no instance are left out. Two
        /// instances sharing an ID would each get every row with that ID.
        /// </summary>
        private IFDSLayout CreateInterfaceLayoutModelFromExcelFactoryModel(string fileName)
        {
            FDSLayout _importedLayoutfactoryLayoutModel = new FDSLayout()
            {
                LayoutFilePath = fileName
            };

            List<IFDSAssetInstance> _assetInstanceList = new List<IFDSAssetInstance>();
            foreach (ExcelAssetInstanceModel newAssetInstanceModel in m_LayoutWithAssetInstances.AssetInstanceList)
            {
                FDSAssetInstance assetInst = new FDSAssetInstance()
                {
                    InstanceID = newAssetInstanceModel.InstanceID,
                    Visible = newAssetInstanceModel.Visible,
                    AssetID = newAssetInstanceModel.AssetID,
                    AssetVersion = newAssetInstanceModel.AssetVersion,
                    LayerName = newAssetInstanceModel.LayerName,
                    Position = newAssetInstanceModel.Position,
                };
                List<IFDSAssetParameter> _assetParametersList = new List<IFDSAssetParameter>();
                // A null field, from a map with no data or a reported failure, leaves this
                // instance with no parameters.
                if (m_keyparameters != null)
                {
                    foreach (ExcelAssetKeyParameter keyParameter in m_keyparameters.KeyParameterList.Where(k => k.InstanceID == assetInst.InstanceID))
                    {
                        FDSAssetParameter parameter = new FDSAssetParameter
                        {
                            Name = keyParameter.Name,
                            Value = keyParameter.Value
                        };
                        _assetParametersList.Add(parameter);
                    }
                }

                List<IFDSInstanceProperty> _instancePropertyList = new List<IFDSInstanceProperty>();
                if (m_instanceProperties != null)
                {
                    // Properties are matched on InstanceID in the same way as parameters;
                    // EditableByUser is carried over with the rest.
                    foreach (ExcelProperty property in m_instanceProperties.InstancePropertyList.Where(k => k.InstanceID == assetInst.InstanceID))
                    {
                        FDSAssetInstanceProperty instanceProperty = new FDSAssetInstanceProperty()
                        {
                            Name = property.Name,
                            Value = property.Value,
                            DataType=property.DataType,
                            Category=property.Category,
                            EditableByUser=property.EditableByUser
                            
                        };
                        _instancePropertyList.Add(instanceProperty);
                    }
                }

                // ToArray gives empty arrays, not null, when no rows matched.
                assetInst.ParameterList = _assetParametersList.ToArray();
                assetInst.InstancePropertyList = _instancePropertyList.ToArray();

                _assetInstanceList.Add(assetInst);
            }
            _importedLayoutfactoryLayoutModel.AssetInstanceList = _assetInstanceList.ToArray();
            return _importedLayoutfactoryLayoutModel;
        }

        /// <summary>
        /// Order matters: instances load first and act as a gate, and the builder needs them to
        /// exist before it can attach parameters and properties.
        /// </summary>
        private void LoadModelFromXls(string fileName)
        {

            // False covers an empty instance map and every reported failure; nothing is sent to
            // the document then.
            if (!LoadAssetInstancesFromXls(fileName))
            {
                return;
            }

            // These two loads return nothing, so their failures never stop the import; the builder
            // copes with their fields being null.
            LoadKeyParametersFromXls(fileName);

            LoadInstancePropertiesFromXls(fileName);


            IFDSLayout layout = CreateInterfaceLayoutModelFromExcelFactoryModel(fileName);

            //UpdateLayoutModel
            IFactoryFDSAPI fdsapi = API.Instance as IFactoryFDSAPI;
            // Without braces, the if governs the whole try/catch, so a missing API skips both the
            // update and its error report.
            if (fdsapi != null)
                try
                {
                    fdsapi.UpdateLayout(layout, m_Document);
                }
                catch (Exception ex)
                {
                    ErrorReporter.ReportError("Import Layout command", ex.Message);
                }
        }

        /// <summary>
        /// Returns true only when the instance map was exported and deserialized without a handled
        /// error.
        /// </summary>
        private bool LoadAssetInstancesFromXls(string fileName)
        {
            //create temp xml file
            string tmpXmlName = FileUtil.GetTemporaryFilePath("xml");
            using (ExcelHelper excelHelper = new ExcelHelper(fileName))
            {
                try
                {
                    excelHelper.OpenWorkbook();
                    // Exports the data bound to the named map into the temporary file. The
                    // workbook is not explicitly closed; the using block disposes the helper.
                    excelHelper.SaveasXml(tmpXmlName, "ExcelLayoutModel_Map");
                }
                catch (Exception ex)
                {
                    // Argument exceptions are reported with the file name in the message.
                    if (ex is ArgumentException || ex is ArgumentNullException)
                    {
                        string message = string.Format(CultureInfo.CurrentCulture,
                            "Loading Instances Failed: {0}",Path.GetFileName(fileName));
                        ErrorReporter.ReportError("Loading Instances Failed", message);
                        return false;
                    }
                    else if (ex is System.Runtime.InteropServices.COMException)
                    {
                        if (ex.Message ==
                            "The XML map that you have selected does not contain any data. To save or export, at least one mapped element must contain data.")
                        {
                            return false;
                        }
                    }
                    else if (ex is System.InvalidOperationException)
                    {
                        // The report shows the inner exception's message, not the outer one's.
                        ErrorReporter.ReportError("Loading Instances Failed", ex.InnerException.Message);
                        return false;
                    }

                    else
                    {
                        throw;
                    }

                }
            }

            // Second stage: deserialize the temporary file into m_LayoutWithAssetInstances, with
            // the same exception sorting as the first stage.
            try
            {
                LoadAssetInstancesFromXml(tmpXmlName);
            }
            catch (Exception ex)
            {
                if (ex is ArgumentException || ex is ArgumentNullException)
                {
                        string message = string.Format(
                        CultureInfo.CurrentCulture,
                        "Loading Instances Failed: {0}",
                        Path.GetFileName(fileName));

                    ErrorReporter.ReportError("Loading Instances Failed", message);
                    return false;
                }
                else if(ex is System.Runtime.InteropServices.COMException)
                {
                    if (ex.Message == "The XML map that you have selected does not contain any data. To save or export, at least one mapped element must contain data.")
                    {
                        return false;
                    }
                }
                else if (ex is System.InvalidOperationException)
                {
                    ErrorReporter.ReportError("Loading Instances Failed", ex.InnerException.Message);
                    return false;
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                // The finally deletes the temporary file whether deserialization succeeds, returns
                // early or throws. It covers only this second stage.
                if (File.Exists(tmpXmlName))
                {
                    File.Delete(tmpXmlName);
                }
            }

            // Reached after deserialization, and also after a COMException whose message differs
            // from the empty-map text.
            return true;
        }

        /// <summary>
        /// Same two-stage pattern as LoadAssetInstancesFromXls, for the ExcelKeyParameterModel_Map
        /// map. Every handled failure just returns, leaving m_keyparameters unchanged.
        /// </summary>
        private void LoadKeyParametersFromXls(string fileName)
        {
            //create temp xml file
            string tmpXmlName = FileUtil.GetTemporaryFilePath("xml");
            using (ExcelHelper excelHelper = new ExcelHelper(fileName))
            {
                try
                {
                    excelHelper.OpenWorkbook();
                    excelHelper.SaveasXml(tmpXmlName, "ExcelKeyParameterModel_Map");
                }
                catch (Exception ex)
                {
                    if (ex is ArgumentException || ex is ArgumentNullException)
                    {
                        string message = string.Format(
                        CultureInfo.CurrentCulture,
                        "Loading key parameters Failed: {0}",
                        Path.GetFileName(fileName));

                        ErrorReporter.ReportError("Loading key parameters Failed", message);
                        return;
                    }
                    else if (ex is System.Runtime.InteropServices.COMException)
                    {
                        // An empty parameter map is a normal case, such as a layout with no key
                        // parameters, so it returns without a report.
                        if (ex.Message == "The XML map that you have selected does not contain any data. To save or export, at least one mapped element must contain data.")
                        {
                            return;
                        }
                    }
                    else if (ex is System.InvalidOperationException)
                    {
                        ErrorReporter.ReportError("Loading key parameters Failed", ex.InnerException.Message);
                        return;
                    }

                    else
                    {
                        throw;
                    }

                }
            }

            try
            {
                // Replaces m_keyparameters only if deserialization gets that far.
                LoadKeyParametersFromXml(tmpXmlName);
            }
            catch (Exception ex)
            {
                if (ex is ArgumentException || ex is ArgumentNullException)
                {
                    string message = string.Format(
                    CultureInfo.CurrentCulture,
                    "Loading key parameters Failed: {0}",
                    Path.GetFileName(fileName));

                    ErrorReporter.ReportError("Loading key parameters Failed", message);
                    return;
                }
                else if (ex is System.Runtime.InteropServices.COMException)
                {
                    if (ex.Message == "The XML map that you have selected does not contain any data. To save or export, at least one mapped element must contain data.")
                    {
                        return;
                    }
                }
                else if (ex is System.InvalidOperationException)
                {
                    ErrorReporter.ReportError("Loading key parameters Failed", ex.InnerException.Message);
                    return;
                }
                else
                {
                    throw;
                }

            }
            finally
            {
                // The temporary file is removed here for every outcome of the deserialization
                // stage.
                if (File.Exists(tmpXmlName))
                {
                    File.Delete(tmpXmlName);
                }
            }
        }

        /// <summary>
        /// Same pattern for the ExcelInstancePropertyModel_Map map, with a different set of
        /// handlers. The first stage has no InvalidOperationException branch, so such an exception
        /// is rethrown.
        /// </summary>
        private void LoadInstancePropertiesFromXls(string fileName)
        {

            //create temp xml file
            string tmpXmlName = FileUtil.GetTemporaryFilePath("xml");
            using (ExcelHelper excelHelper = new ExcelHelper(fileName))
            {
                try
                {
                    excelHelper.OpenWorkbook();
                    excelHelper.SaveasXml(tmpXmlName, "ExcelInstancePropertyModel_Map");
                }
                catch (Exception ex)
                {
                    if (ex is ArgumentException || ex is ArgumentNullException)
                    {
                        string message = string.Format(
                        CultureInfo.CurrentCulture,
                        "Loading instance properties Failed: {0}",
                        Path.GetFileName(fileName));

                        ErrorReporter.ReportError("Loading instance properties Failed", message);
                        return;
                    }
                    else if (ex is System.Runtime.InteropServices.COMException)
                    {
                        // The empty-map text returns quietly; a COMException with other text
                        // continues to the deserialization stage, as in the other loaders.
                        if (ex.Message == "The XML map that you have selected does not contain any data. To save or export, at least one mapped element must contain data.")
                        {
                            return;
                        }
                    }
                    else
                    {
                        throw;
                    }

                }
            }

            try
            {
                LoadInstancePropertiesFromXml(tmpXmlName);
            }
            catch (Exception ex)
            {
                // This stage has no COMException branch, so any COMException here reaches the
                // final else and is rethrown after the finally runs.
                if (ex is ArgumentException || ex is ArgumentNullException)
                {
                    string message = string.Format(
                    CultureInfo.CurrentCulture,
                    "Loading instance properties Failed: {0}",
                    Path.GetFileName(fileName));

                    ErrorReporter.ReportError("Loading instance properties Failed", message);
                    return;
                }
                else if (ex is System.InvalidOperationException)
                {
                    // As in the other loaders, the report uses the inner exception's message.
                    ErrorReporter.ReportError("Loading instance properties Failed", ex.InnerException.Message);
                    return;
                }
                else
                {
                    throw;
                }

            }
            finally
            {
                if (File.Exists(tmpXmlName))
                {
                    File.Delete(tmpXmlName);
                }
            }
        }
    }
}
