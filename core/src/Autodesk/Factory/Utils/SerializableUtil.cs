using System.Globalization;
using System.IO;
using System.Xml.Serialization;

namespace Autodesk.Factory.Utils
{
    /// <summary>XML (de)serialisation helpers.</summary>
    public static class SerializableUtil
    {
        /// <summary>SpecificObjectType: serialise with the object's own runtime type.</summary>
        public enum XmlSettings { DeclaredType = 0, SpecificObjectType = 1 }

        public static string SerializeToString<T>(T obj, XmlSettings settings)
        {
            var type = settings == XmlSettings.SpecificObjectType && obj != null ? obj.GetType() : typeof(T);
            using (var writer = new StringWriter(CultureInfo.InvariantCulture))
            {
                new XmlSerializer(type).Serialize(writer, obj);
                return writer.ToString();
            }
        }

        public static T Load<T>(Stream stream) => (T)new XmlSerializer(typeof(T)).Deserialize(stream);
    }
}
