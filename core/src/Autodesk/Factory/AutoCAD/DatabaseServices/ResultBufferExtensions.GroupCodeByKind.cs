using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.DatabaseServices
{
    public static partial class ResultBufferExtensions
    {
        /// <summary>Adds the value with the group code of its kind: text, 32-bit integer, real or 16-bit integer.</summary>
        public static void AddValue(this ResultBuffer buffer, object value)
        {
            DxfCode code = value is int ? DxfCode.Int32 : value is double ? DxfCode.Real : value is short ? DxfCode.Int16 : DxfCode.Text;
            buffer.AddValue(value, code);
        }
    }
}
