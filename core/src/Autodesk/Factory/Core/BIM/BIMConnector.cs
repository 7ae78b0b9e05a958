using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Autodesk.Factory.Core.BIM
{
    /// <summary>
    /// A BIM connector placed in a drawing: its name and its properties. Its XML form is kept in the
    /// connector block's xdata; its text form is the (multi-line) text of the block's attribute.
    /// </summary>
    public class BIMConnector
    {
        public string Name { get; set; }

        public IDictionary<string, string> Properties { get; } = new Dictionary<string, string>();

        public string ToXMLString()
        {
            StringBuilder sb = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("BIMConnector");
                writer.WriteAttributeString("Name", Name ?? string.Empty);
                foreach (KeyValuePair<string, string> property in Properties)
                {
                    writer.WriteStartElement("Property");
                    writer.WriteAttributeString("Name", property.Key);
                    writer.WriteAttributeString("Value", property.Value ?? string.Empty);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            return sb.ToString();
        }

        public string ToTextString()
        {
            StringBuilder sb = new StringBuilder(Name ?? string.Empty);
            foreach (KeyValuePair<string, string> property in Properties)
                sb.Append("\\P").Append(property.Key).Append(": ").Append(property.Value);
            return sb.ToString();
        }
    }
}
