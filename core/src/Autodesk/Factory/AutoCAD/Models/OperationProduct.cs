using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>
    /// The input product of an operation. One with no part is no input product: it equals null (as
    /// 002's reader tests it), while 011's wrapper still reads its empty values.
    /// </summary>
    [Serializable]
    public class OperationProduct : System.Object
    {
        public ObjectId<Product> Part { get; set; }
        public double Quantity { get; set; }
        public int BatchSize { get; set; }
        public static bool operator ==(OperationProduct a, OperationProduct b) => ReferenceEquals(Some(a), Some(b));
        public static bool operator !=(OperationProduct a, OperationProduct b) => !(a == b);
        private static OperationProduct Some(OperationProduct p) => ReferenceEquals(p, null) || p.Part.IsNull ? null : p;
    }
}
