// Stand-in for a spreadsheet workbook. Plain file form: an XML document with one <XmlMap Name="...">
// element per map, holding the mapped data as it was imported. An empty or missing file is a new
// workbook without data.
using System.IO;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbook
    {
        private string m_path;
        private readonly XDocument m_content;

        private Workbook(string path, XDocument content)
        {
            m_path = path;
            m_content = content;
            XmlMaps = new XmlMaps(this);
        }

        public string FullName => m_path;

        public XmlMaps XmlMaps { get; }

        internal XElement Root => m_content.Root;

        internal static Workbook Load(string path)
        {
            XDocument content = path != null && File.Exists(path) && new FileInfo(path).Length > 0
                ? XDocument.Load(path)
                : new XDocument(new XElement("Workbook"));
            return new Workbook(path, content);
        }

        public void Save()
        {
            m_content.Save(m_path);
        }

        public void SaveAs(string filename)
        {
            m_path = filename;
            Save();
        }

        public void Close(bool saveChanges = false)
        {
            if (saveChanges)
                Save();
        }
    }
}
