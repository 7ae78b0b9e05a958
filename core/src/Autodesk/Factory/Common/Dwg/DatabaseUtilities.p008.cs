using System;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.Common.Dwg
{
    public static partial class DatabaseUtilities
    {
        /// <summary>The drawing file read into a database of its own (no document); null when it cannot be read.</summary>
        public static Database LoadDwg(string fileName, bool readOnly, bool allowCPConversion)
        {
            var database = new Database(false, true);
            try
            {
                database.ReadDwgFile(fileName, readOnly ? FileShare.Read : FileShare.ReadWrite, allowCPConversion, "");
                return database;
            }
            catch (Exception)
            {
                database.Dispose();
                return null;
            }
        }
    }
}
