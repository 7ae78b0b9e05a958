using System;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Core.DwgResources;
using Autodesk.Factory.AutoCAD.Core.Utilities;
using Autodesk.Factory.DwgUtils;
using Autodesk.Factory.FactoryHost;
using Autodesk.Factory.Models;
using Xunit;

namespace Factory.Tests.Part002
{
    public class MigrationTests
    {
        sealed class Host002 : IHostApplicationUtility
        {
            public bool DisplayInCADSupported => true;
            public IDisposable LockActiveDocument(string reason) => new MemoryStream();
            // Part 003 added this to the contract; the migration does not call it.
            public object CreateLayoutFile(string filePath, string templateFilePath, bool visible) => throw new NotSupportedException();
        }

        /// <summary>An asset instance as the 2017 release stored it (data version 1): its asset tag only in an attribute.</summary>
        static ObjectId OldAssetInstance(Database db, string assetTag)
        {
            var id = Blocks.Insert(db, "Press", ObjectId.Null, new Line());
            Blocks.MarkAsAsset(id, "1");
            using (var tr = db.TransactionManager.StartTransaction())
            {
                ((BlockReference)tr.GetObject(id, OpenMode.ForWrite)).AttributeCollection.AppendAttribute(new AttributeReference { Tag = "AssetTag", TextString = assetTag });
                tr.Commit();
            }
            return id;
        }

        [Fact]
        public void AnOldAssetTagAttributeBecomesAnInstancePropertyOnce()
        {
            Host.HostApplicationUtility = new Host002();
            var db = new Database(true, true);
            var id = OldAssetInstance(db, "P-100");

            Assert.True(AssetInstanceDataMigrator.MigrateDatabaseAssetInstanceData(db));
            string properties;
            using (var tr = db.TransactionManager.StartTransaction())
                properties = id.GetAssetInstancePropertyInfo(tr);
            Assert.Contains("P-100", properties);
            Assert.Contains("Asset Tag", properties);
            Assert.False(AssetInstanceDataMigrator.MigrateDatabaseAssetInstanceData(db));
        }

        [Fact]
        public void OnlyAnXrefOfAFactoryLayoutIsTaggedAsASubLayout()
        {
            string folder = Dwg.TempFolder();
            var cell = new Database(true, true);
            using (var tr = cell.TransactionManager.StartTransaction()) { ModelsContainer.Create(cell); tr.Commit(); }
            cell.SaveAs(Path.Combine(folder, "cell.dwg"), DwgVersion.Current);
            new Database(true, true).SaveAs(Path.Combine(folder, "walls.dwg"), DwgVersion.Current);

            var host = new Database(true, true);
            host.SaveAs(Path.Combine(folder, "hall.dwg"), DwgVersion.Current);
            ObjectId cellRef, wallsRef;
            using (var tr = host.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(host), OpenMode.ForWrite);
                cellRef = ms.AppendEntity(new BlockReference(new Autodesk.AutoCAD.Geometry.Point3d(0, 0, 0), host.AttachXref("cell.dwg", "cell")));
                wallsRef = ms.AppendEntity(new BlockReference(new Autodesk.AutoCAD.Geometry.Point3d(0, 0, 0), host.AttachXref("walls.dwg", "walls")));
                tr.Commit();
            }

            Assert.True(AssetInstanceDataMigrator.MigrateDatabaseAssetInstanceData(host));
            using (var tr = host.TransactionManager.StartTransaction())
            {
                Assert.True(SubLayoutUtils.GetFactorySublayoutInfo(cellRef, tr, out _, out string name));
                Assert.Equal("cell", name);
                Assert.False(SubLayoutUtils.GetFactorySublayoutInfo(wallsRef, tr, out _, out _));
            }
        }
    }
}
