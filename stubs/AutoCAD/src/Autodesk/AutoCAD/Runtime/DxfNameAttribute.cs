// Stand-in for the AutoCAD runtime API (Autodesk.AutoCAD.Runtime).
using System;
namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>Stand-in only: names the DXF class of a database object type (the real host registers it natively).</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DxfNameAttribute : Attribute
    {
        public DxfNameAttribute(string dxfName) { DxfName = dxfName; }
        public string DxfName { get; }
    }
}
