// The product's own variant parameters (missing from the sources): parameter name to
// VariantParameterInfo, written to XML as <Item Key=".." Value=".."/> elements like
// SerializableStringDictionary.
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    public class VariantParameterDictionary : Dictionary<string, VariantParameterInfo>, IXmlSerializable
    {
        public XmlSchema GetSchema() => null;

        public void ReadXml(XmlReader reader)
        {
            bool empty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (empty)
                return;
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                this[reader.GetAttribute("Key")] = reader.GetAttribute("Value");
                reader.Skip();
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            foreach (KeyValuePair<string, VariantParameterInfo> item in this)
            {
                writer.WriteStartElement("Item");
                writer.WriteAttributeString("Key", item.Key);
                writer.WriteAttributeString("Value", item.Value?.Value);
                writer.WriteEndElement();
            }
        }
    }
}
