/*
 * Drives the layer and floor handlers taken from the registry against the assembly that Layout
 * creates. The layer test adds layers, where a name that differs from an earlier one only by case
 * is dropped, then saves and reopens to read them back, updates them in pairs and deletes one. The
 * floor tests merge floors stored on the document with occurrences that carry factory data, rename
 * an occurrence through an update, and sync names from a FactoryModel. Both handlers reject
 * unpaired update lists and GetEntities on a bare list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Factory.Core.Data.Exceptions;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Autodesk.Factory.Core.DataModel;
using Inventor;
using Xunit;

namespace Factory.Tests.InventorFDM
{
    /// <summary>
    /// The layer and floor jobs, through the handlers registered as the add-in does and called as
    /// InventorFactoryDataModelUtility's AddLayers/UpdateLayers/DeleteLayers/AddFloors/UpdateFloors call them.
    /// </summary>
    public class LayerAndFloorTests
    {
        /// <summary>
        /// Name and LayerName both take the given name, and the assertions compare layers by
        /// LayerName.
        /// </summary>
        private static FactoryLayerModel Layer(string name) => new FactoryLayerModel { Name = name, LayerName = name };

        [Fact]
        public void Layers_are_added_kept_in_the_file_updated_and_deleted()
        {
            using (var layout = new Layout())
            {
                var layers = Layout.Handler(typeof(FactoryLayerModel));
                // walls matches Walls apart from case and is not added, so only two layers come
                // back, in input order.
                var added = layers.AddEntities(layout.Doc, new List<FactoryEntity> { Layer("Walls"), Layer("Robots"), Layer("walls") });
                Assert.Equal(new[] { "Walls", "Robots" }, added.Cast<FactoryLayerModel>().Select(l => l.LayerName));

                layout.Doc.Save();
                // Saving and reopening shows that the layers are kept in the file and not only in
                // memory.
                layout.Reopen();
                var read = layers.GetAllEntities(layout.Doc).Cast<FactoryLayerModel>().ToList();
                Assert.Equal(new[] { "Walls", "Robots" }, read.Select(l => l.LayerName));
                // Each layer read back holds the reopened document as its native layout object.
                Assert.Same(layout.Doc, read[1].NativeLayoutObject);

                // The two lists pair by position: Robots becomes Cells, while Nowhere is not in
                // the document, so its partner Other produces nothing.
                var updated = layers.UpdateEntities(layout.Doc, new List<FactoryEntity> { read[1], Layer("Nowhere") },
                    new List<FactoryEntity> { Layer("Cells"), Layer("Other") });
                Assert.Equal(new[] { "Cells" }, updated.Cast<FactoryLayerModel>().Select(l => l.LayerName));

                // Deleting Walls leaves Cells as the only layer.
                layers.DeleteEntities(layout.Doc, new List<FactoryEntity> { read[0] });
                Assert.Equal(new[] { "Cells" }, layers.GetAllEntities(layout.Doc).Cast<FactoryLayerModel>().Select(l => l.LayerName));
            }
        }

        [Fact]
        public void Layer_handler_rejects_other_objects_and_unpaired_lists()
        {
            using (var layout = new Layout())
            {
                var layers = Layout.Handler(typeof(FactoryLayerModel));
                // A string is not an assembly document, so the handler throws its data model
                // exception.
                Assert.Throws<FactoryDataModelException>(() => layers.GetAllEntities("not a document"));
                // One old entity set against two new ones is an unpaired update, and it throws.
                Assert.Throws<FactoryDataModelException>(() => layers.UpdateEntities(layout.Doc,
                    new List<FactoryEntity> { Layer("A") }, new List<FactoryEntity> { Layer("B"), Layer("C") }));
                Assert.Throws<NotSupportedException>(() => layers.GetEntities(new List<object>()));
            }
        }

        [Fact]
        public void Floors_merge_occurrences_with_the_store_and_update_renames_the_occurrence()
        {
            using (var layout = new Layout())
            {
                // Only Slab carries id f1 with component type 1; Press has type 0 and Plain has no
                // factory data, and neither of them appears among the floors below.
                var floorOcc = layout.Place("Slab", "f1", "1");
                layout.Place("Press", "a1", "0");
                layout.Place("Plain", null, null);
                var floors = Layout.Handler(typeof(FactoryFloor));
                ((IEntityStorage<FactoryFloor>)floors).StoreEntities(layout.Doc, new List<FactoryFloor>
                {
                    new FactoryFloor { EntityId = "f1", Name = "stale" },
                    new FactoryFloor { EntityId = "f2", Name = "Mezzanine" }
                });

                // The stored f1 and the Slab occurrence share an id and merge into one floor, and
                // the stored-only f2 follows, so the order is f1 then f2.
                var all = floors.GetAllEntities(layout.Doc);
                Assert.Equal(new[] { "f1", "f2" }, all.Select(f => f.EntityId));
                Assert.Equal("Slab:1", all[0].Name);          // the occurrence wins over the stored copy
                Assert.Same(floorOcc, all[0].NativeObject);

                // Updating f1 to Ground renames the occurrence itself, and the stored list still
                // holds both ids.
                var updated = floors.UpdateEntities(layout.Doc, new List<FactoryEntity> { all[0] },
                    new List<FactoryEntity> { new FactoryFloor { EntityId = "f1", Name = "Ground" } });
                Assert.Single(updated);
                Assert.Equal("Ground", floorOcc.Name);
                Assert.Equal(new[] { "f1", "f2" }, ((IEntityStorage<FactoryFloor>)floors).GetStoredEntities(layout.Doc).Select(f => f.EntityId));
            }
        }

        [Fact]
        public void A_stored_floor_takes_the_model_name_in_a_sync_and_the_layout_is_then_up_to_date()
        {
            using (var layout = new Layout())
            {
                var floors = Layout.Handler(typeof(FactoryFloor));
                ((IEntityStorage<FactoryFloor>)floors).StoreEntities(layout.Doc, new List<FactoryFloor> { new FactoryFloor { EntityId = "f2", Name = "Mezzanine" } });
                // The model holds f2 under a new name, so the layout needs an update before the
                // sync and matches the model after it.
                var model = new FactoryModel();
                model.Domains.Add(new FactoryLayoutModel { FactoryFloorList = new List<FactoryFloor> { new FactoryFloor { EntityId = "f2", Name = "Upper deck" } } });

                Assert.True(FDM_InventorAPI.FactoryData.NeedToUpdateFromDataModel(layout.Doc, model));
                FDM_InventorAPI.FactoryData.UpdateFromDataModel(layout.Doc, model);
                // After UpdateFromDataModel, the stored floor carries the model's name.
                Assert.Equal("Upper deck", floors.GetAllEntities(layout.Doc).Single().Name);
                Assert.False(FDM_InventorAPI.FactoryData.NeedToUpdateFromDataModel(layout.Doc, model));
            }
        }

        [Fact]
        public void Floor_handler_adds_nothing_and_needs_paired_lists()
        {
            using (var layout = new Layout())
            {
                var floors = Layout.Handler(typeof(FactoryFloor));
                // Adding a floor returns nothing and stores nothing, so GetAllEntities stays empty
                // afterwards.
                Assert.Empty(floors.AddEntities(layout.Doc, new List<FactoryEntity> { new FactoryFloor { EntityId = "f9" } }));
                Assert.Empty(floors.GetAllEntities(layout.Doc));
                Assert.Throws<FactoryDataModelException>(() => floors.UpdateEntities(layout.Doc,
                    new List<FactoryEntity> { new FactoryFloor() }, new List<FactoryEntity> { new FactoryFloor(), new FactoryFloor() }));
                // GetEntities on a plain list is not supported by the floor handler either.
                Assert.Throws<NotSupportedException>(() => floors.GetEntities(new List<object>()));
            }
        }
    }
}
