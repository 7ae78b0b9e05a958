using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.DatabaseServices
{
    public static partial class ResultBufferExtensions
    {
        /// <summary>Adds a text value (DXF code 1).</summary>
        public static void AddDxfString(this ResultBuffer buffer, string value) => buffer.Add(new TypedValue((int)DxfCode.Text, value));
    }
}
