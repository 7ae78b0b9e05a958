/*
 * Lets XmlSerializer read and write a string dictionary: each entry is an Item element with Key
 * and Value attributes inside the wrapper element that the serializer itself opens and closes.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    /// <summary>Name-to-text data of an asset (definition property defaults, variant parameter values)
    /// that XML serialization can write, as &lt;Item Key=".." Value=".."/&gt; elements.</summary>
    public class SerializableStringDictionary : Dictionary<string, string>, IXmlSerializable
    {
        public XmlSchema GetSchema() => null;

        public void ReadXml(XmlReader reader)
        {
            // Checked before ReadStartElement because an empty wrapper has no end element, so
            // calling ReadEndElement on it would fail.
            bool empty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (empty)
                return;
            // MoveToContent skips whitespace; the loop stops at the wrapper's end tag.
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                // The indexer lets a repeated Key keep the last Value read.
                this[reader.GetAttribute("Key")] = reader.GetAttribute("Value");
                reader.Skip();
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            foreach (KeyValuePair<string, string> item in this)
            {
                writer.WriteStartElement("Item");
                writer.WriteAttributeString("Key", item.Key);
                writer.WriteAttributeString("Value", item.Value);
                writer.WriteEndElement();
            }
        }
    }
}
