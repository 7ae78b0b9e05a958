using System;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.FactoryHost;
using Autodesk.Factory.FileManagementSystem.Common;

namespace Autodesk.Factory.DataManagement
{
    /// <summary>The factory data of layout files on disk.</summary>
    public static class DataManagementSystem
    {
        /// <summary>True for an existing factory layout file.</summary>
        public static bool CanManageData(string layoutFile)
            => !string.IsNullOrEmpty(layoutFile) && FactoryFileManagementSystem.IsFactoryLayoutFile(layoutFile);

        /// <summary>
        /// The factory model of a layout drawing, read from the drawing (opened apart, read only)
        /// by the host's data-model handler; null for other files or with no handler.
        /// </summary>
        public static FactoryModel GetFactoryModelForLayout(string layoutFile)
        {
            if (!CanManageData(layoutFile) || Host.FactoryDataModelHandler == null) return null;
            if (!string.Equals(Path.GetExtension(layoutFile), ".dwg", StringComparison.OrdinalIgnoreCase)) return null;
            using (var database = new Database(false, true))
            {
                database.ReadDwgFile(layoutFile, FileShare.Read, true, null);
                return Host.FactoryDataModelHandler.GetFactoryModelFromCADLayout(database, DomainType.DomainFactory);
            }
        }
    }
}
