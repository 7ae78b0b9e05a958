// The product's own spreadsheet helper (missing from the sources), written from its callers: one
// workbook, data moved in and out through the workbook's named XML maps.
using System;
using System.IO;
using Microsoft.Office.Interop.Excel;

namespace Autodesk.Factory.Core.Utilities
{
    public class ExcelHelper : IDisposable
    {
        private readonly string m_fileName;
        private Workbook m_workbook;

        public ExcelHelper()
        {
            ExcelApplication = new Application();
        }

        public ExcelHelper(string fileName) : this()
        {
            m_fileName = fileName;
        }

        /// <summary>True when the spreadsheet application can be started.</summary>
        public static bool ExcelInstalled
        {
            get
            {
                try
                {
                    new Application().Quit();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public Application ExcelApplication { get; private set; }

        /// <summary>".xlsx" from version 12 on, ".xls" before.</summary>
        public string GetDefaultExcelFileExtension()
        {
            double version;
            double.TryParse(ExcelApplication.Version, System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out version);
            return version >= 12 ? ".xlsx" : ".xls";
        }

        public void OpenWorkbook()
        {
            if (string.IsNullOrEmpty(m_fileName))
                throw new ArgumentNullException("fileName");
            if (!File.Exists(m_fileName))
                throw new ArgumentException("The workbook does not exist.", m_fileName);
            m_workbook = ExcelApplication.Workbooks.Open(m_fileName);
        }

        public void CloseWorkbook()
        {
            if (m_workbook != null)
                m_workbook.Close(true);
            m_workbook = null;
        }

        /// <summary>Imports an XML file into the workbook through the named map.</summary>
        public void ImportXmlWithXmlMap(string xmlFileName, string mapName)
        {
            if (m_workbook == null)
                throw new ArgumentNullException("workbook");
            m_workbook.XmlMaps[mapName].Import(xmlFileName, true);
        }

        /// <summary>Writes the data of the named map to an XML file.</summary>
        public void SaveasXml(string xmlFileName, string mapName)
        {
            if (m_workbook == null)
                throw new ArgumentNullException("workbook");
            m_workbook.XmlMaps[mapName].Export(xmlFileName, true);
        }

        public void Dispose()
        {
            m_workbook = null;
            if (ExcelApplication != null)
                ExcelApplication.Quit();
            ExcelApplication = null;
        }
    }
}
