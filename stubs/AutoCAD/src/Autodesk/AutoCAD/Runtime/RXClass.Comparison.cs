// Stand-in for the AutoCAD runtime API (Autodesk.AutoCAD.Runtime).
using System;
using System.Linq;
namespace Autodesk.AutoCAD.Runtime
{
    public sealed partial class RXClass
    {
        /// <summary>Two runtime classes are one when they name the same class.</summary>
        public static bool operator ==(RXClass a, RXClass b) => ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && !ReferenceEquals(b, null) && a.Name == b.Name);
        public static bool operator !=(RXClass a, RXClass b) => !(a == b);
        public override bool Equals(object o) => o is RXClass c && c == this;
        public override int GetHashCode() => Name.GetHashCode();
        /// <summary>True when this class is the other or derives from it (the stand-in's own classes).</summary>
        public bool IsDerivedFrom(RXClass other)
        {
            var type = typeof(RXClass).Assembly.GetTypes().FirstOrDefault(t => t.Name == Name);
            for (; type != null; type = type.BaseType) if (type.Name == other.Name) return true;
            return false;
        }
    }
}
