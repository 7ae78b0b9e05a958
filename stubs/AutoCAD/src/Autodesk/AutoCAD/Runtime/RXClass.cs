// Stand-in for the AutoCAD runtime API (Autodesk.AutoCAD.Runtime).
using System;
namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>Runtime class of an object: its name and DXF name (from DxfNameAttribute, else the upper-case class name).</summary>
    public sealed partial class RXClass
    {
        private RXClass(Type type)
        {
            Name = type.Name;
            var attr = (DxfNameAttribute)Attribute.GetCustomAttribute(type, typeof(DxfNameAttribute));
            DxfName = attr != null ? attr.DxfName : type.Name.ToUpperInvariant();
        }
        public string Name { get; }
        public string DxfName { get; }
        public static RXClass GetClass(Type type) => new RXClass(type);
    }
}
