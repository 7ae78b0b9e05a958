using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Core.DataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Xunit;

namespace Factory.Tests.Part002
{
    public class LayerHandlerTests
    {
        /// <summary>
        /// The layer name also serves as the entity id and native object, so later calls find the
        /// layer by its name.
        /// </summary>
        static List<FactoryEntity> Layer(string name, bool on, FactoryLayerColor color) =>
            new List<FactoryEntity> { new FactoryLayerModel { Name = name, LayerName = name, EntityId = name, NativeObject = name, LayerOn = on, LayerColor = color } };

        static LayerTableRecord Record(Database db, string name) =>
            (LayerTableRecord)((LayerTable)db.LayerTableId.GetObject(OpenMode.ForRead))[name].GetObject(OpenMode.ForRead);

        [Fact]
        public void LayersAreAddedUpdatedAndDeletedInTheLayerTable()
        {
            var db = new Database(true, true);
            var handler = new LayerHandler();
            // AddEntities returns only the layers it actually made.
            var added = handler.AddEntities(db, Layer("Robots", true, new FactoryLayerColor(255, 0, 0)));
            Assert.Equal("Robots", ((FactoryLayerModel)added.Single()).LayerName);
            Assert.Equal(255, Record(db, "Robots").Color.Red);

            // The first list holds the old layers and the second the new ones: off and blue.
            handler.UpdateEntities(db, Layer("Robots", true, null), Layer("Robots", false, new FactoryLayerColor(0, 0, 255)));
            Assert.True(Record(db, "Robots").IsOff);
            Assert.Equal(255, Record(db, "Robots").Color.Blue);

            // A layer already gone from the table does not stop the deletion of the others.
            var toDelete = Layer("Gone", false, null);
            // Gone comes first, so the missing layer is met before Robots is deleted.
            toDelete.AddRange(Layer("Robots", false, null));
            handler.DeleteEntities(db, toDelete);
            Assert.False(((LayerTable)db.LayerTableId.GetObject(OpenMode.ForRead)).Has("Robots"));
        }

        [Fact]
        public void AnExistingLayerIsNotAddedAgainAndAFrozenIndexColouredLayerReadsAsOffWithItsPaletteColour()
        {
            var db = new Database(true, true);
            var handler = new LayerHandler();
            handler.AddEntities(db, Layer("Conveyors", true, new FactoryLayerColor(1, 2, 3)));
            // A layer that is already in the table is not made again, so nothing is returned.
            Assert.Empty(handler.AddEntities(db, Layer("Conveyors", true, new FactoryLayerColor(9, 9, 9))));

            using (var tr = db.TransactionManager.StartTransaction())
            {
                var layer = (LayerTableRecord)tr.GetObject(((LayerTable)db.LayerTableId.GetObject(OpenMode.ForRead))["Conveyors"], OpenMode.ForWrite);
                // The layer was added with LayerOn true; freezing it alone should make it read as
                // off.
                layer.IsFrozen = true;
                // Index 1 is red in the AutoCAD colour palette, so the read gives index 1 with RGB
                // 255, 0, 0.
                layer.Color = Color.FromColorIndex(ColorMethod.ByAci, 1);
                tr.Commit();
            }
            var read = (FactoryLayerModel)handler.GetEntities(new List<object> { Record(db, "Conveyors").ObjectId }).Single();
            Assert.False(read.LayerOn);
            Assert.True(read.LayerColor.ByACI);
            Assert.Equal((1, 255, 0, 0), (read.LayerColor.ColorIndex, read.LayerColor.Red, read.LayerColor.Green, read.LayerColor.Blue));
        }
    }
}
