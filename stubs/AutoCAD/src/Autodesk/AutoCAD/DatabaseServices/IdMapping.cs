// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System.Collections;
using System.Collections.Generic;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>Source ids to the ids of their copies, filled by a clone.</summary>
    public class IdMapping : IEnumerable, System.IDisposable
    {
        private readonly Dictionary<ObjectId, IdPair> m_pairs = new Dictionary<ObjectId, IdPair>();
        public Database DestinationDatabase { get; set; }
        public void Add(IdPair pair) => m_pairs[pair.Key] = pair;
        public bool Contains(ObjectId key) => m_pairs.ContainsKey(key);
        public IdPair Lookup(ObjectId key)
        {
            if (!m_pairs.TryGetValue(key, out var pair)) throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.KeyNotFound);
            return pair;
        }
        public IEnumerator GetEnumerator() => m_pairs.Values.GetEnumerator();
        public void Dispose() { }
    }
}
