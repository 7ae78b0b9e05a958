// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): one entry of a
// dictionary as its enumeration gives it (the stand-in's dictionary enumerates key/id pairs, which
// convert to entries).
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct DBDictionaryEntry
    {
        public DBDictionaryEntry(string key, ObjectId value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; }
        public ObjectId Value { get; }

        public static implicit operator DBDictionaryEntry(KeyValuePair<string, ObjectId> pair) => new DBDictionaryEntry(pair.Key, pair.Value);
    }
}
