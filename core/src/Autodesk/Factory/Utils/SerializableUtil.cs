using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Autodesk.Factory.Utils
{
    /// <summary>XML (de)serialisation helpers.</summary>
    public static partial class SerializableUtil
    {
        /// <summary>SpecificObjectType: serialise with the object's own runtime type.</summary>
        public enum XmlSettings { DeclaredType = 0, SpecificObjectType = 1, IgnoreWhitespace = 2 }

        public static string SerializeToString<T>(T obj, XmlSettings settings = XmlSettings.DeclaredType)
        {
            var type = settings == XmlSettings.SpecificObjectType && obj != null ? obj.GetType() : typeof(T);
            // Written as UTF-8 (no byte order mark), so the text's declaration matches the bytes
            // it is read back from.
            using (var stream = new MemoryStream())
            {
                using (var writer = new StreamWriter(stream, new UTF8Encoding(false)))
                    new XmlSerializer(type).Serialize(writer, obj);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public static T Load<T>(Stream stream) => (T)new XmlSerializer(typeof(T)).Deserialize(stream);

        /// <summary>Reads an object of type T from the XML file at <paramref name="path"/>.</summary>
        public static T Load<T>(string path)
        {
            using (var stream = File.OpenRead(path))
                return Load<T>(stream);
        }

        /// <summary>Writes the object (with its own runtime type) to the XML file at <paramref name="path"/>.</summary>
        public static void Save<T>(T obj, string path)
        {
            using (var stream = File.Create(path))
                new XmlSerializer(obj.GetType()).Serialize(stream, obj);
        }
    }
}
