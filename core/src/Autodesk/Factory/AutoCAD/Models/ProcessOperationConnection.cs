/*
 * Data of one link from FromOperation to ToOperation, as ConnectTo sets them: transportation, load
 * and unload times, each with a unit, variability and distribution id, plus batch size, capacity,
 * flow-item look and path.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>A material-flow link between two process operations: transport, load and unload times, batch, path.</summary>
    [Serializable]
    public partial class ProcessOperationConnection : Object
    {
        public ObjectId<ProcessOperation> FromOperation { get; set; }
        public ObjectId<ProcessOperation> ToOperation { get; set; }
        public double TransportationTime { get; set; }
        public TimeUnitMgd TransportationTimeUnit { get; set; }
        public double TransportationTimeDistributionVariability { get; set; }
        public Guid TransportationTimeDistribution { get; set; }
        public double LoadTime { get; set; }
        public TimeUnitMgd LoadTimeUnit { get; set; }
        public double LoadTimeDistributionVariability { get; set; }
        public Guid LoadTimeDistribution { get; set; }
        public double UnloadTime { get; set; }
        public TimeUnitMgd UnloadTimeUnit { get; set; }
        public double UnloadTimeDistributionVariability { get; set; }
        public Guid UnloadTimeDistribution { get; set; }
        public int BatchSize { get; set; }
        public int Capacity { get; set; }
        public ShapeType FlowItemShape { get; set; }
        public Autodesk.AutoCAD.GraphicsInterface.ColorRGBA FlowItemColor { get; set; }
        /// <summary>
        /// The path arrays start empty, not null, so AddPathPoint can append to a fresh connection;
        /// point i is (PathPointXs[i], PathPointYs[i], PathPointZs[i]).
        /// </summary>
        public float[] PathPointXs { get; set; } = new float[0];
        public float[] PathPointYs { get; set; } = new float[0];
        public float[] PathPointZs { get; set; } = new float[0];
    }
}
