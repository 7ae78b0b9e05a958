/*
 * Adds the carried part and the station connections to a connection, and grows its path as three
 * parallel coordinate arrays.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    public partial class ProcessOperationConnection
    {
        public ObjectId<ProcessProduct> Part { get; set; }
        public List<ObjectId<ProcessStationConnection>> StationConnections { get; } = new List<ObjectId<ProcessStationConnection>>();

        /// <summary>Adds a point of the connection's path.</summary>
        public void AddPathPoint(float x, float y, float z)
        {
            // Each call builds new arrays one element longer; the three stay the same length only
            // while every change goes through here.
            PathPointXs = PathPointXs.Concat(new[] { x }).ToArray();
            PathPointYs = PathPointYs.Concat(new[] { y }).ToArray();
            PathPointZs = PathPointZs.Concat(new[] { z }).ToArray();
        }
    }
}
