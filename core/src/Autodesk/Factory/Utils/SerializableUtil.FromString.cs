/*
 * Turns XML text back into a T by wrapping the string in a StringReader and handing it to an
 * XmlSerializer built for T.
 */
using System.IO;
using System.Xml.Serialization;

namespace Autodesk.Factory.Utils
{
    public static partial class SerializableUtil
    {
        /// <summary>Reads back text written by SerializeToString.</summary>
        public static T DeserializeFromString<T>(string text)
        {
            // A null text throws from the StringReader constructor before any parsing.
            using (var reader = new StringReader(text))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }
}
