/*
 * Records a connection's two end operations, both by id and by drawing handle, and the vertices of
 * its drawn polyline.
 */
using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    public partial class MFAOperationConnection
    {
        public string Id { get; set; }
        public string FromOperationId { get; set; }
        public string ToOperationId { get; set; }
        public long HandleValueOfFromOperation { get; set; }
        public long HandleValueOfToOperation { get; set; }
        // Kept as object so that the class loads where WPF (PresentationCore) is missing.
        private object m_vertices;
        /// <summary>
        /// The getter creates and keeps an empty list on first read, so it never returns null.
        /// Setting null makes the next read start a fresh empty list.
        /// </summary>
        public List<Point3D> VerticesOfPolyline { get => (List<Point3D>)(m_vertices ?? (m_vertices = new List<Point3D>())); set => m_vertices = value; }
    }
}
