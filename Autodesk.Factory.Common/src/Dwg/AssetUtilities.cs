// The product's own asset drawing helpers (missing from the sources), from their callers.
using System.Collections.Generic;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.Common.Dwg
{
    public static class AssetUtilities
    {
        /// <summary>
        /// Renames the blocks of an asset drawing for a new family: a block named in the dictionary
        /// gets the name given there, any other block (a sheet block) becomes newFamilyId + "_" + its
        /// name. Layout and anonymous blocks ("*..." names) keep their names. The drawing is saved in place.
        /// </summary>
        public static void ModifyBlockNames(string dwgFilePath, string newFamilyId, IDictionary<string, string> oldBlockNamesToNewBlockNames)
        {
            Database database = DatabaseUtilities.LoadDwg(dwgFilePath, false, true);
            if (database == null)
                throw new FileNotFoundException("The asset drawing cannot be read.", dwgFilePath);
            using (database)
            {
                using (Transaction transaction = database.TransactionManager.StartTransaction())
                {
                    var blockTable = (BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForRead);
                    foreach (ObjectId id in blockTable)
                    {
                        var block = (BlockTableRecord)transaction.GetObject(id, OpenMode.ForRead);
                        if (block.Name.StartsWith("*"))
                            continue;
                        string newName;
                        if (oldBlockNamesToNewBlockNames == null || !oldBlockNamesToNewBlockNames.TryGetValue(block.Name, out newName))
                            newName = newFamilyId + "_" + block.Name;
                        if (newName == block.Name)
                            continue;
                        block.UpgradeOpen();
                        block.Name = newName;
                    }
                    transaction.Commit();
                }
                database.SaveAs(dwgFilePath, DwgVersion.Current);
            }
        }
    }
}
