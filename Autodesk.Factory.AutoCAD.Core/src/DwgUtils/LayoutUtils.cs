using System;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Factory.Core.Misc;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.Core.FDMUtils;
using Autodesk.Factory.Common.Dwg;
using Autodesk.Factory.AutoCAD.Core.DwgResources;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Autodesk.Factory.DwgUtils
{
    /// <summary>
    /// The utility to update/sync the data between the factory layout, which contains facility design, and the associate modeling DWG files
    /// </summary>
    public static class LayoutUtils
    {
        /// <summary>
        /// Xdata application name that tags the references this class manages. Lookup and attach
        /// must use the same name.
        /// </summary>
        public const string Rep3dAppName = "FACT_3D_LAYOUT_REP";

		/// <summary>
		/// Update the reference of a non-factory DWG
		/// </summary>
		/// <param name="database"></param>
		public static void UpdateNonFactoryXref(Database database)
		{
			// Non factory dwg is not stored in GIO
			var nonFactoryDwgFile = FDMSyncUtils.GenerateNonFactoryDwgName(database.Filename);
			// If there is no companion drawing, nothing is attached and any existing reference is
			// left as it is.
			if (!File.Exists(nonFactoryDwgFile))
			{
				return;
			}

			var objectId = GetNonFactoryXref(database, nonFactoryDwgFile);

			// Not avaiable, we will create one
			if (objectId.IsNull)
			{
				objectId = AttachNonFactoryXref(database, nonFactoryDwgFile);
			}
			else
			{
				using (var transaction = database.TransactionManager.StartTransaction())
				{
					// Open the modeling xref
					var xrefReference = (BlockReference)transaction.GetObject(objectId, OpenMode.ForWrite);

					// Since the layout plan is using 3D draggable origin, the size of the modeling dwg is much smaller
					// than plan dwg, so it will make the Plan xref not visible(a fit all will make it doesn't show up either)
					// So move it to the center.
					xrefReference.Position = new Point3d(0, 0, 0);

					// The rotation is reset too, so the reference lines up with the layout's axes
					// at the origin.
					xrefReference.Rotation = 0;
					transaction.Commit();
				}
			}
		}

		/// <summary>
		/// Get the xref for a non-factory dwg, the non-factory dwg is added for referential floor. It is stored on the side of the factory dwg
		/// </summary>
		/// <param name="database"></param>
		/// <param name="xrefPath"></param>
		/// <returns></returns>
		private static ObjectId GetNonFactoryXref(Database database, string xrefPath)
		{
			if (database == null)
			{
				throw new ArgumentNullException(nameof(database));
			}

			if (string.IsNullOrEmpty(xrefPath))
			{
				throw new ArgumentNullException(nameof(xrefPath));
			}

			if (!File.Exists(xrefPath))
			{
				throw new FileNotFoundException(string.Empty, xrefPath);
			}

			// The path is made relative to the layout's folder in the same way as when attaching,
			// so it can match the stored PathName of the xref block.
			xrefPath = PathUtilities.GetRelativePath(Path.GetDirectoryName(database.Filename), xrefPath, true);

			using (var transaction = database.TransactionManager.StartTransaction())
			{
				var table = (BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForRead);
				var modelSpace = (BlockTableRecord)transaction.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForRead);
				foreach (var objectId in modelSpace)
				{
					var blockReference = transaction.GetObject(objectId, OpenMode.ForRead) as BlockReference;
					if (blockReference == null)
					{
						continue;
					}

					// References without the Rep3dAppName xdata are skipped, so xrefs placed by
					// other means are never matched or erased here.
					if (blockReference.GetXDataForApplication(Rep3dAppName) == null)
					{
						continue;
					}

					// Make sure we got the one we want
					var btrId = blockReference.BlockTableRecord;
					if (btrId.IsNull)
					{
						continue;
					}

					var btr = (BlockTableRecord)transaction.GetObject(btrId, OpenMode.ForRead);
					if (string.Compare(btr.PathName, xrefPath, StringComparison.OrdinalIgnoreCase) == 0)
					{
						transaction.Commit();
						return objectId;
					}
					else
					{
						// Only the first tagged reference is checked. If its path differs, it is
						// erased as stale and the loop stops. Returning Null then makes the caller
						// attach a fresh one.
						blockReference.UpgradeOpen();
						blockReference.Erase();
						break;
					}
				}

				transaction.Commit();

				return ObjectId.Null;
			}
		}


		/// <summary>
		/// Attach a new xref to a database
		/// </summary>
		/// <param name="database"></param>
		/// <param name="xrefPath"></param>
		/// <returns></returns>
		private static ObjectId AttachNonFactoryXref(Database database, string xrefPath)
		{
			if (database == null)
			{
				throw new ArgumentNullException(nameof(database));
			}

			if (string.IsNullOrEmpty(xrefPath))
			{
				throw new ArgumentNullException(nameof(xrefPath));
			}

			if (!File.Exists(xrefPath))
			{
				throw new FileNotFoundException(string.Empty, xrefPath);
			}

			xrefPath = PathUtilities.GetRelativePath(Path.GetDirectoryName(database.Filename), xrefPath, true);

			using (var transaction = database.TransactionManager.StartTransaction())
			{
				// 1 Create the xref block in the table
				var blockName = xrefPath.Replace(',', '_');
				// The block name is the relative path with commas replaced by underscores, for
				// example "..\a,b.dwg" becomes "..\a_b.dwg".
				var id = database.AttachXref(xrefPath, blockName);

				// 2 Update the references
				using (var reference = new BlockReference(Point3d.Origin, id))
				{
					// Adjust as the layout units
					reference.ScaleFactors = new Scale3d(reference.UnitFactor);

					var table = (BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForRead, false);
					var modelSpace = (BlockTableRecord)transaction.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false);
					modelSpace.AppendEntity(reference);

					// Update the xdata at the same time.
					// Reference path is registered. SaveFilePath is just used to store in data.
					XDataUtilities.RegisterApplicationName(Rep3dAppName, database);
					using (var buffer = new ResultBuffer())
					{
						buffer.AddValue(Rep3dAppName, DxfCode.ExtendedDataRegAppName);

						// A freshly created reference normally has no xdata yet, so the new buffer
						// holding only the application name is used.
						var existedBuffer = reference.GetXDataForApplication(Rep3dAppName);

						// should assign it to use the existed one, otherwise it will override the one stored in DWG
						if (existedBuffer == null)
						{
							existedBuffer = buffer;
						}

						// The xdata holds the application name followed by the relative path.
						existedBuffer.AddValue(xrefPath, DxfCode.ExtendedDataAsciiString);
						reference.XData = existedBuffer;
					}

					// The reference must already be appended to model space before it is
					// registered with the transaction. The commit then makes both persistent.
					transaction.AddNewlyCreatedDBObject(reference, true);

					transaction.Commit();
				}

				return id;
			}
		}

		/// <summary>
		/// Compares the path against Document.Name by exact, case-sensitive string equality. If
		/// several documents match, the last one wins. Returns null when none is open.
		/// </summary>
		public static Document GetOpenedDocument(string documentPath)
		{
			Document document = null;
			foreach (var item in Application.DocumentManager)
			{
				var doc = item as Document;
				if (documentPath == doc.Name)
				{
					document = doc;
				}
			}

			return document;
		}
	}
}
