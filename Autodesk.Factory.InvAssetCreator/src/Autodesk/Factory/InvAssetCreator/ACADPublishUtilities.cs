/*
 * Adapts an IPublishUtilities object for publishing from AutoCAD. It holds the wrapped object and
 * an ACADPublisherContext, and most methods pass straight through to the wrapped object. Some
 * answers are fixed here instead: the thumbnail path, the descriptor texts and the descriptor
 * check come from the context or are always true; landing surfaces and variant data are reported
 * as absent; uploads count as done; document info is always written with 2D publishing on.
 * AddInventorServerObject gives both this object and the wrapped one the Inventor server, and
 * ForceLoadRealDwgDlls depends on that call having been made first.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using Autodesk.Factory.Core.AssetPublish.Utilities;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Data.FactoryDataModel;

namespace Autodesk.Factory.InvAssetCreator 
{
	public partial class ACADPublishUtilities
	{
		#region Variables
		/// <summary>
		/// Set once by the constructor. It supplies the thumbnail path and both descriptor strings,
		/// so those answers follow whatever the caller put in the context.
		/// </summary>
		private readonly ACADPublisherContext m_context;
		#endregion
		
		#region Property
		/// <summary>
		/// Only AddInventorServerObject sets this; until then ForceLoadRealDwgDlls has no server to
		/// open its drawing with.
		/// </summary>
		Inventor.InventorServerObject InventorServer {get; set;}

		#endregion
		public ACADPublishUtilities(IPublishUtilities realPublishUtilities,ACADPublisherContext fdsContext)
		{
			RealPublishUtilities = realPublishUtilities;
			m_context = fdsContext;
		}

		/// <summary>
		/// Keeps the server here and passes the same object to the wrapped utilities, so both hold
		/// the same server.
		/// </summary>
		public void AddInventorServerObject (Inventor.InventorServerObject inventorServer)
		{
			InventorServer = inventorServer;
			RealPublishUtilities.AddInventorServerObject(inventorServer);
		}

		public string[] GetThumbnails(Inventor.Document document)
		{
			// The document is ignored. The result is always a one-element array holding the
			// context path, even when that path is null or empty.
			return new string[] {m_context.OutputThumbnailFullpath};
		}

		public bool HasValidLandingSurface(Inventor.Document document)
		{
			return false;
		}

		public bool HasVariants(Inventor.Document document)
		{
			return RealPublishUtilities.HasVariants(document);
		}

		public int GetComponentType(Inventor.Document document)
		{
			return RealPublishUtilities.GetComponentType(document);
		}

		public void SetComponentType(Inventor.Document document, int componentType)
		{
			RealPublishUtilities.SetComponentType(document, componentType);
		}

		public string CopyAssetFiles(Inventor.Document document, string familyName, string familyFolder)
		{
			return RealPublishUtilities.CopyAssetFiles(document,familyName, familyFolder); 
		}

		public bool UploadToVault(string fullFileName)
		{
			return true; // Caller is responsible to upload the result mgd.
		}

		public bool AddVariantDataToFamily(Inventor.Document document, Family family)
		{
			return false;
		}

		public bool AddRenamedParameterDataToFamily(Inventor.Document document, Family family)
		{
			return RealPublishUtilities.AddRenamedParameterDataToFamily(document, family);
		}
		public string Get2dAssetVariantOutputDwgFilePath (string strFamilyFolder, string strFamilyName, string variantName)
		{
			return RealPublishUtilities.Get2dAssetVariantOutputDwgFilePath(strFamilyFolder, strFamilyName, variantName);
		}

		public string Get2dAssetOutputDwgFilePath (string strFamilyFolder, string strFamilyName)
		{
			return RealPublishUtilities.Get2dAssetOutputDwgFilePath(strFamilyFolder, strFamilyName);
		}
		public void DeleteUnwantedFiles(string mgdAssetFolder)
		{
			RealPublishUtilities.DeleteUnwantedFiles(mgdAssetFolder);
		}

		public void GetVariants(Inventor.Document document, Collection<Variant> variants)
		{
			RealPublishUtilities.GetVariants(document, variants);
		}
		
		public void SetVariants(Inventor.Document document, Collection<Variant> variants)
		{
			RealPublishUtilities.SetVariants(document, variants);
		}

		public void WriteDocumentInfo(Inventor.Document document, string FullFileName, bool IsPublish2D, int ComponentType)
		{
			// always publish 2D for 4D ACAD.
			RealPublishUtilities.WriteDocumentInfo(document, FullFileName, true, ComponentType);
		}
		public bool HasDescriptor(Inventor.Document document)
		{
			return true; // let the page to resove the document descripter.
		}
		public bool GetDescriptorText(Inventor.Document document, out string descriptorText, out string extendedDescriptorText)
		{
			// the descriptor here is retrieved from ACADPublisherContext
			descriptorText = m_context.Descriptor;
			extendedDescriptorText = m_context.ExtendedDescriptor;
			return true;
		}
		#region Private Methods
		/// <summary>
		/// Opens a drawing from a template stored beside the running assembly, then closes it at
		/// once without showing it.
		/// </summary>
		private void ForceLoadRealDwgDlls()
		{
			try
			{
				String acadAddInPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				// The template path is relative to the folder of the executing assembly, so the
				// template must be installed in that subfolder.
				string templatePath = Path.Combine(acadAddInPath, @"Inventor Server\Templates\Standard.dwg");

				// If AddInventorServerObject was never called, InventorServer is null here and the
				// exception is caught below.
				Inventor.Document document = InventorServer.Documents.Add(Inventor.DocumentTypeEnum.kDrawingDocumentObject, templatePath, false);
				document.Close(false);
			}
			catch (Exception e)
			{
				// Any failure, such as a missing template or no server, is only written to Trace,
				// and the caller carries on.
				Trace.Write( e.Message);
			}
		}
		// Copy one folder to another folder.
		private void DirectoryCopy (string sourceDirName, string destDirName, bool copySubDirs, bool overwrite )
		{
			// Copies every file at the top level and, when copySubDirs is set, calls itself for
			// each subfolder. Creating the destination when absent means a nested target is built
			// level by level.
			DirectoryInfo dir = new DirectoryInfo( sourceDirName );
			DirectoryInfo[] dirs = dir.GetDirectories();
			if (!dir.Exists)
			{
				throw new DirectoryNotFoundException("Source directory does not exist or could not be found: " + sourceDirName);
			}
			if (!Directory.Exists(destDirName))
			{
				Directory.CreateDirectory(destDirName);
			}
			// Get the files in the directory and copy them to the new location.
			FileInfo[] files = dir.GetFiles();
			foreach(FileInfo file in files)
			{
				string tempPath = System.IO.Path.Combine(destDirName, file.Name);
				// When overwrite is false, CopyTo throws IOException if the destination file
				// already exists.
				file.CopyTo(tempPath, overwrite);
			}
			if (copySubDirs)
			{
				foreach (DirectoryInfo subdir in dirs)
				{
					string tempPath = System.IO.Path.Combine(destDirName, subdir.Name);
					// Passes the same flags down, so overwrite rules apply at every depth.
					DirectoryCopy(subdir.FullName, tempPath, copySubDirs, overwrite);
				}
			}
		}

		public void GetAssetPropertiesDataModel(Inventor.Document document, AssetPropertiesDataModel dataModel)
		{
			RealPublishUtilities.GetAssetPropertiesDataModel(document, dataModel);
		}

		public void SetAssetPropertiesDataModel(Inventor.Document document, AssetPropertiesDataModel dataModel)
		{
			RealPublishUtilities.SetAssetPropertiesDataModel(document, dataModel);
		}
		public Inventor.PlanarSketch GetUser2dPlanViewSketch (Inventor.Document document)
		{
			return RealPublishUtilities.GetUser2dPlanViewSketch(document);
		}

		#endregion
	}
}
