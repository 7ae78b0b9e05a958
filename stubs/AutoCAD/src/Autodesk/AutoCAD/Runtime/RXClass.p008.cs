// Stand-in for the AutoCAD runtime API: two runtime classes of the same class are equal.
namespace Autodesk.AutoCAD.Runtime
{
    public sealed partial class RXClass
    {
        public static bool operator ==(RXClass a, RXClass b) => ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && !ReferenceEquals(b, null) && a.Name == b.Name && a.DxfName == b.DxfName);
        public static bool operator !=(RXClass a, RXClass b) => !(a == b);
        public override bool Equals(object obj) => obj is RXClass c && c == this;
        public override int GetHashCode() => Name.GetHashCode();
    }
}
