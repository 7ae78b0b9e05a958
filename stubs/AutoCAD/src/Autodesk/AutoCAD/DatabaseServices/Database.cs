// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// In-memory drawing: objects by handle, a named objects dictionary, block, layer and linetype
    /// tables. SaveAs/ReadDwgFile write and read the stand-in's own file form (a serialized object
    /// graph), not the real DWG format.
    /// </summary>
    [Serializable]
    public sealed partial class Database : IDisposable
    {
        private Dictionary<long, DBObject> m_objects = new Dictionary<long, DBObject>();
        private long m_nextHandle = 1;
        [NonSerialized] private TransactionManager m_transactionManager;
        public Database() : this(true, true) { }
        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            Isolines = 4;
            Insunits = UnitsValue.Millimeters;
            Measurement = MeasurementValue.Metric;
            // This stub builds only the tables below, whereas AutoCAD's default drawing also holds
            // the other symbol tables and its layouts.
            if (!buildDefaultDrawing) return;
            NamedObjectsDictionaryId = AddDBObject(new DBDictionary());
            var ltt = new LinetypeTable();
            LinetypeTableId = AddDBObject(ltt);
            foreach (var name in new[] { "ByBlock", "ByLayer", "Continuous" })
                ltt.Add(new LinetypeTableRecord { Name = name });
            var lt = new LayerTable();
            LayerTableId = AddDBObject(lt);
            var layer0 = new LayerTableRecord { Name = "0" };
            layer0.LinetypeObjectId = ltt["Continuous"];
            Clayer = lt.Add(layer0);
            var bt = new BlockTable();
            BlockTableId = AddDBObject(bt);
            bt.Add(new BlockTableRecord { Name = BlockTableRecord.ModelSpace });
            bt.Add(new BlockTableRecord { Name = BlockTableRecord.PaperSpace });
        }
        public ObjectId NamedObjectsDictionaryId { get; private set; }
        public ObjectId BlockTableId { get; private set; }
        public ObjectId LayerTableId { get; private set; }
        public ObjectId LinetypeTableId { get; private set; }
        public ObjectId Clayer { get; set; }
        /// <summary>
        /// This stub always gives model space, whereas AutoCAD gives the paper space block when a
        /// layout is current.
        /// </summary>
        public ObjectId CurrentSpaceId => ((BlockTable)BlockTableId.GetObject(OpenMode.ForRead))[BlockTableRecord.ModelSpace];
        public ObjectId ByLayerLinetype => ((LinetypeTable)LinetypeTableId.GetObject(OpenMode.ForRead))["ByLayer"];
        public ObjectId ContinuousLinetype => ((LinetypeTable)LinetypeTableId.GetObject(OpenMode.ForRead))["Continuous"];
        public UnitsValue Insunits { get; set; }
        public MeasurementValue Measurement { get; set; }
        public int Isolines { get; set; }
        public string Filename { get; private set; }
        public TransactionManager TransactionManager => m_transactionManager ?? (m_transactionManager = new TransactionManager(this));

        /// <summary>Gives the object a handle in this database; a change made inside a transaction is undone on abort.</summary>
        public ObjectId AddDBObject(DBObject obj)
        {
            if (obj == null) throw new ArgumentNullException(nameof(obj));
            if (obj.m_database != null) throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.AlreadyInDb);
            obj.m_database = this;
            obj.m_handle = m_nextHandle++;
            m_objects.Add(obj.m_handle, obj);
            if (obj is Entity e) e.SetDatabaseDefaults(this);
            TransactionManager.RecordAdded(obj);
            return obj.ObjectId;
        }
        internal void Remove(DBObject obj)
        {
            m_objects.Remove(obj.m_handle);
            obj.m_database = null;
        }
        internal DBObject Find(long handle) => m_objects.TryGetValue(handle, out var o) ? o : null;
        public ObjectId GetObjectId(bool createIfNotFound, Handle objHandle, int identifier)
        {
            if (m_objects.ContainsKey(objHandle.Value)) return new ObjectId(this, objHandle.Value);
            // An unknown handle gives a null id unless asked to create one (callers drop null ids).
            return createIfNotFound ? new ObjectId(this, objHandle.Value) : ObjectId.Null;
        }
        /// <summary>
        /// The version argument is ignored in this stub, whereas AutoCAD writes the file in the DWG
        /// release it names.
        /// </summary>
        public void SaveAs(string fileName, DwgVersion version)
        {
            using (var stream = File.Create(fileName))
                new BinaryFormatter().Serialize(stream, this);
            Filename = fileName;
        }
        /// <summary>
        /// The mode, allowCPConversion and password arguments are ignored in this stub, whereas
        /// AutoCAD uses the password to open an encrypted drawing.
        /// </summary>
        public void ReadDwgFile(string fileName, FileShare mode, bool allowCPConversion, string password)
        {
            Database read;
            using (var stream = File.OpenRead(fileName))
                read = (Database)new BinaryFormatter().Deserialize(stream);
            // The objects read keep pointing at the read database; they are moved over to this one.
            m_objects = read.m_objects;
            m_nextHandle = read.m_nextHandle;
            NamedObjectsDictionaryId = new ObjectId(this, read.NamedObjectsDictionaryId.Handle.Value);
            BlockTableId = new ObjectId(this, read.BlockTableId.Handle.Value);
            LayerTableId = new ObjectId(this, read.LayerTableId.Handle.Value);
            LinetypeTableId = new ObjectId(this, read.LinetypeTableId.Handle.Value);
            Clayer = new ObjectId(this, read.Clayer.Handle.Value);
            Insunits = read.Insunits; Measurement = read.Measurement; Isolines = read.Isolines;
            foreach (var o in m_objects.Values) ObjectState.Rebind(o, read, this);
            Filename = fileName;
        }
        /// <summary>
        /// This does nothing in this stub, whereas AutoCAD's Dispose frees the native database
        /// behind the object.
        /// </summary>
        public void Dispose() { }
    }
}
