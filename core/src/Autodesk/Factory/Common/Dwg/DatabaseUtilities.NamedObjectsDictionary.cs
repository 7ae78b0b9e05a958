using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.Common.Dwg
{
    public static partial class DatabaseUtilities
    {
        /// <summary>The sub-dictionary of that name in the drawing's named object dictionary (created if asked; else ObjectId.Null when missing).</summary>
        public static ObjectId GetSubDictionaryFromNod(Database database, string name, bool createIfMissing)
        {
            return GetSubDictionaryInDictionary(database.NamedObjectsDictionaryId, name, createIfMissing);
        }
    }
}
