using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.Common.Dwg
{
    public static partial class DatabaseUtilities
    {
        /// <summary>
        /// The id of the sub-dictionary of that name in a dictionary; when there is none it is
        /// created if asked, else ObjectId.Null is returned.
        /// </summary>
        public static ObjectId GetSubDictionaryInDictionary(ObjectId dictionaryId, string name, bool createIfMissing)
        {
            using (var transaction = dictionaryId.Database.TransactionManager.StartTransaction())
            {
                var dictionary = (DBDictionary)transaction.GetObject(dictionaryId, OpenMode.ForRead);
                ObjectId result = ObjectId.Null;
                if (dictionary.Contains(name))
                    result = dictionary.GetAt(name);
                else if (createIfMissing)
                {
                    dictionary.UpgradeOpen();
                    var sub = new DBDictionary();
                    result = dictionary.SetAt(name, sub);
                    transaction.AddNewlyCreatedDBObject(sub, true);
                }
                transaction.Commit();
                return result;
            }
        }
    }
}
