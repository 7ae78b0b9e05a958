/*
 * Publishes an Inventor document that came from AutoCAD as a 3D asset into a local library folder.
 * The constructor builds a PublishContext, lets InventorPublishIO read the document into it, then
 * applies the extrusion settings. ExecuteRequest fills in the target, stages a fresh folder with
 * the DWG copied into a 2d subfolder, attaches a local data source, and writes the result through
 * the same IO object.
 */
using System;
using System.IO;

using Autodesk.Factory.Core.AssetPublish.IO;
using Autodesk.Factory.Core.AssetPublish.Objects;
using Autodesk.Factory.Core.AssetService.Adapters;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.ContentBuilder.Publish.IO;

using Inventor;
using Autodesk.Factory.Common.AssetPublish.IO;

namespace Autodesk.Factory.InvAssetCreator
{
	internal class ACAD_PublishCommand
	{
		#region Member Variables

		private readonly PublishContext  m_context;
		private readonly InventorPublishIO   m_PublishIO;
		#endregion
		
		#region Constructor

		/// <summary>
		/// Public constructor for ACAD_PublishCommand.
		/// </summary>
		public ACAD_PublishCommand(Document document, Acad3dAssetPublishInformation publishInformation)
		{
			m_context = new PublishContext();
			m_context.PublishSettings.UsingCreateNWCModelEXE = false;
			InventorPublishIO publishIO = new InventorPublishIO();
			publishIO.Document = document;
			publishIO.PublishFromACAD = true;
			m_PublishIO = publishIO;
			// Read fills the context from the document. The extrusion and file-structure settings
			// are assigned after it, so their values take precedence over anything Read loaded
			// into them.
			m_PublishIO.Read(m_context);

			m_context.PublishSettings.ExtrusionHeight = publishInformation.ExtrusionHeight;
			m_context.PublishSettings.ExtrusionUnit = publishInformation.ExtrusionUnit;
			m_context.PublishInput.SimplifyFileStructure = false;
		}
		#endregion

		#region Public Methods
		public void ExecuteRequest(string targetFolder, string FamilyID, string dwgFilePath)
		{
			m_context.PublishSettings.IsPublish2D = false;
			m_context.PublishInput.TargetCategoryPath = targetFolder;
			// The staging folder is named after the asset: a target folder Lib and asset name Pump
			// give Lib\Pump, and the DWG then goes to Lib\Pump\2d.
			m_context.TemporaryPublishDirectory = Path.Combine (targetFolder, m_context.PublishInput.AssetName);
			if (Directory.Exists(m_context.TemporaryPublishDirectory))
			{
				// The folder is deleted recursively, so output left from an earlier run with the
				// same asset name is lost before publishing starts.
				Directory.Delete(m_context.TemporaryPublishDirectory, true);
			}
			Directory.CreateDirectory(m_context.TemporaryPublishDirectory);

			string dir2d = Path.Combine (m_context.TemporaryPublishDirectory, "2d");
			Directory.CreateDirectory(dir2d);
			FileInfo fi = new FileInfo (dwgFilePath);
			string t_file = Path.Combine (dir2d, fi.Name);
			// Overwrites any file of the same name in the 2d folder; a missing dwgFilePath makes
			// CopyTo throw.
			fi.CopyTo (t_file, true); 

			if (!string.IsNullOrEmpty(FamilyID))
			{
				// A non-empty FamilyID that is not in a Guid format throws FormatException. Null
				// or empty leaves the family id as Read set it.
				m_context.PublishInput.FamilyID = new Guid(FamilyID);
			}
			// The asset library is the target folder itself, so the working folder already is the
			// asset's library folder.
			AssetDataSource dataSource = new AssetDataSource(DataSourceType.Local, new LocalAssetDataAdapter(targetFolder), false);
			// The data source is initialized before it is handed to the context, so Write gets it
			// ready to use.
			dataSource.Initialize();
			m_context.PublishInput.TargetDataSource = dataSource;

			m_PublishIO.Write(m_context);
		}
		#endregion
	}
}
