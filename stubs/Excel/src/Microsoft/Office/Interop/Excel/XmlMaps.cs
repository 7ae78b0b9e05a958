// Stand-in for a workbook's XML maps: a map is found by name (a map not yet in the file is created
// when data is first imported through it).
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public class XmlMaps
    {
        private readonly Workbook m_book;

        internal XmlMaps(Workbook book)
        {
            m_book = book;
        }

        public XmlMap this[string name]
        {
            get
            {
                XElement element = m_book.Root.Elements("XmlMap").FirstOrDefault(e => (string)e.Attribute("Name") == name);
                if (element == null)
                {
                    element = new XElement("XmlMap", new XAttribute("Name", name));
                    m_book.Root.Add(element);
                }
                return new XmlMap(element);
            }
        }
    }
}
