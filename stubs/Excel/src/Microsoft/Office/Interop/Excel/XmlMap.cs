// Stand-in for one XML map of a workbook: Import puts an XML file's data into the map's cells (kept
// as the data itself), Export writes the mapped data back out as an XML file.
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlXmlImportResult { xlXmlImportSuccess = 0, xlXmlImportElementsTruncated = 1, xlXmlImportValidationFailed = 2 }

    public enum XlXmlExportResult { xlXmlExportSuccess = 0, xlXmlExportValidationFailed = 1 }

    public class XmlMap
    {
        private readonly XElement m_element;

        internal XmlMap(XElement element)
        {
            m_element = element;
        }

        public string Name => (string)m_element.Attribute("Name");

        public XlXmlImportResult Import(string url, bool overwrite)
        {
            XElement data = XDocument.Load(url).Root;
            if (overwrite)
                m_element.Elements().Remove();
            XElement existing = m_element.Elements().FirstOrDefault();
            if (existing == null)
                m_element.Add(data);
            else
                existing.Add(data.Elements());
            return XlXmlImportResult.xlXmlImportSuccess;
        }

        public XlXmlExportResult Export(string url, bool overwrite)
        {
            XElement data = m_element.Elements().FirstOrDefault();
            if (data == null)
                throw new System.Runtime.InteropServices.COMException("The XML map that you have selected does not contain any data. To save or export, at least one mapped element must contain data.");
            new XDocument(data).Save(url);
            return XlXmlExportResult.xlXmlExportSuccess;
        }
    }
}
