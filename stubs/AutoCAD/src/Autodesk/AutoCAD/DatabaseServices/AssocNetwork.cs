// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>The associative network of a space: the ids of its actions. Kept in the owner's extension dictionary.</summary>
    [Serializable]
    public class AssocNetwork : AssocAction
    {
        private const string DictionaryKey = "ACAD_ASSOCNETWORK";
        private ObjectIdCollection m_actions = new ObjectIdCollection();
        public ObjectIdCollection GetActions => new ObjectIdCollection(m_actions.FindAll(id => !id.IsErased).ToArray());
        public void AddAction(ObjectId actionId, bool alsoSetAsDatabaseOwner)
        {
            UpgradeOpen();
            m_actions.Add(actionId);
            if (alsoSetAsDatabaseOwner) actionId.GetObject(OpenMode.ForWrite).OwnerId = ObjectId;
        }
        /// <summary>The network kept under the owner (made when asked), or a null id.</summary>
        public static ObjectId GetInstanceFromObject(ObjectId owningObjectId, bool createIfDoesNotExist, bool addToTopLevelNetwork, string dictionaryKey)
        {
            var owner = owningObjectId.GetObject(OpenMode.ForRead);
            if (owner.ExtensionDictionary.IsNull)
            {
                if (!createIfDoesNotExist) return ObjectId.Null;
                owner.CreateExtensionDictionary();
            }
            var dictionary = (DBDictionary)owner.ExtensionDictionary.GetObject(OpenMode.ForRead);
            string key = string.IsNullOrEmpty(dictionaryKey) ? DictionaryKey : dictionaryKey;
            if (dictionary.Contains(key)) return dictionary.GetAt(key);
            if (!createIfDoesNotExist) return ObjectId.Null;
            return dictionary.SetAt(key, new AssocNetwork());
        }
    }
}
