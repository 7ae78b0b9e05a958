using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.DatabaseServices
{
    /// <summary>Opening native objects handed around as object (ids or objects).</summary>
    public static class ObjectCastExtensions
    {
        /// <summary>The object behind an id (opened in the mode), or the object itself; null when it is not a <typeparamref name="T"/>.</summary>
        public static T Cast<T>(this object nativeObject, OpenMode mode) where T : DBObject
        {
            if (nativeObject is ObjectId id) return id.IsNull || id.IsErased ? null : id.GetObject(mode) as T;
            if (nativeObject is T obj)
            {
                if (mode == OpenMode.ForWrite) obj.UpgradeOpen();
                return obj;
            }
            return null;
        }

        public static IEnumerable<T> Cast<T>(this IEnumerable<ObjectId> ids, OpenMode mode) where T : DBObject =>
            ids.Select(id => ((object)id).Cast<T>(mode)).Where(o => o != null).ToList();

        /// <summary>
        /// The contents of the named xrecord of the dictionary as a stream (binary chunks as bytes,
        /// text as UTF-8), or null when there is no such record.
        /// </summary>
        public static MemoryStream GetStreamFromXrecord(this ObjectId dictionaryId, string xrecordName)
        {
            var dictionary = dictionaryId.GetObject(OpenMode.ForRead) as DBDictionary;
            if (dictionary == null || !dictionary.Contains(xrecordName)) return null;
            var xrecord = dictionary.GetAt(xrecordName).GetObject(OpenMode.ForRead) as Xrecord;
            if (xrecord?.Data == null) return null;
            var stream = new MemoryStream();
            foreach (var value in xrecord.Data.AsArray())
            {
                var bytes = value.Value as byte[] ?? Encoding.UTF8.GetBytes(value.Value as string ?? string.Empty);
                stream.Write(bytes, 0, bytes.Length);
            }
            stream.Position = 0;
            return stream;
        }
    }
}
