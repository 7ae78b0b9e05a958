using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>A transport link between process stations.</summary>
    [Serializable]
    public partial class ProcessStationConnection : Object
    {
        public int BatchSize { get; set; }
        public double CostRate { get; set; }
        public bool IsBidirectional { get; set; }
        public bool IsContinuous { get; set; }
        public double LoadTime { get; set; }
        public double Speed { get; set; }
        public double TransportationTime { get; set; }
        public Guid TransportationType { get; set; }
        public double UnloadTime { get; set; }
    }
}
