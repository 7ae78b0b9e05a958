using System;
using System.Linq;
using System.IO;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

using Autodesk.Factory.AutoCAD.Core.DwgResources;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.Core.Misc;

namespace Autodesk.Factory.Common.Dwg
{
    /// <summary>
    /// A collection of Overlay Reference methods.
    /// </summary>
    public static class XrefUtilities
    {
        /// <summary>
        /// Overlay Reference identifier.
        /// </summary>
        private const string invOverlayApplicationName = "FACT_3D_DWG_OVERLAY";

        /// <summary>
        /// Determines if an ObjectId is an Overlay Reference
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool IsOverlayRef(ObjectId id)
        {
            // Only block references can carry the overlay marker, so other entity classes and
            // erased or null ids return false without opening a transaction.
            if (id.IsValid && id.ObjectClass == RXObject.GetClass(typeof(BlockReference)))
            {
                // The transaction is never committed; it only scopes the read of the xdata and is
                // rolled back when disposed.
                using (id.Database.TransactionManager.StartTransaction())
                {
                    // A block reference without xdata under the overlay application name is
                    // treated as an ordinary xref, not an overlay reference.
                    if (XDataUtilities.HasXData(id, invOverlayApplicationName, false))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the external reference database scale.  This is used to scale the overlay reference properly.
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="database"></param>
        /// <param name="xrefBtrId"></param>
        /// <returns></returns>
        private static double XrefToDatabaseScale(Transaction trans, Database database, ObjectId xrefBtrId)
        {
            BlockTableRecord xrefBtr = (BlockTableRecord)trans.GetObject(xrefBtrId, OpenMode.ForRead);
            UnitsValue hostUnits = database.Insunits;
            UnitsValue xrefUnits = xrefBtr.Units;

            // Equal units skip the conversion so the scale is exactly 1.0; otherwise the factor
            // maps xref units to host units, for example 25.4 from inches to millimetres.
            return hostUnits == xrefUnits ? 1.0 : UnitsConverter.GetConversionFactor(xrefUnits, hostUnits);
        }

        /// <summary>
        /// Updates an external reference transform.
        /// </summary>
        /// <param name="xrefId">external reference object id</param>
        /// <param name="transformData">12-partition 3x4-matrix transform data</param>
        public static void UpdateXref(ObjectId xrefId, double[] transformData)
        {
            // The matrix is built before the transaction so its translation is already divided by
            // the database unit factor.
            Matrix3d xrefTransform = ConvertToMatrix3d(xrefId.Database, transformData);
            using (Transaction trans = xrefId.Database.TransactionManager.StartTransaction())
            {
                BlockReference xref = (BlockReference)trans.GetObject(xrefId, OpenMode.ForWrite);
                // The unit factor is read before the transform is reset, so the reset cannot
                // change the value that is reapplied.
                double scale = xref.UnitFactor;
                // Resetting to identity first drops the old rotation and position, so repeated
                // updates do not compound transforms.
                xref.BlockTransform = Matrix3d.Identity;
                xref.ScaleFactors = new Scale3d(scale);
                // The new transform is post-multiplied onto the pure unit scale, so the unit scale
                // applies to the geometry before the rotation and translation.
                xref.BlockTransform = xref.BlockTransform.PostMultiplyBy(xrefTransform);
                // Position is set from the translation again, so the insertion point matches the
                // matrix translation exactly and not a scaled version of it.
                xref.Position = new Point3d(xrefTransform.Translation.ToArray());

                trans.Commit();
            }
        }

        /// <summary>
        /// External reference an AutoCAD drawing into the current drawing.
        /// </summary>
        /// <param name="database"></param>
        /// <param name="fileToXref"></param>
        /// <param name="transformData">12-partition 3x4-matrix transform data</param>
        /// <returns>Hexidecimal string value of the ObjectId or Empty if attach fails.</returns>
        public static string AttachXref(Database database, string fileToXref, double[] transformData)
        {
            #region Argument null and file existence checks
            if (database == null)
                throw new ArgumentNullException("database");

            if (String.IsNullOrEmpty(fileToXref))
                throw new ArgumentNullException("fileToXref");

            if (!File.Exists(fileToXref))
                throw new FileNotFoundException(String.Empty, fileToXref);
            #endregion

            // The stored path is made relative to the host drawing's folder before it is used as
            // both the xref path and the xdata string.
            fileToXref = PathUtilities.GetRelativePath(Path.GetDirectoryName(database.Filename), fileToXref, true);

            Matrix3d transform = ConvertToMatrix3d(database, transformData);
            using (Transaction t = database.TransactionManager.StartTransaction())
            {
                // Commas in the path are replaced with underscores so the path can be used as the
                // block name.
                string name = fileToXref.Replace(',', '_');
                ObjectId xrefId = database.AttachXref(fileToXref, name);
                // The scale comes from the newly attached block's units against the host's
                // insertion units, so mixed-unit drawings line up.
                double scale = XrefToDatabaseScale(t, database, xrefId);
                BlockReference xrefRef = new BlockReference(new Point3d(), xrefId);
                xrefRef.ScaleFactors = new Scale3d(scale);
                xrefRef.BlockTransform = xrefRef.BlockTransform.PostMultiplyBy(transform);

                xrefRef.Position = new Point3d(transform.Translation.ToArray());
               
                // Open both the block table for read and the modelspace for write.
                BlockTable blockTable = (BlockTable)t.GetObject
                     (database.BlockTableId, OpenMode.ForRead, false);
                BlockTableRecord modelSpace = (BlockTableRecord)t.GetObject
                    (blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false);
                // The entity is appended to model space before xdata is written and before
                // AddNewlyCreatedDBObject, so it belongs to a database when it is committed.
                modelSpace.AppendEntity(xrefRef);

                // The application name must be registered in the database before xdata under that
                // name can be assigned.
                XDataUtilities.RegisterApplicationName(invOverlayApplicationName, database);
               
                // Write XDATA for invDWGOverlayReference ICE handling support
                using (ResultBuffer resultBuffer = new ResultBuffer())
                {
                    // 1001
                    resultBuffer.AddValue(invOverlayApplicationName, DxfCode.ExtendedDataRegAppName);

                    // Check to see if the xdata is there (if we are doing overlay ref attachment)
                    ResultBuffer newResultBuffer = xrefRef.GetXDataForApplication(invOverlayApplicationName);

                    // we are doing a regular wblock insert, thus no xdata exists
                    if (newResultBuffer == null)
                    {
                        // add 1001
                        newResultBuffer = resultBuffer;
                    }

                    // 1000
                    newResultBuffer.AddValue(fileToXref, DxfCode.ExtendedDataAsciiString);

                    // We are doing an Overlay Reference attachment, we are also doing a regular wblock insert
                    xrefRef.XData = newResultBuffer;
                }

                // The reference is registered with the transaction only after its xdata is set,
                // and it is committed together with the attach.
                t.AddNewlyCreatedDBObject(xrefRef, true);
                t.Commit();

                // The handle is read after commit; the return value is the handle's hexadecimal
                // string.
                return xrefRef.ObjectId.Handle.ToString();
            }
        }

        /// <summary>
        /// Converts a 12-partition 3x4-matrix transform data array to AutoCAD Matrix3d.
        /// </summary>
        /// <param name="database"></param>
        /// <param name="transformData">12-partition 3x4-matrix transform data</param>
        /// <returns></returns>
        public static Matrix3d ConvertToMatrix3d(Database database, double[] transformData)
        {
            // The input array is copied, so the caller's transform data is never changed by the
            // unit scaling.
            double[] scaledTransform = new double[16];
            Array.Copy(transformData, scaledTransform, transformData.Length);
            double scale = DatabaseUtilities.GetUnitsConversionFactor(database);

            // Scale the translation component (top 3x4-matrix)
            scaledTransform[3] /= scale;
            // Elements 3, 7 and 11 are the translation column of the row-major 3x4 layout; only
            // these are divided, so rotation and scale entries stay unitless. For example, with a
            // factor of 10, a translation of 500 becomes 50.
            scaledTransform[7] /= scale;
            scaledTransform[11] /= scale;

            // Matrix3d expects 16 values; the 12-value 3x4 form gets the bottom row 0 0 0 1.
            scaledTransform[15] = 1.0;
            return new Matrix3d(scaledTransform);
        }
    }
}
