// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.AutoCAD.Geometry;
namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed partial class Database
    {
        private ObjectId m_textStyleTableId;
        /// <summary>For a drawing read as an xref: the host's block of it.</summary>
        public ObjectId XrefBlockId { get; internal set; }
        public string OriginalFileName => Filename;
        public bool IsDisposed => false;
        public bool IsBeingDestroyed => false;
        public bool TileMode { get; set; } = true;
        public Point3d Extmin { get; set; }
        public Point3d Extmax { get; set; }
        public Point3d Pextmin { get; set; }
        public Point3d Pextmax { get; set; }
        public AnnotationScale Cannoscale { get; set; } = new AnnotationScale();
        public ObjectId LayerZero => ((LayerTable)LayerTableId.GetObject(OpenMode.ForRead))["0"];

        /// <summary>The text style table (with its "Standard" style), made on first use as part of the drawing.</summary>
        public ObjectId TextStyleTableId
        {
            get
            {
                if (m_textStyleTableId.IsNull || m_textStyleTableId.Database != this)
                {
                    foreach (var o in m_objects.Values)
                        if (o is TextStyleTable read) return m_textStyleTableId = read.ObjectId;
                    var table = new TextStyleTable { m_database = this, m_handle = m_nextHandle++ };
                    m_objects.Add(table.m_handle, table);
                    m_textStyleTableId = table.ObjectId;
                    var standard = new TextStyleTableRecord { Name = "Standard" };
                    m_objects.Add(standard.m_handle = m_nextHandle++, standard);
                    standard.m_database = this;
                    table.Add(standard);
                }
                return m_textStyleTableId;
            }
        }

        /// <summary>Attaches a drawing file as an xref block named <paramref name="blockName"/>.</summary>
        public ObjectId AttachXref(string fileName, string blockName)
        {
            var bt = (BlockTable)BlockTableId.GetObject(OpenMode.ForWrite);
            var btr = new BlockTableRecord { Name = blockName };
            btr.PathName = fileName;
            var id = bt.Add(btr);
            // The block takes the units of the attached drawing, as read from its file.
            var xref = btr.GetXrefDatabase(false);
            if (xref != null) btr.Units = xref.Insunits;
            return id;
        }

        public ObjectId OverlayXref(string fileName, string blockName)
        {
            var id = AttachXref(fileName, blockName);
            ((BlockTableRecord)id.GetObject(OpenMode.ForWrite)).IsFromOverlayReference = true;
            return id;
        }

        /// <summary>Reads the xrefs' files again.</summary>
        public void ReloadXrefs(ObjectIdCollection xrefBlockIds)
        {
            foreach (ObjectId id in xrefBlockIds)
                ((BlockTableRecord)id.GetObject(OpenMode.ForWrite)).Reload();
        }

        /// <summary>Node 0 is this drawing; then one node per xref block.</summary>
        public XrefGraph GetHostDwgXrefGraph(bool includeGhosts)
        {
            var nodes = new List<XrefGraphNode> { new XrefGraphNode(Path.GetFileNameWithoutExtension(Filename ?? string.Empty), ObjectId.Null, this, XrefStatus.Resolved) };
            foreach (ObjectId id in (BlockTable)BlockTableId.GetObject(OpenMode.ForRead))
            {
                var btr = (BlockTableRecord)id.GetObject(OpenMode.ForRead);
                if (!btr.IsFromExternalReference) continue;
                var status = btr.XrefStatus;
                nodes.Add(new XrefGraphNode(btr.Name, id, status == XrefStatus.Resolved ? btr.GetXrefDatabase(false) : null, status));
            }
            return new XrefGraph(nodes);
        }

        /// <summary>Leaves in the collection only the objects nothing refers to (that can be erased).</summary>
        public void Purge(ObjectIdCollection ids)
        {
            var used = new HashSet<ObjectId>();
            foreach (var o in m_objects.Values)
            {
                if (o.IsErased) continue;
                if (o is Entity e) { used.Add(e.LayerId); used.Add(e.LinetypeId); }
                if (o is LayerTableRecord l) used.Add(l.LinetypeObjectId);
                if (o is BlockReference r) used.Add(r.BlockTableRecord);
            }
            used.Add(Clayer);
            ids.RemoveAll(id => used.Contains(id) || (id.GetObject(OpenMode.ForRead) is SymbolTableRecord s && (s.Name == "0" || s.Name.StartsWith("*"))));
        }

        internal ObjectIdCollection FindReferences(ObjectId blockId)
        {
            var result = new ObjectIdCollection();
            foreach (var o in m_objects.Values)
                if (!o.IsErased && o is BlockReference r && r.BlockTableRecord == blockId) result.Add(o.ObjectId);
            return result;
        }

        public void ReadDwgFile(string fileName, FileOpenMode mode, bool allowCPConversion, string password) =>
            ReadDwgFile(fileName, FileShare.Read, allowCPConversion, password);

        public bool TryGetObjectId(Handle handle, out ObjectId id)
        {
            id = m_objects.ContainsKey(handle.Value) ? new ObjectId(this, handle.Value) : ObjectId.Null;
            return !id.IsNull;
        }

        /// <summary>
        /// Copies the entities of another drawing's model space into a new block of this drawing
        /// named <paramref name="blockName"/> and gives the block's id.
        /// </summary>
        /// <summary>Copies the other drawing's block <paramref name="sourceBlockName"/> (its model space for "*Model_Space") into a new block named <paramref name="destinationBlockName"/>.</summary>
        public ObjectId Insert(string sourceBlockName, string destinationBlockName, Database dataBase, bool preserveSourceDatabase)
        {
            var bt = (BlockTable)BlockTableId.GetObject(OpenMode.ForWrite);
            var btr = new BlockTableRecord { Name = destinationBlockName };
            var id = bt.Add(btr);
            var source = (BlockTableRecord)((BlockTable)dataBase.BlockTableId.GetObject(OpenMode.ForRead))[sourceBlockName].GetObject(OpenMode.ForRead);
            foreach (ObjectId e in source) btr.AppendEntity((Entity)((Entity)e.GetObject(OpenMode.ForRead)).Clone());
            return id;
        }

        public ObjectId Insert(string blockName, Database dataBase, bool preserveSourceDatabase)
        {
            var bt = (BlockTable)BlockTableId.GetObject(OpenMode.ForWrite);
            var btr = new BlockTableRecord { Name = blockName };
            var id = bt.Add(btr);
            var source = (BlockTableRecord)((BlockTable)dataBase.BlockTableId.GetObject(OpenMode.ForRead))[BlockTableRecord.ModelSpace].GetObject(OpenMode.ForRead);
            foreach (ObjectId e in source) btr.AppendEntity((Entity)((Entity)e.GetObject(OpenMode.ForRead)).Clone());
            return id;
        }
    }
}
