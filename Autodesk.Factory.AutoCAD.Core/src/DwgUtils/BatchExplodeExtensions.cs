using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Runtime;
using System;
using Autodesk.Factory.AutoCAD.Core.DwgResources;

namespace Autodesk.Factory.DwgUtils
{
    public static class BatchExplodeExtensions
    {
        public static void BatchExplode(this Database database)
        {
            if (database == null) throw new ArgumentNullException("database");

            // Explodes nested references in model space inside one transaction; nothing is saved
            // unless the whole pass reaches Commit.
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                ObjectId blockId = default(ObjectId);

                BlockTable blockTable = (BlockTable)database.BlockTableId.GetObject(OpenMode.ForRead);
                blockId = blockTable[BlockTableRecord.ModelSpace];

                BlockTableRecord blockTableRecord = (BlockTableRecord)blockId.GetObject(OpenMode.ForWrite);
                blockTableRecord.BatchExplode();

                transaction.Commit();
            }
        }

        public static void BatchExplode(this BlockReference blockReference)
        {
            if (blockReference == null) throw new ArgumentNullException("blockReference");

            // Only references that NeedsExploding selects are processed; asset instances and
            // external or overlay references are left whole.
            if (blockReference.NeedsExploding())
            {
                // Open for write so the reference can be exploded and erased.
                blockReference.UpgradeOpen();

                // The referenced definition is processed first, so nested references are exploded
                // inside it before this reference is exploded into its owner space.
                BlockTableRecord blockTableRecord = (BlockTableRecord)blockReference.BlockTableRecord.GetObject(OpenMode.ForRead, false);
                blockTableRecord.BatchExplode();
                blockReference.ExplodeToOwnerSpace();
                // After ExplodeToOwnerSpace has copied the pieces out, the original reference is
                // erased so the geometry does not appear twice.
                blockReference.Erase();
            }
        }

        public static void BatchExplode(this BlockTableRecord blockTableRecord)
        {
            // Walks every entity of the record and recurses only into block references; other
            // entity types are not changed.
            foreach (ObjectId id in blockTableRecord)
            {
                // If id is a block reference, then try to explode it.
                if (id.ObjectClass == Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(BlockReference)))
                {
                    ((BlockReference)id.GetObject(OpenMode.ForRead)).BatchExplode();
                }
            }
        }

        /// <summary>
        /// Read-only check of model space; it returns true at the first reference that needs
        /// exploding, and the transaction is never committed.
        /// </summary>
        public static bool NeedsExploding(this Database database)
        {
            if (database == null) throw new ArgumentNullException("database");

            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                ObjectId blockId = default(ObjectId);

                BlockTable blockTable = (BlockTable)database.BlockTableId.GetObject(OpenMode.ForRead);
                blockId = blockTable[BlockTableRecord.ModelSpace];

                BlockTableRecord blockTableRecord = (BlockTableRecord)blockId.GetObject(OpenMode.ForRead);
                foreach (ObjectId id in blockTableRecord)
                {
                    // If id is a block reference, then try to explode it.
                    if (id.ObjectClass == Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(BlockReference)))
                    {
                        if (((BlockReference)id.GetObject(OpenMode.ForRead)).NeedsExploding()) return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A reference needs exploding when its definition holds a nested asset instance, a point
        /// cloud, or a nested reference that itself needs exploding.
        /// </summary>
        public static bool NeedsExploding(this BlockReference blockReference)
        {
            if (blockReference == null) throw new ArgumentNullException("blockReference");

            // reference of a factory asset instance, no need to explode.
            if (DwgAssetIdentifier.IsAssetInstance(blockReference.Id)) return false;

            // External and overlay definitions count as leaves, so their contents are never
            // examined.
            BlockTableRecord blockTableRecord = (BlockTableRecord)blockReference.BlockTableRecord.GetObject(OpenMode.ForRead, false);

            // external reference factory asset, no need to explode
            if (blockTableRecord.IsFromExternalReference || blockTableRecord.IsFromOverlayReference)
                return false;

            foreach (ObjectId id in blockTableRecord)
            {
                // If id is a block reference, then it needs exploding.
                if (id.ObjectClass == Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(BlockReference)))
                {
                    // any nested asset instance, then need exploding
                    if (DwgAssetIdentifier.IsAssetInstance(id))
                        return true;
                    
                    // need to check if there is any nested block reference that needs exploding
                    if (((BlockReference)id.GetObject(OpenMode.ForRead)).NeedsExploding()) return true;
                    // A nested reference that needs no exploding is skipped, and the scan moves on
                    // to the remaining entities.
                    continue;
                }
                // If id is a point cloud, then it needs exploding.
                if (id.ObjectClass == Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.PointCloudEx)))
                    return true;
            }
            return false;
        }
    }
}
