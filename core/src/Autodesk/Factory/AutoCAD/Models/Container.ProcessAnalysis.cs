/*
 * Holds the process-analysis roots of the container: operation-connection roots are kept here,
 * while the station and station-connection lists it reads or trims are the same fields the rest of
 * Container fills. Getters return new lists without erased ids, and removals return false when the
 * id is absent.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    public partial class Container
    {
        private List<ObjectId<ProcessOperationConnection>> m_processOperationConnectionRoots = new List<ObjectId<ProcessOperationConnection>>();

        /// <summary>The process analysis document settings, as XML.</summary>
        public string XmlDocumentSettings { get; set; }
        public IEnumerable<ObjectId<ProcessStationConnection>> ProcessStationConnectionRoots => m_processStationConnectionRoots.Where(id => !id.IsErased).ToList();
        public IEnumerable<ObjectId<ProcessOperationConnection>> ProcessOperationConnectionRoots => m_processOperationConnectionRoots.Where(id => !id.IsErased).ToList();
        /// <summary>
        /// Own puts the connection in the container's database if it is not in one yet.
        /// </summary>
        public void AddProcessOperationConnectionRoot(ProcessOperationConnection connection) => m_processOperationConnectionRoots.Add(Own(connection));
        public bool RemoveProcessOperationConnectionRoot(ObjectId<ProcessOperationConnection> id) => m_processOperationConnectionRoots.Remove(id);
        public bool RemoveProcessStationRoot(ObjectId<ProcessStation> id) => m_processStationRoots.Remove(id);
        public bool RemoveProcessOperationRoot(ObjectId<ProcessOperation> id) => m_processOperationRoots.Remove(id);
    }
}
