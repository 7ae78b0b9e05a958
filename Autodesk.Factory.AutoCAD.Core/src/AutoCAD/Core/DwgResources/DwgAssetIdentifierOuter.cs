/*
 * Wraps an unmanaged database pointer as a managed AutoCAD Database and turns the hex handle
 * string into an object id. It then passes that id, inside a new transaction, to
 * DwgAssetIdentifier.GetAssetInstanceInfo, which fills the nine string outputs.
 */
using System;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.Factory.AutoCAD.Core.DwgResources {
    public static class DwgAssetIdentifierOuter {

        /// <summary>
        /// Get information about a asset instance
        /// </summary>
        public static void GetAssetInstanceInfo(IntPtr ptrDb, string blockRefHandle,
            out string familyName, out string instanceName, out string instanceId, out string libraryVersion, out string parameters,
            out string instanceProperties, out string nonKeyParameters, out string bbox, out string pivot)
        {
            // Every output starts empty, so callers get empty strings rather than unset values
            // when the handle is not found in the database.
            familyName = string.Empty;
            instanceName = string.Empty;
            instanceId = string.Empty;
            libraryVersion = string.Empty;
            parameters = string.Empty;
            instanceProperties = string.Empty;
            nonKeyParameters = string.Empty;
            bbox = string.Empty;
            pivot = string.Empty;

            // The false argument tells DisposableWrapper.Create that the wrapper does not own the
            // native database.
            var db = (Autodesk.AutoCAD.DatabaseServices.Database)DisposableWrapper.Create(typeof(Autodesk.AutoCAD.DatabaseServices.Database), ptrDb, false);
            // The handle is read as hexadecimal, so "1F" gives 31; a non-hex string makes Convert
            // throw a FormatException.
            var handleValue = Convert.ToInt64(blockRefHandle, 16);
            if (db.TryGetObjectId(new Autodesk.AutoCAD.DatabaseServices.Handle(handleValue), out var blockRefId)) {
                using (var tr = db.TransactionManager.StartTransaction()) {
                    DwgAssetIdentifier.GetAssetInstanceInfo(blockRefId, tr, out familyName, out instanceName, out instanceId, out libraryVersion, out parameters, out instanceProperties, out nonKeyParameters,
                        out bbox, out pivot);
                }
            }
        }
    }
}
