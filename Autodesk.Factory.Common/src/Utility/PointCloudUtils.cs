/*
 * Moves point clouds from Inventor documents into AutoCAD databases. GetPointClouds walks an
 * Inventor document tree and gathers visible point clouds, turning those found in components into
 * proxies in the root document's context. An AutoCAD point cloud is attached in model space and
 * then moved into a block definition named by ComposePointCloudBTRName and marked with
 * "PointCloud" xdata, so the block can be inserted. The boundary helpers build flat four-line
 * rectangles from extents or transformed range boxes. SyncRegionScanVisibility copies region and
 * scan visibility across, converting Inventor GUID strings to the AutoCAD spelling.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Factory.AutoCAD.Core.DwgResources;
using Autodesk.Factory.AutoCAD.Core.Utilities;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.Common.Utility.Inv;

namespace Autodesk.Factory.Common.Utility
{
	public static class PointCloudUtils
	{
		/// <summary>
		/// An Inventor region whose internal name equals this constant is looked up on the AutoCAD
		/// side under _AcadUnassignedRegionGuid instead.
		/// </summary>
		private const string _InvUnassignedRegionGuid = "{00000000-0000-0000-0000-000000000000}";
		private const string _AcadUnassignedRegionGuid = "0";
		#region xData and XRef references.
		// Add connector xData to the block reference.
		internal static void AddPointCloudXdata(BlockReference blockRef)
		{
			XDataUtilities.RegisterApplicationName("FACT_ACAD_ANNOTATION", blockRef.Database);
			using (var xdata = new ResultBuffer())
			{
				xdata.AddValue("FACT_ACAD_ANNOTATION", DxfCode.ExtendedDataRegAppName);
				xdata.AddValue("PointCloud", DxfCode.ExtendedDataAsciiString);
				blockRef.XData = xdata;
			}
		}

		#endregion

		#region Annotation BlockRef Creation

		// Internal helper function to get the point clouds definition table record. This is used
		// to create a block reference of it.
		// id Auto CAD Database.
		internal static string ComposePointCloudBTRName(string assetFamilyId)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat(CultureInfo.InvariantCulture, "FDS_{0}_PointCloud",
				(string.IsNullOrEmpty(assetFamilyId) ? Guid.NewGuid().ToString() : assetFamilyId)
				);
			return sb.ToString();
		}

		// ACE can support loading a pointcloud as a block so that user can use blockswap to replace a pointcloud to
		// another pointcloud internal.
		internal static ObjectId GetOrCreatePointCloudBlockDefintion(Database database, string btrName)
		{
			if (database == null)
			{
				throw new ArgumentNullException(nameof(database));
			}

			if (btrName == null)
			{
				throw new ArgumentNullException(nameof(btrName));
			}


			using (Transaction tr = database.TransactionManager.StartTransaction())
			{
				BlockTable bt = (BlockTable)tr.GetObject(database.BlockTableId, OpenMode.ForWrite);
				foreach (ObjectId id in bt)
				{
					BlockTableRecord btr = tr.GetObject(id, OpenMode.ForRead) as BlockTableRecord;
					if (btr.IsDependent == false &&
						string.Equals(btr.Name, btrName, StringComparison.OrdinalIgnoreCase) &&
						AnnotationUtils.HasAnnotationXData(btr, "PointCloud"))
					{
						return id;
					}
				}

				BlockTableRecord newBTR = new BlockTableRecord();
				newBTR.Name = btrName;
				bt.Add(newBTR);

				// Declares the block's contents to be in meters.
				newBTR.Units = UnitsValue.Meters;
				tr.AddNewlyCreatedDBObject(newBTR, true);

				ObjectId btrId = newBTR.ObjectId;
				AnnotationUtils.AddAnnotationXData(newBTR, "PointCloud", true);

				// Commit the changes and dispose of the transaction
				tr.Commit();

				return btrId;
			}
		}

		#endregion // Annotation BlockRef Creation

		/// <summary>
		/// Only forwards the call; the target takes scale before rotation, so the order of the
		/// arguments is swapped here. The resulting entity is meant to be handed to
		/// MovePointCloudToBlockTableRecord.
		/// </summary>
		internal static ObjectId AttachPointCloudToModelSpace(Database database, string pointCloudFilePath,
			Point3d position, double rotationAroundZ = 0, double dScale = 1)
		{
			return PointCloudEx.AttachPointCloud(pointCloudFilePath, position, dScale, rotationAroundZ, database);
		}

		// Move a PointCloud entity from model space to a Point Cloud Block.
		internal static void MovePointCloudToBlockTableRecord(Database db, ObjectId blkTableRecord, ObjectId pointCloudId)
		{
			using (Transaction tr = db.TransactionManager.StartTransaction())
			{
				BlockTableRecord blkRecord =
					(BlockTableRecord)tr.GetObject(blkTableRecord, OpenMode.ForWrite);
				ObjectIdCollection tmpColl = new ObjectIdCollection();
				tmpColl.Add(pointCloudId);
				blkRecord.AssumeOwnershipOf(tmpColl);
				tr.Commit();
			}
		}

		/// <summary>
		/// Path.GetExtension keeps the dot, and the comparison ignores case, so "scan.RcP" also
		/// counts.
		/// </summary>
		public static bool IsReCapPointCloud(Inventor.PointCloud invPc)
		{
			if (invPc == null)
				throw new ArgumentNullException(nameof(invPc));
			string ext = Path.GetExtension(invPc.SourceFullFileName);
			return string.Equals(ext, ".RCP", StringComparison.OrdinalIgnoreCase) ||
				string.Equals(ext, ".RCS", StringComparison.OrdinalIgnoreCase);
		}

		// Collect all external pointclouds outside from this document. This function
		// will also iterate recursively into subassemblies.
		internal static void GetPointClouds(
			Inventor.Document invDoc, IList<Inventor.PointCloud> pointCloudsList)
		{
			if (invDoc == null)
				throw new ArgumentNullException(nameof(invDoc));
			if (pointCloudsList == null)
				throw new ArgumentNullException(nameof(pointCloudsList));

			GetPointCloudFromDocument(null, invDoc, pointCloudsList);
		}

		// Recursively get pointcloud that visible doc and all the children.
		private static void GetPointCloudFromDocument(
			Inventor.ComponentOccurrence parentOccurrence, Inventor.Document invDoc,
			IList<Inventor.PointCloud> pointCloudsList)
		{
			if (invDoc == null)
				throw new ArgumentNullException(nameof(invDoc));
			if (pointCloudsList == null)
				throw new ArgumentNullException(nameof(pointCloudsList));

			IList<Inventor.PointCloud> thisInvPointClouds = new List<Inventor.PointCloud>();

			if (invDoc is Inventor.AssemblyDocument)
			{
				Inventor.AssemblyDocument invAsmDoc = invDoc as Inventor.AssemblyDocument;
				foreach (Inventor.ComponentOccurrence invCompo in invAsmDoc.ComponentDefinition.Occurrences)
				{
					try
					{
						// A hidden or suppressed occurrence is skipped together with its whole
						// subtree.
						if ((!invCompo.Visible) || invCompo.Suppressed)
							continue;
						if (invCompo.Definition is Inventor.PartComponentDefinition)
						{
							GetPointCloudFromDocument(invCompo, invCompo.Definition.Document as Inventor.Document, thisInvPointClouds);
						}
						else if (invCompo.Definition is Inventor.AssemblyComponentDefinition)
						{
							GetPointCloudFromDocument(invCompo, invCompo.Definition.Document as Inventor.Document, thisInvPointClouds);
						}
					}
					catch (System.Exception)
					{
						// Degenencrated ComponentOccurrence will be aborted and
						// its children will be ignored.
						continue;
					}
				}
			}

			// Then scan for all pointclouds. Actually we only need to do this for part documents meaning the pointcloud only belongs to a part.
			// But this is safer.
			Inventor.PointClouds directPointClouds = DocumentUtils.GetPointClouds(invDoc);
			foreach (Inventor.PointCloud invPointCloud in directPointClouds)
			{
				thisInvPointClouds.Add(invPointCloud);
			}

			foreach (Inventor.PointCloud invPointCloud in thisInvPointClouds)
			{
				if (parentOccurrence != null)
				{
					object proxyPointCloud;
					parentOccurrence.CreateGeometryProxy(invPointCloud, out proxyPointCloud);
					// A cloud whose proxy comes back null or of another type is left out without
					// notice.
					if (proxyPointCloud != null && proxyPointCloud is Inventor.PointCloudProxy)
					{
						pointCloudsList.Add(proxyPointCloud as Inventor.PointCloud);
					}
				}
				else
				{
					pointCloudsList.Add(invPointCloud);
				}
			}
		}

		#region Simplification Utilities

		/// <summary>
		/// Builds a closed rectangle on Z = 0 from the entity's extents, dropping Z. Extents
		/// (0,0,z)–(10,5,z) give lines (0,0)→(10,0)→(10,5)→(0,5)→(0,0), whatever the corner names
		/// say. The lines are new and belong to no database.
		/// </summary>
		internal static IList<Entity> ExtractPointCloudBoundray(PointCloudEx acadPointCloud)
		{
			if (acadPointCloud == null)
				throw new ArgumentNullException(nameof(acadPointCloud));

			IList<Entity> entities = new List<Entity>();

			Extents3d bbox = acadPointCloud.GeomExtents;
			Point3d topLeft = new Point3d(bbox.MinPoint.X, bbox.MinPoint.Y, 0);
			Point3d botRight = new Point3d(bbox.MaxPoint.X, bbox.MaxPoint.Y, 0);
			Point3d topRight = new Point3d(topLeft.X, botRight.Y, 0);
			Point3d botLeft = new Point3d(botRight.X, topLeft.Y, 0);

			entities.Add(new Line(topLeft, botLeft));
			entities.Add(new Line(botLeft, botRight));
			entities.Add(new Line(botRight, topRight));
			entities.Add(new Line(topRight, topLeft));

			return entities;
		}

		private static void GetPointCloudRangeBox(Inventor.PointCloud invPointCloud,
			out Inventor.Point minPt, out Inventor.Point maxPt)
		{
			if (invPointCloud == null)
				throw new ArgumentNullException(nameof(invPointCloud));

			Inventor.Box invBox = invPointCloud.RangeBox;
			minPt = invBox.MinPoint;
			maxPt = invBox.MaxPoint;
		}

		// Calculate a new volume for a list of interested points.
		private static void CalcRange(IList<Inventor.Point> listPoints,
			out Inventor.Point minPt, out Inventor.Point maxPt)
		{
			if (listPoints == null)
				throw new ArgumentNullException(nameof(listPoints));

			Inventor.TransientGeometry transientGeometry = Global.InventorApplication.TransientGeometry;
			double dMaxX = -1E30;
			double dMinX = 1E30;
			double dMaxY = -1E30;
			double dMinY = 1E30;
			double dMaxZ = -1E30;
			double dMinZ = 1E30;
			foreach (Inventor.Point point in listPoints)
			{
				dMinX = Math.Min(point.X, dMinX);
				dMaxX = Math.Max(point.X, dMaxX);
				dMinY = Math.Min(point.Y, dMinY);
				dMaxY = Math.Max(point.Y, dMaxY);
				dMinZ = Math.Min(point.Z, dMinZ);
				dMaxZ = Math.Max(point.Z, dMaxZ);
			}
			minPt = transientGeometry.CreatePoint(dMinX, dMinY, dMinZ);
			maxPt = transientGeometry.CreatePoint(dMaxX, dMaxY, dMaxZ);
		}

		// Get a valid range box for a GeometryProxy pointcloud defintion in a transformed coordinates system.
		internal static void GetPointCloudRangeBox(Inventor.PointCloud invPointCloud, Inventor.Matrix transform,
			out Inventor.Point minPt, out Inventor.Point maxPt)
		{
			if (invPointCloud == null)
				throw new ArgumentNullException(nameof(invPointCloud));
			if (transform == null)
				throw new ArgumentNullException(nameof(transform));

			Inventor.Point minPtOld = null;
			Inventor.Point maxPtOld = null;
			// We need to get the cubic volumn after the range box has been transformed by the
			// transform matrix specified.
			GetPointCloudRangeBox(invPointCloud, out minPtOld, out maxPtOld);

			if (minPtOld == null || maxPtOld == null)
				throw new InvalidProgramException("unexpected error in GetPointCloudRangeBox");

			Inventor.TransientGeometry transientGeometry = Global.InventorApplication.TransientGeometry;
			IList<Inventor.Point> listPoints = new List<Inventor.Point>();
			{
				Inventor.Point ptD1 = transientGeometry.CreatePoint(minPtOld.X, minPtOld.Y, minPtOld.Z);
				ptD1.TransformBy(transform);
				listPoints.Add(ptD1);
				Inventor.Point ptD2 = transientGeometry.CreatePoint(maxPtOld.X, minPtOld.Y, minPtOld.Z);
				ptD2.TransformBy(transform);
				listPoints.Add(ptD2);
				Inventor.Point ptD3 = transientGeometry.CreatePoint(maxPtOld.X, minPtOld.Y, maxPtOld.Z);
				ptD3.TransformBy(transform);
				listPoints.Add(ptD3);
				Inventor.Point ptD4 = transientGeometry.CreatePoint(minPtOld.X, minPtOld.Y, maxPtOld.Z);
				ptD4.TransformBy(transform);
				listPoints.Add(ptD4);
				Inventor.Point ptU1 = transientGeometry.CreatePoint(minPtOld.X, maxPtOld.Y, minPtOld.Z);
				ptU1.TransformBy(transform);
				listPoints.Add(ptU1);
				Inventor.Point ptU2 = transientGeometry.CreatePoint(maxPtOld.X, maxPtOld.Y, minPtOld.Z);
				ptU2.TransformBy(transform);
				listPoints.Add(ptU2);
				Inventor.Point ptU3 = transientGeometry.CreatePoint(maxPtOld.X, maxPtOld.Y, maxPtOld.Z);
				ptU3.TransformBy(transform);
				listPoints.Add(ptU3);
				Inventor.Point ptU4 = transientGeometry.CreatePoint(minPtOld.X, maxPtOld.Y, maxPtOld.Z);
				ptU4.TransformBy(transform);
				listPoints.Add(ptU4);
			}
			// Calculate a new volume with the transformed eight points.
			CalcRange(listPoints, out minPt, out maxPt);
		}

		// Create a boundary of 4 lines from two specified diagnol points.
		internal static IList<Entity> CreateRangBoxBoundary(
			Inventor.Point minPt, Inventor.Point maxPt, double dScale)
		{
			if (minPt == null)
				throw new ArgumentNullException(nameof(minPt));
			if (maxPt == null)
				throw new ArgumentNullException(nameof(maxPt));

			IList<Entity> entities = new List<Entity>();

			Point3d topLeft = new Point3d(minPt.X * dScale, minPt.Y * dScale, 0);
			Point3d botRight = new Point3d(maxPt.X * dScale, maxPt.Y * dScale, 0);
			Point3d topRight = new Point3d(topLeft.X, botRight.Y, 0);
			Point3d botLeft = new Point3d(botRight.X, topLeft.Y, 0);

			entities.Add(new Line(topLeft, botLeft));
			entities.Add(new Line(botLeft, botRight));
			entities.Add(new Line(botRight, topRight));
			entities.Add(new Line(topRight, topLeft));

			return entities;
		}

		public static void SyncRegionScanVisibility(Inventor.PointCloud invPointCloud, PointCloudEx acadPointCloud)
		{
			if (invPointCloud == null)
				throw new ArgumentNullException(nameof(invPointCloud));
			if (acadPointCloud == null)
				throw new ArgumentNullException(nameof(acadPointCloud));

			// AutoCAD items are found by GUID, so regions missing on the AutoCAD side are skipped
			// rather than raising an error.
			List<PointCloudItem> acadPCItems = acadPointCloud.getPointCloudDataList();

			// No item found.
			if (acadPCItems == null)
			{
				return;
			}

			foreach (Inventor.PointCloudRegion invRegion in invPointCloud.Regions)
			{
				string strRegionGuid = invRegion.InternalName;
				if (strRegionGuid == _InvUnassignedRegionGuid)
				{
					strRegionGuid = _AcadUnassignedRegionGuid;
				}
				// "0" has no hyphens, so the unassigned region's name passes through GuidInv2Acad
				// unchanged.
				strRegionGuid = GuidInv2Acad(strRegionGuid);
				PointCloudItem foundItem = acadPCItems.Find(
					delegate (PointCloudItem p)
					{ return string.Compare(p.Guid, strRegionGuid, StringComparison.OrdinalIgnoreCase) == 0; }
				);
				// We need to null checked to prevent raising exceptions from bad data.
				if (foundItem != null)
				{
					acadPointCloud.setRegionVisibility(foundItem.ItemId, invRegion.Visible);
				}
			}

			// Scans are not looked up in the item list; the converted name is passed straight to
			// setScanVisibility.
			foreach (Inventor.PointCloudScan invScan in invPointCloud.Scans)
			{
				acadPointCloud.setScanVisibility(GuidInv2Acad(invScan.InternalName), invScan.Visible);
			}
		}

		internal static void SyncBoxCrops(Inventor.PointCloud invPointCloud, PointCloudEx acadPointCloud)
		{
			if (invPointCloud == null)
				throw new ArgumentNullException(nameof(invPointCloud));
			if (acadPointCloud == null)
				throw new ArgumentNullException(nameof(acadPointCloud));

		}

		/// <summary>
		/// Only swaps separators, for example "1234-ab" → "1234_ab", and keeps any braces. An empty
		/// string also raises ArgumentNullException. GuidAcad2Inv reverses it, which round-trips
		/// only for names that had no underscores.
		/// </summary>
		internal static string GuidInv2Acad(string invPCGuid)
		{
			if (string.IsNullOrEmpty(invPCGuid))
				throw new ArgumentNullException(nameof(invPCGuid));

			return invPCGuid.Replace('-', '_');
		}

		internal static string GuidAcad2Inv(string acadPCGuid)
		{
			if (string.IsNullOrEmpty(acadPCGuid))
				throw new ArgumentNullException(nameof(acadPCGuid));

			return acadPCGuid.Replace('_', '-');
		}
		#endregion //Simplification Utilities
	}
}
