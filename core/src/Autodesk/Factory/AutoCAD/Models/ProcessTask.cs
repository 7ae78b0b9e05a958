using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>A task of a process station.</summary>
    [Serializable]
    public class ProcessTask : Object
    {
        public double CostRate { get; set; }
        public double ProcessTime { get; set; }
        public double SetupTime { get; set; }
        public Guid TaskType { get; set; }
    }
}
