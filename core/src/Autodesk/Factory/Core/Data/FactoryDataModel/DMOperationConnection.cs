using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Xml.Serialization;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Autodesk.Factory.Core.Utilities;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>
    /// A connection from one operation to another (by operation Id and CAD handle): transport,
    /// load and unload times with distributions, batch size, capacity, flow item look and the
    /// path's vertices.
    /// </summary>
    public class DMOperationConnection : FactoryEntity
    {
        public DMOperationConnection()
        {
            VerticesOfPolyline = new List<Point3D>();
        }

        public long CADEntityHandle { get; set; }

        public string FromOperationId { get; set; }

        public string ToOperationId { get; set; }

        public long HandleValueOfFromOperation { get; set; }

        public long HandleValueOfToOperation { get; set; }

        public double TransportationTime { get; set; }

        public string TransportationTimeDistribution { get; set; }

        public double TransportationTimeDistributionVariability { get; set; }

        public TimeUnit TransportationTimeUnit { get; set; }

        public double LoadTime { get; set; }

        public string LoadTimeDistribution { get; set; }

        public double LoadTimeDistributionVariability { get; set; }

        public TimeUnit LoadTimeUnit { get; set; }

        public double UnloadTime { get; set; }

        public string UnloadTimeDistribution { get; set; }

        public double UnloadTimeDistributionVariability { get; set; }

        public TimeUnit UnloadTimeUnit { get; set; }

        public int BatchSize { get; set; }

        public int Capacity { get; set; }

        public int FlowItemShape { get; set; }

        public Color FlowItemColor { get; set; }

        public List<Point3D> VerticesOfPolyline { get; set; }

        /// <summary>Same value as EntityId (operations list their connections by it).</summary>
        [XmlIgnore]
        public string Id
        {
            get { return EntityId; }
            set { EntityId = value; }
        }
    }
}
