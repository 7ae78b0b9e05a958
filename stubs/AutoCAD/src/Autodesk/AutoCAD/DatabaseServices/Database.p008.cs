// Stand-in for the AutoCAD drawing database API: attaching a drawing as an external reference
// (the stand-in keeps the units of the drawing, not its contents).
using System.IO;
namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed partial class Database
    {
        /// <summary>Adds the block of an external reference to the drawing file (a relative path is taken from this drawing's folder).</summary>
        public ObjectId AttachXref(string fileName, string blockName)
        {
            string fullName = Path.IsPathRooted(fileName) || string.IsNullOrEmpty(Filename) ? fileName : Path.Combine(Path.GetDirectoryName(Filename), fileName);
            var xref = new Database(false, true);
            xref.ReadDwgFile(fullName, FileShare.Read, true, "");
            using (var transaction = TransactionManager.StartTransaction())
            {
                var blockTable = (BlockTable)transaction.GetObject(BlockTableId, OpenMode.ForWrite);
                var record = new BlockTableRecord { Name = blockName };
                ObjectId id = blockTable.Add(record);
                record.Units = xref.Insunits;
                transaction.AddNewlyCreatedDBObject(record, true);
                transaction.Commit();
                return id;
            }
        }
    }
}
