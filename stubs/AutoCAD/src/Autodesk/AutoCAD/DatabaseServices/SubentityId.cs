// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>A face, edge or vertex of an entity, by kind and index.</summary>
    public struct SubentityId : IEquatable<SubentityId>
    {
        public SubentityId(SubentityType type, IntPtr index) { Type = type; IndexPtr = index; }
        public static SubentityId Null => new SubentityId(SubentityType.Null, IntPtr.Zero);
        public SubentityType Type { get; }
        public IntPtr IndexPtr { get; }
        public bool Equals(SubentityId o) => Type == o.Type && IndexPtr == o.IndexPtr;
        public override bool Equals(object o) => o is SubentityId s && Equals(s);
        public override int GetHashCode() => IndexPtr.GetHashCode() ^ (int)Type;
    }
}
