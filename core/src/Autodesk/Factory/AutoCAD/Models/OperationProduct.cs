using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>The input product of an operation.</summary>
    [Serializable]
    public class OperationProduct : System.Object
    {
        public ObjectId<Product> Part { get; set; }
        public double Quantity { get; set; }
        public int BatchSize { get; set; }
    }
}
