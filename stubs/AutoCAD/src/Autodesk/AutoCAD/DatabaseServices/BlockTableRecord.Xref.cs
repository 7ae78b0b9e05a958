// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using System.IO;
using Autodesk.AutoCAD.Geometry;
namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed partial class BlockTableRecord
    {
        private string m_pathName;
        private bool m_overlay, m_unloaded, m_explodable = true;
        private ObjectId m_drawOrderTableId;
        private UnitsValue m_units = UnitsValue.Undefined;
        [NonSerialized] private Database m_xrefDatabase;

        /// <summary>The file of an xref block (as attached: absolute or relative to the host drawing).</summary>
        public string PathName { get => m_pathName; set { UpgradeOpen(); m_pathName = value; m_xrefDatabase = null; } }
        public bool IsFromExternalReference => m_pathName != null;
        public bool IsFromOverlayReference { get => m_overlay; set { UpgradeOpen(); m_overlay = value; } }
        public bool IsUnloaded => m_unloaded;
        public bool IsResolved => XrefStatus == XrefStatus.Resolved;
        public bool IsLayout => Name != null && Name.StartsWith("*", StringComparison.Ordinal) && (Name.StartsWith(ModelSpace, StringComparison.OrdinalIgnoreCase) || Name.StartsWith(PaperSpace, StringComparison.OrdinalIgnoreCase));
        public bool IsAnonymous => Name != null && Name.StartsWith("*", StringComparison.Ordinal) && !IsLayout;
        public bool Explodable { get => m_explodable; set { UpgradeOpen(); m_explodable = value; } }
        public UnitsValue Units { get => m_units; set { UpgradeOpen(); m_units = value; } }
        public Point3d Origin { get; set; }

        /// <summary>The full path of the xref file: relative paths are taken from the host drawing's folder.</summary>
        internal string ResolvedPath
        {
            get
            {
                if (m_pathName == null) return null;
                if (Path.IsPathRooted(m_pathName)) return m_pathName;
                var host = Database?.Filename;
                return host == null ? Path.GetFullPath(m_pathName) : Path.GetFullPath(Path.Combine(Path.GetDirectoryName(host), m_pathName));
            }
        }

        public XrefStatus XrefStatus
        {
            get
            {
                if (m_pathName == null) return XrefStatus.NotAnXref;
                if (m_unloaded) return XrefStatus.Unloaded;
                return File.Exists(ResolvedPath) ? XrefStatus.Resolved : XrefStatus.FileNotFound;
            }
        }

        /// <summary>The attached drawing, read from its file on first use; null when it is not resolved.</summary>
        public Database GetXrefDatabase(bool populateHostDwgDemandLoadId)
        {
            if (XrefStatus != XrefStatus.Resolved) return null;
            if (m_xrefDatabase == null)
            {
                var db = new Database(false, true);
                db.ReadDwgFile(ResolvedPath, FileShare.Read, true, null);
                db.XrefBlockId = ObjectId;
                m_xrefDatabase = db;
            }
            return m_xrefDatabase;
        }

        internal void Reload() { m_unloaded = false; m_xrefDatabase = null; }

        /// <summary>The block's draw order table, made on first use.</summary>
        public ObjectId DrawOrderTableId
        {
            get
            {
                if (m_drawOrderTableId.IsNull || m_drawOrderTableId.Database != Database)
                {
                    var table = new DrawOrderTable();
                    m_drawOrderTableId = Database.AddDBObject(table);
                    table.OwnerId = ObjectId;
                }
                return m_drawOrderTableId;
            }
        }

        public bool HasAttributeDefinitions
        {
            get { foreach (ObjectId id in this) if (id.GetObject(OpenMode.ForRead) is AttributeDefinition) return true; return false; }
        }

        /// <summary>The references to this block in the database.</summary>
        public ObjectIdCollection GetBlockReferenceIds(bool directOnly, bool forceValidity) => Database.FindReferences(ObjectId);
    }
}
