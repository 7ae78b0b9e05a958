using System.IO;
using System.Xml.Serialization;

namespace Autodesk.Factory.Utils
{
    /// <summary>Reads and writes objects as XML files.</summary>
    public static class SerializableUtil
    {
        public static T Load<T>(string path)
        {
            using (var stream = File.OpenRead(path))
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }

        public static void Save<T>(T obj, string path)
        {
            using (var stream = File.Create(path))
                new XmlSerializer(obj.GetType()).Serialize(stream, obj);
        }
    }
}
