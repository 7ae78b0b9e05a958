using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>A use of a product definition under a parent product.</summary>
    [Serializable]
    public class ProcessProductRef : Object
    {
        public ObjectId<ProcessProduct> Parent { get; set; }
        public ObjectId<ProcessProduct> Definition { get; set; }
    }
}
