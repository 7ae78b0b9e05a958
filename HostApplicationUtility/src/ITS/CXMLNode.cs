// 009's own missing code: the XML node the job-data classes write to and read from (over System.Xml).
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace ITS
{
    internal class CXMLNode
    {
        private readonly XmlElement m_element;

        /// <summary>A new root node in a document of its own.</summary>
        public CXMLNode(string name)
        {
            XmlDocument document = new XmlDocument();
            m_element = document.CreateElement(name);
            document.AppendChild(m_element);
        }

        private CXMLNode(XmlElement element)
        {
            m_element = element;
        }

        public string Name => m_element.Name;

        public string Text
        {
            get { return m_element.HasChildNodes && m_element.ChildNodes.OfType<XmlElement>().Any() ? null : m_element.InnerText; }
            set { m_element.InnerText = value ?? string.Empty; }
        }

        /// <summary>True for a node that was given a value (even an empty one), false for a bare container.</summary>
        public bool HasValue => !m_element.IsEmpty && !m_element.ChildNodes.OfType<XmlElement>().Any();

        public IEnumerable<CXMLNode> Children => m_element.ChildNodes.OfType<XmlElement>().Select(e => new CXMLNode(e));

        public string OuterXml => m_element.OwnerDocument.OuterXml;

        public CXMLNode CreateChildNode(string name)
        {
            XmlElement child = m_element.OwnerDocument.CreateElement(name);
            m_element.AppendChild(child);
            return new CXMLNode(child);
        }

        /// <summary>The first child node with the name, or null.</summary>
        public CXMLNode XMLNode(string name)
        {
            XmlElement child = m_element.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.Name == name);
            return child == null ? null : new CXMLNode(child);
        }
    }
}
