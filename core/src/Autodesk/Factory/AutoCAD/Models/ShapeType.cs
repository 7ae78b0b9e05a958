namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>Shape of the flow items drawn along a connection (stored as its integer value).</summary>
    public enum ShapeType { Box = 0, Sphere = 1, Cylinder = 2 }
}
