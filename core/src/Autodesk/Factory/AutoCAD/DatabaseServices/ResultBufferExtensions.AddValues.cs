using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.DatabaseServices
{
    public static partial class ResultBufferExtensions
    {
        /// <summary>Adds one value with its DXF code.</summary>
        public static void AddValue(this ResultBuffer buffer, object value, DxfCode code) => buffer.Add(new TypedValue((int)code, value));

        /// <summary>Adds the values in order.</summary>
        public static void AddRange(this ResultBuffer buffer, IEnumerable<TypedValue> values)
        {
            foreach (TypedValue value in values) buffer.Add(value);
        }
    }
}
