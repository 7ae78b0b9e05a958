/*
 * Maps AutoCAD layer table records to FactoryLayerModel objects and back, using the layer name to
 * identify each layer. Each write runs inside one open-close transaction on the Database's layer
 * table and is committed once, after the whole input list is processed. Reading all layers is
 * limited to layers used by model-space asset block instances or attached external references,
 * while GetEntitiesMethod converts any layer records it is given. Every returned model is built by
 * CreateLayerModel and ColorFromLayer, so added, read and updated layers come back in the same
 * shape.
 */
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Core.DwgResources;
using Autodesk.Factory.Common.Dwg;
using Autodesk.Factory.Core.Data;
using Autodesk.Factory.Core.Data.Exceptions;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Factory.DwgUtils;

namespace Autodesk.Factory.AutoCAD.Core.DataModel
{
    /// <summary>
    /// LayerHandler class.
    /// </summary>
    public class LayerHandler : AutoCADEntityHandlerBase<FactoryLayerModel>
    {
        protected override IList<FactoryLayerModel> AddEntitiesMethod(object nativeDocument, IList<FactoryLayerModel> entitiesToAdd)
        {
            var database = nativeDocument as Database;

            if (database == null)
            {
                throw new FactoryDataModelException("LayerHandler.AddEntitiesMethod() - not an AutoCAD database.");
            }

            var list = new List<FactoryLayerModel>();

            using (Transaction transaction = database.TransactionManager.StartOpenCloseTransaction())
            {
                // The table is opened for write because new records are added to it inside the
                // loop.
                LayerTable layerTable = (LayerTable)transaction.GetObject(database.LayerTableId, OpenMode.ForWrite);
                

                foreach (FactoryLayerModel layerModel in entitiesToAdd)
                {
                    // The existence check uses Name, while the new record takes LayerName; a model
                    // whose Name already exists is skipped and not returned, so the result can be
                    // shorter than the input.
                    if (!layerTable.Has(layerModel.Name))
                    {
                        var layerColor = layerModel.LayerColor;

                        // The colour is always built from the model's RGB components, whatever its
                        // ByACI or ByName flags hold, and IsOff is the inverse of LayerOn.
                        var layerTableRecord = new LayerTableRecord()
                        {
                            Name = layerModel.LayerName,
                            IsOff = !layerModel.LayerOn,
                            Color = Autodesk.AutoCAD.Colors.Color.FromRgb(layerColor.Red, layerColor.Green, layerColor.Blue),
                        };

                        layerTable.Add(layerTableRecord);
                        // Registering the new record with the transaction is what lets Commit
                        // persist it; layerTable.Add must come first so the record belongs to the
                        // database.
                        transaction.AddNewlyCreatedDBObject(layerTableRecord, true);

                        // The returned model is read back from the new record, so its colour comes
                        // from ColorFromLayer rather than from the input model.
                        list.Add(CreateLayerModel(layerTableRecord, transaction));
                    }
                }

                transaction.Commit();
            }

            return list;
        }

        protected override void DeleteEntitiesMethod(object nativeDocument, IList<FactoryLayerModel> entitiesToDelete)
        {
            var database = nativeDocument as Database;

            if (database == null)
            {
                throw new FactoryDataModelException("LayerHandler.DeleteEntitiesMethod() - not an AutoCAD database.");
            }

            using (Transaction transaction = database.TransactionManager.StartOpenCloseTransaction())
            {
                LayerTable layerTable = (LayerTable)transaction.GetObject(database.LayerTableId, OpenMode.ForWrite);

                foreach (FactoryLayerModel layerModel in entitiesToDelete)
                {
                    // A missing name yields ObjectId.Null and is skipped, so deleting an absent
                    // layer raises no error.
                    ObjectId existingLayerTableRecordId = layerTable.Has(layerModel.Name) ? layerTable[layerModel.Name] : ObjectId.Null;
                    if (!existingLayerTableRecordId.IsNull)
                    {
                        LayerTableRecord layerTableRecord = (LayerTableRecord)transaction.GetObject(existingLayerTableRecordId, OpenMode.ForWrite);

                        try
                        {
                            layerTableRecord.Erase();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            // Only an erase that fails with the LinetypeHasReferences status is
                            // swallowed, so the loop goes on to the remaining layers and reaches
                            // Commit; any other AutoCAD error propagates before Commit.
                            if (ex.ErrorStatus != Autodesk.AutoCAD.Runtime.ErrorStatus.LinetypeHasReferences)
                            {
                                throw;
                            }
                        }
                    }
                }

                transaction.Commit();
            }
        }

        protected override IList<FactoryLayerModel> GetAllEntitiesMethod(object nativeDocument)
        {
            var database = nativeDocument as Database;

            if (database == null)
            {
                throw new FactoryDataModelException("LayerHandler.GetAllEntitiesMethod - not an AutoCAD database.");
            }

            var list = new List<FactoryLayerModel>();

            using (Transaction transaction = database.TransactionManager.StartOpenCloseTransaction())
            {
                //get list of layer names used by Factory blocks and subblocks
                var factoryLayerNames = GetFactoryLayerNames(database, transaction);

                LayerTable layerTable = (LayerTable)transaction.GetObject(database.LayerTableId, OpenMode.ForWrite);

                // A layer is returned only when its name is among the collected names, and once
                // even if many blocks sit on it. No Commit is made because nothing is changed.
                foreach (ObjectId tableRecordId in layerTable)
                {
                    LayerTableRecord layerTableRecord = (LayerTableRecord)transaction.GetObject(tableRecordId, OpenMode.ForRead);
                    
                    //only include layers that were found by Factory
                    if (factoryLayerNames.Contains(layerTableRecord.Name))
                    {
                        list.Add(CreateLayerModel(layerTableRecord, transaction));
                    }
                }
            }

            return list;
        }

        protected override IList<FactoryLayerModel> GetEntitiesMethod(IList<object> nativeEntities)
        {
            var list = new List<FactoryLayerModel>();

            if (!nativeEntities.Any())
            {
                //inputs were empty, return empty list
                return list;
            }

            // The first entity's database opens one transaction that is used for every entity, so
            // all entities are expected to come from that database.
            var database = nativeEntities.First().GetDatabase();

            using (Transaction transaction = database.TransactionManager.StartOpenCloseTransaction())
            {
                foreach (var nativeEntity in nativeEntities)
                {
                    // Each native entity is read as a LayerTableRecord through the Cast extension,
                    // for read only; the transaction is not committed because nothing is written.
                    var layerTableRecord = nativeEntity.Cast<LayerTableRecord>(OpenMode.ForRead);
                    list.Add(CreateLayerModel(layerTableRecord, transaction));
                }
            }

            return list;
        }

        protected override IList<FactoryLayerModel> UpdateEntitiesMethod(object nativeDocument, IList<FactoryLayerModel> currentEntities, IList<FactoryLayerModel> updatedEntities)
        {
            var database = nativeDocument as Database;

            if (database == null)
            {
                throw new FactoryDataModelException("LayerHandler.UpdateEntitiesMethod() - not an AutoCAD database.");
            }

            // Entities are paired by position: currentEntities[i] names the layer to change, and
            // updatedEntities[i] supplies its new state.
            if (currentEntities.Count != updatedEntities.Count)
            {
                throw new FactoryDataModelException("LayerHandler.UpdateEntitiesMethod() - input lists are not equal.");
            }

            var list = new List<object>();

            using (Transaction transaction = database.TransactionManager.StartOpenCloseTransaction())
            {
                LayerTable layerTable = (LayerTable)transaction.GetObject(database.LayerTableId, OpenMode.ForWrite);

                for (int i = 0; i < currentEntities.Count; i++)
                {
                    FactoryLayerModel currentEntity = currentEntities[i];
                    FactoryLayerModel updatedEntity = updatedEntities[i];

                    // The layer is looked up by the current LayerName; a different LayerName in
                    // the updated model is not applied.
                    ObjectId existingLayerTableRecordId = layerTable[currentEntity.LayerName];
                    LayerTableRecord layerTableRecord = (LayerTableRecord)transaction.GetObject(existingLayerTableRecordId, OpenMode.ForWrite);

                    // Only IsOff is written, so a frozen layer stays frozen and CreateLayerModel
                    // still reports LayerOn as false for it.
                    layerTableRecord.IsOff = !updatedEntity.LayerOn;

                    // The colour is chosen by priority: ByACI uses ColorIndex, otherwise ByName
                    // uses the colour and book names, otherwise the RGB components are used. For
                    // example, a colour with both flags set is applied as an index colour.
                    if (updatedEntity.LayerColor.ByACI)
                    {
                        layerTableRecord.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, updatedEntity.LayerColor.ColorIndex);
                    }
                    else if (updatedEntity.LayerColor.ByName)
                    {
                        layerTableRecord.Color = Autodesk.AutoCAD.Colors.Color.FromNames(updatedEntity.LayerColor.ColorName, updatedEntity.LayerColor.BookName);
                    }
                    else
                    {
                        layerTableRecord.Color = Autodesk.AutoCAD.Colors.Color.FromRgb(updatedEntity.LayerColor.Red, updatedEntity.LayerColor.Green, updatedEntity.LayerColor.Blue);
                    }

                    // The ids are collected and passed to GetEntitiesMethod after Commit, so the
                    // returned models are read back from the stored records in a new transaction.
                    list.Add(layerTableRecord.Id);
                }

                transaction.Commit();
            }

            return GetEntitiesMethod(list);
        }

        private static FactoryLayerModel CreateLayerModel(LayerTableRecord layer, Transaction transaction)
        {
            FactoryLayerModel model = new FactoryLayerModel();

            // The layer name serves as EntityId, Name and NativeObject, which is how the other
            // methods find the layer again.
            model.EntityId = layer.Name;
            model.Name = layer.Name;
            model.NativeObject = layer.Name;
            model.LayerColor = ColorFromLayer(layer);
            model.LayerName = layer.Name;
            // LayerOn is true only when the layer is neither off nor frozen.
            model.LayerOn = !layer.IsOff && !layer.IsFrozen;

            return model;
        }

        private static FactoryLayerColor ColorFromLayer(LayerTableRecord layer)
        {
            FactoryLayerColor factoryColor = null;

            if (layer.Color.IsByAci)
            {
                // An index colour is converted to a packed RGB value with red in bits 16–23, green
                // in 8–15 and blue in 0–7; e.g. 0x00FF8000 gives red 255, green 128 and blue 0.
                // The index is kept too, so UpdateEntitiesMethod can write it back by index.
                uint color = (UInt32)EntityColor.LookUpRgb((byte)layer.Color.ColorIndex);
                factoryColor = new FactoryLayerColor((Byte)((color >> 16) & 0xFF), (Byte)((color >> 8) & 0xFF), (Byte)(color & 0xFF));
                factoryColor.ByACI = true;
                factoryColor.ColorIndex = layer.Color.ColorIndex;
            }
            else
            {
                // Any other colour method is reduced to its RGB components; neither ByACI nor
                // ByName is set here.
                factoryColor = new FactoryLayerColor(layer.Color.EntityColor.Red, layer.Color.EntityColor.Green, layer.Color.EntityColor.Blue);
            }

            return factoryColor;
        }

        //gets list of layer names
        private static IList<string> GetFactoryLayerNames(Database database, Transaction transaction)
        {
            // The HashSet drops duplicate names when several blocks share a layer.
            HashSet<string> factoryLayerNames = new HashSet<string>();

            BlockTable blockTable = (BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForRead);

            BlockTableRecord modelSpaceRecord = (BlockTableRecord)transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead);

            foreach (ObjectId entId in modelSpaceRecord)
            {
                // The class is compared on the ObjectId before opening, so only block references
                // in model space are opened.
                if (entId.ObjectClass == Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(BlockReference)))
                {
                    BlockReference blockRef = (BlockReference)transaction.GetObject(entId, OpenMode.ForRead);

                    // Only direct model-space references count; blocks nested inside other blocks
                    // are not searched.
                    if (DwgAssetIdentifier.IsAssetInstance(blockRef) || IsSubLayout(blockRef, transaction))
                    {
                        factoryLayerNames.Add(blockRef.Layer.GetOriginalLayerName());
                    }
                }
            }

            return factoryLayerNames.ToList();
        }

        private static bool IsSubLayout(BlockReference blockReference, Transaction transaction)
        {
            // A null reference, or one without a block definition, is not a sub-layout.
            if (blockReference == null || blockReference.BlockTableRecord == ObjectId.Null)
            {
                return false;
            }

            var blockDefinition = (BlockTableRecord)transaction.GetObject(blockReference.BlockTableRecord, OpenMode.ForRead);

            // True only for an attached (not overlay) external reference that is loaded and
            // resolved.
            return blockDefinition.IsFromExternalReference && !blockDefinition.IsFromOverlayReference && !blockDefinition.IsUnloaded && blockDefinition.XrefStatus == Autodesk.AutoCAD.DatabaseServices.XrefStatus.Resolved;
        }
    }
}
