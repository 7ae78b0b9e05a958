using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Autodesk.Factory.Utils
{
    public static partial class SerializableUtil
    {
        /// <summary>Writes the object to an XML file: IgnoreWhitespace writes it without indentation,
        /// SpecificObjectType with the object's runtime type.</summary>
        public static void Save<T>(T obj, string path, XmlSettings settings)
        {
            var type = settings == XmlSettings.SpecificObjectType && obj != null ? obj.GetType() : typeof(T);
            var writerSettings = new XmlWriterSettings { Indent = settings != XmlSettings.IgnoreWhitespace };
            using (var writer = XmlWriter.Create(path, writerSettings))
                new XmlSerializer(type).Serialize(writer, obj);
        }
    }
}
