/*
 * Walks the layer table once in an open-close transaction, unlocks each locked layer and keeps its
 * id, so Dispose relocks only those records; layers that were already unlocked stay unlocked
 * afterwards.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.DwgUtils
{
    /// <summary>
    /// Unlocks the locked layers of a database, so entities on them can be changed, and locks
    /// them again when disposed.
    /// </summary>
    public class UnlockDatabaseLayersUtility : IDisposable
    {
        private readonly Database database;
        /// <summary>
        /// Ids changed by the constructor, the only layers Dispose relocks; cleared afterwards, so
        /// a second Dispose returns at once.
        /// </summary>
        private readonly List<ObjectId> unlockedLayerIds = new List<ObjectId>();

        public UnlockDatabaseLayersUtility(Database database)
        {
            this.database = database;
            using (Transaction transaction = database.TransactionManager.StartOpenCloseTransaction())
            {
                LayerTable layerTable = (LayerTable)transaction.GetObject(database.LayerTableId, OpenMode.ForRead);
                foreach (ObjectId layerId in layerTable)
                {
                    LayerTableRecord layer = (LayerTableRecord)transaction.GetObject(layerId, OpenMode.ForRead);
                    if (layer.IsLocked)
                    {
                        // Records are opened for read first, so only the locked ones are upgraded
                        // to write.
                        layer.UpgradeOpen();
                        layer.IsLocked = false;
                        unlockedLayerIds.Add(layerId);
                    }
                }

                transaction.Commit();
            }
        }

        public void Dispose()
        {
            if (unlockedLayerIds.Count == 0)
            {
                return;
            }

            using (Transaction transaction = database.TransactionManager.StartOpenCloseTransaction())
            {
                foreach (ObjectId layerId in unlockedLayerIds)
                {
                    // A layer erased while it was unlocked is skipped rather than opened for
                    // write.
                    if (!layerId.IsErased)
                    {
                        ((LayerTableRecord)transaction.GetObject(layerId, OpenMode.ForWrite)).IsLocked = true;
                    }
                }

                transaction.Commit();
            }
            unlockedLayerIds.Clear();
        }
    }
}
