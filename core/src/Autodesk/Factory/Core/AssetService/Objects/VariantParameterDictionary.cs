// The product's own variant parameters (missing from the sources): parameter name to
// VariantParameterInfo, written to XML through SerializableStringDictionary (<Item Key=".." Value=".."/>
// elements, the values' text).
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
            var items = new SerializableStringDictionary();
            items.ReadXml(reader);
            foreach (KeyValuePair<string, string> item in items)
                this[item.Key] = item.Value;
        }

        public void WriteXml(XmlWriter writer)
        {
            var items = new SerializableStringDictionary();
            foreach (KeyValuePair<string, VariantParameterInfo> item in this)
                items[item.Key] = item.Value?.Value;
            items.WriteXml(writer);
        }
    }
}
