// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System.Collections.Generic;
namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed partial class Database
    {
        /// <summary>
        /// Copies blocks of this drawing into <paramref name="ownerId"/>'s drawing (the owner is its
        /// block table): each block with its entities, the blocks they insert, and their layers (by
        /// name). A block whose name the destination already has is kept there (Ignore) or replaced.
        /// The mapping gets every source id with its copy.
        /// </summary>
        public void WblockCloneObjects(ObjectIdCollection identifiers, ObjectId ownerId, IdMapping mapping, DuplicateRecordCloning cloning, bool deferTranslation)
        {
            var destination = ownerId.Database;
            mapping.DestinationDatabase = destination;
            foreach (ObjectId id in identifiers) CloneBlock(id, destination, mapping, cloning);
        }

        private ObjectId CloneBlock(ObjectId sourceId, Database destination, IdMapping mapping, DuplicateRecordCloning cloning)
        {
            if (mapping.Contains(sourceId)) return mapping.Lookup(sourceId).Value;
            var source = (BlockTableRecord)sourceId.GetObject(OpenMode.ForRead);
            var table = (BlockTable)destination.BlockTableId.GetObject(OpenMode.ForWrite);
            if (table.Has(source.Name))
            {
                var existing = table[source.Name];
                if (cloning != DuplicateRecordCloning.Replace) { mapping.Add(new IdPair(sourceId, existing, false)); return existing; }
                existing.GetObject(OpenMode.ForWrite).Erase();
            }
            var copy = new BlockTableRecord { Name = source.Name, Units = source.Units, Explodable = source.Explodable, Origin = source.Origin };
            var copyId = table.Add(copy);
            mapping.Add(new IdPair(sourceId, copyId, true));
            foreach (ObjectId entityId in source)
            {
                var entity = (Entity)((Entity)entityId.GetObject(OpenMode.ForRead)).Clone();
                var original = (Entity)entityId.GetObject(OpenMode.ForRead);
                entity.LayerId = LayerIn(destination, original.Layer, original.LayerId);
                entity.LinetypeId = ObjectId.Null;
                entity.SetDatabaseDefaults(destination);
                if (entity is BlockReference reference) reference.BlockTableRecord = CloneBlock(reference.BlockTableRecord, destination, mapping, cloning);
                if (entity is DBText text) text.TextStyleId = ObjectId.Null;
                mapping.Add(new IdPair(entityId, copy.AppendEntity(entity), true));
            }
            return copyId;
        }

        private static ObjectId LayerIn(Database destination, string name, ObjectId sourceLayerId)
        {
            var layers = (LayerTable)destination.LayerTableId.GetObject(OpenMode.ForRead);
            if (layers.Has(name)) return layers[name];
            var sourceLayer = (LayerTableRecord)sourceLayerId.GetObject(OpenMode.ForRead);
            layers.UpgradeOpen();
            return layers.Add(new LayerTableRecord { Name = name, Color = sourceLayer.Color, IsOff = sourceLayer.IsOff, LinetypeObjectId = destination.ContinuousLinetype });
        }
    }
}
