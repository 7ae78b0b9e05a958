/*
 * Plain serializable data for an operation's outgoing link: the next operation's id, transport
 * speed, cost, load and unload times, direction flags and how the path is chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>The outgoing transport link of an operation: the next operation and the transport values.</summary>
    [Serializable]
    public partial class OperationLink : System.Object
    {
        /// <summary>
        /// Stays the null typed id until a next operation is set.
        /// </summary>
        public ObjectId<Operation> NextOperation { get; set; }
        public double Speed { get; set; }
        public double CostRate { get; set; }
        public double LoadTime { get; set; }
        public double UnloadTime { get; set; }
        public Guid TransportationType { get; set; }
        public bool IsBidirectional { get; set; }
        public bool IsContinuous { get; set; }
        public ConnectionMode PathMode { get; set; }
        public ObjectId<Polyline> ExplicitPath { get; set; }
    }
}
