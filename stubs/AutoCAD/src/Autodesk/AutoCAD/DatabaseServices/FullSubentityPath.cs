// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using System.Linq;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>The path of objects down to an entity, and the subentity in it.</summary>
    public struct FullSubentityPath : IEquatable<FullSubentityPath>
    {
        private readonly ObjectId[] m_ids;
        public FullSubentityPath(ObjectId[] objectIds, SubentityId subentityId) { m_ids = objectIds; SubentId = subentityId; }
        public static FullSubentityPath Null => new FullSubentityPath(new ObjectId[0], SubentityId.Null);
        public ObjectId[] GetObjectIds() => m_ids ?? new ObjectId[0];
        public SubentityId SubentId { get; }
        public bool Equals(FullSubentityPath o) => SubentId.Equals(o.SubentId) && GetObjectIds().SequenceEqual(o.GetObjectIds());
        public override bool Equals(object o) => o is FullSubentityPath p && Equals(p);
        public override int GetHashCode() => SubentId.GetHashCode();
    }
}
