// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed partial class Database
    {
        private ObjectId m_regAppTableId;

        /// <summary>
        /// The registered-application table, made on first use as part of the drawing (outside any
        /// transaction, as the drawing's other tables are).
        /// </summary>
        public ObjectId RegAppTableId
        {
            get
            {
                if (m_regAppTableId.IsNull || m_regAppTableId.Database != this)
                {
                    // A drawing read from a file brings its table along.
                    foreach (var o in m_objects.Values)
                        if (o is RegAppTable read) return m_regAppTableId = read.ObjectId;
                    var table = new RegAppTable { m_database = this, m_handle = m_nextHandle++ };
                    m_objects.Add(table.m_handle, table);
                    m_regAppTableId = table.ObjectId;
                }
                return m_regAppTableId;
            }
        }

        internal bool HasRegApp(string name) => ((RegAppTable)RegAppTableId.GetObject(OpenMode.ForRead)).Has(name);
        /// <summary>Angular units (0 degrees, 3 radians...).</summary>
        public int Aunits { get; set; }

        /// <summary>
        /// An xref's symbols carry the host's "xref|name" prefixes while it is bound in the host.
        /// The stand-in binds no xref symbols into a host, so names are always the original ones
        /// and there is nothing to rename either way.
        /// </summary>
        public void RestoreOriginalXrefSymbols() { }

        public void RestoreForwardingXrefSymbols() { }
    }
}
