using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Core.DataModel;
using Autodesk.Factory.Core.Data.Exceptions;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Xunit;

namespace Factory.Tests.Part002
{
    public class FloorHandlerTests
    {
        /// <summary>
        /// Each floor takes its id and name from the string, so lists built from the same ids stand
        /// for the same floors.
        /// </summary>
        static List<FactoryEntity> Floors(params string[] ids) =>
            ids.Select(id => (FactoryEntity)new FactoryFloor { EntityId = id, Name = "Floor " + id }).ToList();

        [Fact]
        public void FloorsAreAddedUpdatedAndDeletedInTheDrawingAndKeptInItsFile()
        {
            var db = new Database(true, true);
            var handler = new FloorHandler();
            handler.AddEntities(db, Floors("a", "b"));
            var renamed = Floors("b");
            renamed[0].Name = "Mezzanine";
            // The old and new lists pair up by position; only floor b is renamed.
            handler.UpdateEntities(db, Floors("b"), renamed);
            handler.DeleteEntities(db, Floors("a"));

            string file = Path.Combine(Dwg.TempFolder(), "hall.dwg");
            // Saving and reading the file into a second database shows that floors are kept in the
            // drawing file, not only in memory.
            db.SaveAs(file, DwgVersion.Current);
            // A database made with false has no default contents and is then filled by
            // ReadDwgFile.
            var read = new Database(false, true);
            read.ReadDwgFile(file, FileShare.Read, true, null);

            var floors = handler.GetAllEntities(read);
            Assert.Equal(new[] { "b" }, floors.Select(f => f.EntityId));
            Assert.Equal("Mezzanine", floors[0].Name);
        }

        [Fact]
        public void AddingAFloorWithAStoredIdReplacesItAndKeepsTheOthers()
        {
            var db = new Database(true, true);
            var handler = new FloorHandler();
            handler.AddEntities(db, Floors("a", "b"));
            var again = Floors("a");
            again[0].Name = "Ground";
            // Adding a second time, with an id that is already stored, replaces the old floor
            // instead of adding a duplicate.
            handler.AddEntities(db, again);

            var floors = handler.GetAllEntities(db);
            // The replaced floor a now comes after b: it is removed from its old place and added
            // at the end.
            Assert.Equal(new[] { "b", "a" }, floors.Select(f => f.EntityId));
            Assert.Equal("Ground", floors[1].Name);
        }

        [Fact]
        public void UpdateRefusesUnequalListsADrawingWithoutFloorsAndOtherDocuments()
        {
            var db = new Database(true, true);
            var handler = new FloorHandler();
            Assert.Empty(handler.GetAllEntities(db));
            // Updating a drawing that holds no floors throws.
            Assert.Throws<FactoryDataModelException>(() => handler.UpdateEntities(db, Floors("a"), Floors("a")));
            handler.AddEntities(db, Floors("a"));
            // Old and new lists of different lengths throw.
            Assert.Throws<FactoryDataModelException>(() => handler.UpdateEntities(db, Floors("a"), Floors("a", "b")));
            // Anything that is not a drawing database throws the same exception type.
            Assert.Throws<FactoryDataModelException>(() => handler.GetAllEntities("not a drawing"));
        }

        [Fact]
        public void DeletingAnUnknownFloorLeavesTheStoredOnes()
        {
            var db = new Database(true, true);
            var handler = new FloorHandler();
            handler.AddEntities(db, Floors("a"));
            // An id that is not stored is skipped, not an error.
            handler.DeleteEntities(db, Floors("x"));
            Assert.Single(handler.GetAllEntities(db));
        }
    }
}
