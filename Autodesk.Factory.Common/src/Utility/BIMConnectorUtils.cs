/*
 * Attaches BIM connector data to AutoCAD block references and keeps one shared block definition
 * for them. GetOrCreateBIMConnectorBlockDefintion finds the block record marked with
 * "BIMConnector" annotation xdata, or else creates "Factory_BIMConnector" holding one invisible,
 * position-locked multiline attribute definition. For a reference of that block,
 * AddConnectorAttribute copies the attribute definition into an attribute that shows the
 * connector's text. AddConnectorXdata stores the connector's XML as xdata under the
 * FACT_ACAD_ANNOTATION application.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Factory.AutoCAD.Core.DwgResources;
using Autodesk.Factory.AutoCAD.Core.Utilities;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.Core.BIM;
using Autodesk.Factory.Core.Settings;

namespace Autodesk.Factory.Common.Utility
{
	public static class BIMConnectorUtils
	{
		private const string factBIMConnectorBlockName = "Factory_BIMConnector";
		private const string factBIMConnectorAttributeName = "BIMConnector";

		internal static void AddConnectorXdata(BlockReference blockRef, BIMConnector connector)
		{
			// An xdata application name must be registered in the database before xdata using it
			// can be assigned.
			XDataUtilities.RegisterApplicationName("FACT_ACAD_ANNOTATION", blockRef.Database);
			using (ResultBuffer xdata = new ResultBuffer())
			{
				// The first item must be the registered application name. It is followed by the
				// "BIMConnector" marker and then the connector serialized as XML.
				xdata.AddValue("FACT_ACAD_ANNOTATION", DxfCode.ExtendedDataRegAppName);
				xdata.AddValue(factBIMConnectorAttributeName, DxfCode.ExtendedDataAsciiString);
				xdata.AddValue(connector.ToXMLString(), DxfCode.ExtendedDataAsciiString);
				blockRef.XData = xdata;
			}
		}

		/// <summary>
		/// Expects blockRef to already be in the database inside the given transaction, because it
		/// uses blockRef.Database and adds a new object to that transaction. Only the first
		/// attribute definition found is used; a block with none gets no attribute.
		/// </summary>
		internal static void AddConnectorAttribute(BlockReference blockRef, BIMConnector connector, Transaction transaction)
		{
			BlockTableRecord btr = (BlockTableRecord)transaction.GetObject(blockRef.BlockTableRecord, OpenMode.ForRead);

			foreach (ObjectId id in btr)
			{
				AttributeDefinition attDef = transaction.GetObject(id, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as AttributeDefinition;
				if (attDef != null)
				{
					AttributeReference attRef = new AttributeReference();
					attRef.SetPropertiesFrom(blockRef);
					// Places the attribute by the reference's transform, so it follows the
					// reference's position, rotation and scale.
					attRef.SetAttributeFromBlock(attDef, blockRef.BlockTransform);
					attRef.TextString = connector.ToTextString();

					// Gives the attribute the drawing's current annotation scale when the scales
					// collection and a current scale exist.
					var ac = blockRef.Database.ObjectContextManager.GetContextCollection("ACDB_ANNOTATIONSCALES");
					if (ac != null && ac.CurrentContext != null)
					{
						attRef.AddContext(ac.CurrentContext);
					}

					blockRef.AttributeCollection.AppendAttribute(attRef);
					transaction.AddNewlyCreatedDBObject(attRef, true);
					return;
				}
			}
		}

		#region Annotation BlockRef Creation

		// Internal helper function to get the asset tag definition table record. This is used
		// to create a block reference of it.
		// id Auto CAD Database.
		internal static ObjectId GetOrCreateBIMConnectorBlockDefintion(Database database)
		{
			if (database == null)
			{
				throw new ArgumentNullException(nameof(database));
			}

			using (Transaction tr = database.TransactionManager.StartTransaction())
			{
				// Opened for write because a new record may be added below.
				BlockTable bt = (BlockTable)tr.GetObject(database.BlockTableId, OpenMode.ForWrite);
				foreach (ObjectId id in bt)
				{
					BlockTableRecord btr = tr.GetObject(id, OpenMode.ForRead) as BlockTableRecord;
					// Records coming from external references are dependent and are skipped. Any
					// other record carrying the marker is reused whatever its name, and returning
					// early without Commit leaves the drawing unchanged.
					if (btr.IsDependent == false &&
						AnnotationUtils.HasAnnotationXData(btr, factBIMConnectorAttributeName))
					{
						return id;
					}
				}

				BlockTableRecord newBTR = new BlockTableRecord();
				newBTR.Name = factBIMConnectorBlockName;
				bt.Add(newBTR);
				tr.AddNewlyCreatedDBObject(newBTR, true);

				ObjectId btrId = newBTR.ObjectId;
				AnnotationUtils.AddAnnotationXData(newBTR, factBIMConnectorAttributeName, true);

				const bool invisible = true;
				AttributeDefinition tagATDEF = new AttributeDefinition();
				tagATDEF.Tag = factBIMConnectorAttributeName;
				tagATDEF.Invisible = invisible;
				tagATDEF.Justify = AttachmentPoint.TopLeft;
				tagATDEF.Constant = false;
				tagATDEF.LockPositionInBlock = true;
				tagATDEF.IsMTextAttributeDefinition = true;
				// The height is read from the current annotation settings only when the definition
				// is first created.
				tagATDEF.Height = AnnotationSettings.CurrentSettings.AnnotationFontHeightValue;
				newBTR.AppendEntity(tagATDEF);
				tr.AddNewlyCreatedDBObject(tagATDEF, true);

				tagATDEF.Annotative = AnnotativeStates.False;

				// Commit the changes and dispose of the transaction
				tr.Commit();
				return btrId;
			}
		}
	}
	#endregion
}
