using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Core.DwgResources;
using Autodesk.Factory.DwgUtils;
using Xunit;

namespace Factory.Tests.Part002
{
    public class HideTests
    {
        /// <summary>
        /// Reads the number of entries in the isolated objects record of the named objects
        /// dictionary.
        /// </summary>
        static int IsolatedCount(Database db)
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var nod = (DBDictionary)tr.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForRead);
                var dict = (DBDictionary)tr.GetObject(nod.GetAt("AEC_ISOLATED_OBJECTS"), OpenMode.ForRead);
                var record = (Xrecord)tr.GetObject(dict.GetAt("AEC_ISOLATED_OBJECTS_XRECORD"), OpenMode.ForRead);
                return record.Data.AsArray().Length;
            }
        }

        static bool Visible(ObjectId id) => ((Entity)id.GetObject(OpenMode.ForRead)).Visible;

        [Fact]
        public void HiddenObjectsAreListedOnceAndShownAgain()
        {
            var db = new Database(true, true);
            var a = Dwg.AddLine(db);
            var b = Dwg.AddLine(db);
            a.HideObject(true);
            // Hiding the same object twice lists it once, so two hidden objects give two entries.
            a.HideObject(true);
            b.HideObject(true);
            Assert.False(Visible(a));
            // A hidden object also carries the isolated objects xdata.
            Assert.True(XDataUtilities.HasXData(a, "AEC_ISOLATEDOBJECTS_XDATA"));
            Assert.Equal(2, IsolatedCount(db));

            // Showing the object again removes both its xdata and its list entry, and leaves the
            // other object listed.
            a.HideObject(false);
            Assert.True(Visible(a));
            Assert.False(XDataUtilities.HasXData(a, "AEC_ISOLATEDOBJECTS_XDATA"));
            Assert.Equal(1, IsolatedCount(db));
        }
    }
}
