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
                if (m_regAppTableId.IsNull)
                {
                    var table = new RegAppTable { m_database = this, m_handle = m_nextHandle++ };
                    m_objects.Add(table.m_handle, table);
                    m_regAppTableId = table.ObjectId;
                }
                return m_regAppTableId;
            }
        }

        internal bool HasRegApp(string name) => ((RegAppTable)RegAppTableId.GetObject(OpenMode.ForRead)).Has(name);
    }
}
