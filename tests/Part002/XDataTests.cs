/*
 * Tests XDataUtilities on a line in a new database, using the application name in App. It checks
 * that named values are set, replaced, read and removed, that a named value cannot change its
 * type, that another application's data is kept apart, and that plain strings are appended in
 * order to the application's result buffer.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Core.DwgResources;
using Xunit;

namespace Factory.Tests.Part002
{
    public class XDataTests
    {
        /// <summary>
        /// Application name used as the extended data key in every test here.
        /// </summary>
        const string App = "FACT_TEST";

        [Fact]
        public void NamedValuesAreSetReadReplacedAndRemoved()
        {
            var db = new Database(true, true);
            var id = Dwg.AddLine(db);
            XDataUtilities.SetObjectInXData(id, App, DxfCode.ExtendedDataInteger32, "Count", 3);
            XDataUtilities.SetObjectInXData(id, App, DxfCode.ExtendedDataAsciiString, "Tag", "P-1");
            // Setting Count a second time replaces the 3, so the named read below gives 4.
            XDataUtilities.SetObjectInXData(id, App, DxfCode.ExtendedDataInteger32, "Count", 4);

            Assert.Equal(4, XDataUtilities.GetNamedValueInXData(id, App, DxfCode.ExtendedDataInteger32, "Count"));
            Assert.Equal("P-1", XDataUtilities.GetNamedStringInXData(id, App, "Tag"));
            Assert.True(XDataUtilities.HasXData(id, App));

            XDataUtilities.RemoveXData(id, App);
            Assert.False(XDataUtilities.HasXData(id, App));
            // Once the data is removed, a named lookup answers with null rather than throwing.
            Assert.Null(XDataUtilities.GetNamedStringInXData(id, App, "Tag"));
        }

        [Fact]
        public void ANamedValueKeepsItsTypeAndEachApplicationItsOwnData()
        {
            var db = new Database(true, true);
            var id = Dwg.AddLine(db);
            XDataUtilities.SetObjectInXData(id, App, DxfCode.ExtendedDataInteger32, "Count", 3);
            XDataUtilities.AddStringToXData(id, "FACT_OTHER", "kept");

            // Count was stored as Integer32, so writing it again as an ASCII string throws
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => XDataUtilities.SetObjectInXData(id, App, DxfCode.ExtendedDataAsciiString, "Count", "three"));
            // Removing App's data leaves the data stored under FACT_OTHER in place.
            XDataUtilities.RemoveXData(id, App);
            Assert.True(XDataUtilities.HasXData(id, "FACT_OTHER"));
        }

        [Fact]
        public void ValuesAddedToAnApplicationAccumulateInOrder()
        {
            var db = new Database(true, true);
            var id = Dwg.AddLine(db);
            XDataUtilities.AddStringToXData(id, App, "first");
            XDataUtilities.AddStringToXData(id, App, "second");
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var buffer = tr.GetObject(id, OpenMode.ForRead).GetXDataForApplication(App);
                // The buffer starts with the application name, followed by the two strings in the
                // order they were added.
                Assert.Equal(new object[] { App, "first", "second" }, Array.ConvertAll(buffer.AsArray(), v => v.Value));
                Assert.True(XDataUtilities.ContainsDataInResultBuffer(buffer, DxfCode.ExtendedDataAsciiString, "second"));
            }
        }
    }
}
