using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.Design.AssetOperator;
using Xunit;

namespace Factory.Tests.Part010
{
    public class AssetOperatorTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "p010" + Guid.NewGuid().ToString("N"));

        public AssetOperatorTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        [Fact]
        public void Renaming_blocks_takes_the_given_names_and_prefixes_the_others_with_the_family()
        {
            string dwg = Path.Combine(m_dir, "asset.dwg");
            var db = new Database(true, true);
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForWrite);
                foreach (string name in new[] { "Front", "Top" })
                {
                    var block = new BlockTableRecord { Name = name };
                    bt.Add(block);
                    tr.AddNewlyCreatedDBObject(block, true);
                }
                tr.Commit();
            }
            // The operator works on a file path, so the drawing is saved first.
            db.SaveAs(dwg, DwgVersion.Current);

            // "Front" takes its mapped name. "Top" is not in the map and gets the family prefix,
            // giving "F1_Top". Model space keeps its name.
            new InProcessAssetOperator().RenameBlocks(dwg, "F1", new Dictionary<string, string> { { "Front", "X_Front" } });

            // An empty database is used here to read the renamed file from disk.
            var read = new Database(false, true);
            read.ReadDwgFile(dwg, FileShare.Read, true, "");
            var names = new List<string>();
            using (var tr = read.TransactionManager.StartTransaction())
                foreach (ObjectId id in (BlockTable)tr.GetObject(read.BlockTableId, OpenMode.ForRead))
                    names.Add(((BlockTableRecord)tr.GetObject(id, OpenMode.ForRead)).Name);
            Assert.Contains("X_Front", names);
            Assert.Contains("F1_Top", names);
            Assert.Contains(BlockTableRecord.ModelSpace, names);
            Assert.DoesNotContain("Front", names);
        }
    }
}
