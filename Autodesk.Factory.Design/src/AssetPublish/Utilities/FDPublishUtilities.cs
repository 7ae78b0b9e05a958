/*
 * Implements IPublishUtilities as a thin layer over another IPublishUtilities passed to the
 * constructor. Most members pass their arguments unchanged to that wrapped instance and return its
 * result. Thumbnails, landing surface, variant checks, variant data, vault upload and the 2D
 * plan-view sketch are instead answered here with fixed values, without calling it. The publish
 * context is kept alongside it in a read-only field, and a private helper copies a directory tree
 * file by file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Inventor;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Autodesk.Factory.Core.AssetPublish.Utilities;
using Autodesk.Factory.Core.AssetPublish.Objects;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.FactoryHost;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using InventorFactoryUtility;

namespace Autodesk.Factory.Design.AssetPublish.Utilities
{
    public partial class FDPublishUtilities : IPublishUtilities
    {
        private readonly PublishContext m_context;

        public FDPublishUtilities(IPublishUtilities realPublishUtilities, PublishContext context)
        {
            this.RealPublishUtilities = realPublishUtilities;
            this.m_context = context;
        }

        #region IPublishUtilities Members

        /// <summary>
        /// Assigned only in the constructor within this class; every forwarding member dereferences
        /// it, so a null wrapped instance fails at the first forwarded call rather than at
        /// construction.
        /// </summary>
        public IPublishUtilities RealPublishUtilities { get; private set; }

        public void AddInventorServerObject(InventorServerObject inventorServer)
        {
            this.RealPublishUtilities.AddInventorServerObject(inventorServer);
        }

        /// <summary>
        /// Returns an empty array rather than null, so callers can iterate the result without a
        /// null check.
        /// </summary>
        public string[] GetThumbnails(Document document)
        {
            return new string[0];
        }

        /// <summary>
        /// Fixed answer: no document is treated as having a valid landing surface.
        /// </summary>
        public bool HasValidLandingSurface(Document document)
        {
            return false;
        }

        /// <summary>
        /// Fixed answer: variants are never reported, in line with AddVariantDataToFamily below
        /// returning false.
        /// </summary>
        public bool HasVariants(Document document)
        {
            return false;
        }

        public int GetComponentType(Document document)
        {
            return this.RealPublishUtilities.GetComponentType(document);
        }

        public void SetComponentType(Document document, int componentType)
        {
            this.RealPublishUtilities.SetComponentType(document, componentType);
        }
        public string CopyAssetFiles(Document document, string familyName, string familyFolder)
        {
            return this.RealPublishUtilities.CopyAssetFiles(document, familyName, familyFolder);
        }

        /// <summary>
        /// Reports success without uploading anything or touching the file.
        /// </summary>
        public bool UploadToVault(string fullFileName)
        {
            return true;
        }

        /// <summary>
        /// Returns false without changing the family.
        /// </summary>
        public bool AddVariantDataToFamily(Document document, Family family)
        {
            return false;
        }

        public bool AddRenamedParameterDataToFamily(Document document, Family family)
        {
            return this.RealPublishUtilities.AddRenamedParameterDataToFamily(document, family);
        }
        public string Get2dAssetVariantOutputDwgFilePath(string strFamilyFolder, string strFamilyName, string variantName)
        {
            return this.RealPublishUtilities.Get2dAssetVariantOutputDwgFilePath(strFamilyFolder, strFamilyName, variantName);
        }

        /// <summary>
        /// Add For Extract 2D View Information(Asset creat solid and extrac front view to 2d asset)
        /// </summary>
        /// <param name="strFamilyFolder"></param>
        /// <param name="strFamilyName"></param>
        /// <returns></returns>
        public string Get2dAssetOutputDwgFilePath(string strFamilyFolder, string strFamilyName)
        {
            return this.RealPublishUtilities.Get2dAssetOutputDwgFilePath(strFamilyFolder, strFamilyName);
        }
        public void DeleteUnwantedFiles(string mgdAssetFolder)
        {
            this.RealPublishUtilities.DeleteUnwantedFiles(mgdAssetFolder);
        }

        public void GetVariants(Document document, Collection<Variant> variants)
        {
           this.RealPublishUtilities.GetVariants(document, variants);
        }

        public void SetVariants(Document document, Collection<Variant> variants)
        {
            this.RealPublishUtilities.SetVariants(document, variants);
        }

        /// <summary>
        /// The wrapped call always receives true for the 2D-publish flag; the IsPublish2D argument
        /// is not passed on, while the other arguments are.
        /// </summary>
        public void WriteDocumentInfo(Document document, string FullFileName, bool IsPublish2D, int ComponentType)
        {
            this.RealPublishUtilities.WriteDocumentInfo(document, FullFileName, true, ComponentType);
        }

        public bool HasDescriptor(Document document)
        {
            return this.RealPublishUtilities.HasDescriptor(document);
        }

        /// <summary>
        /// Both outs are set to empty first; because they are then passed as out to the wrapped
        /// call, the caller sees the values that call assigns.
        /// </summary>
        public bool GetDescriptorText(Document document, out string descriptorText, out string extendedDescriptorText)
        {
            descriptorText = string.Empty;
            extendedDescriptorText = string.Empty;
            return this.RealPublishUtilities.GetDescriptorText(document, out descriptorText, out extendedDescriptorText);
        }

        #endregion
        /// <summary>
        /// Copies every file in sourceDirName into destDirName, then, when copySubDirs is true,
        /// recurses into each subdirectory with the same flags, so a source holding b/c.txt is
        /// rebuilt as destDirName/b/c.txt.
        /// </summary>
        private void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs, bool overwrite)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            DirectoryInfo[] dirs = dir.GetDirectories();

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: "
                    + sourceDirName);
            }
            if (!Directory.Exists(destDirName))
            {
                // Creating the destination first gives CopyTo a folder to write into;
                // CreateDirectory also creates any missing parent folders.
                Directory.CreateDirectory(destDirName);
            }

            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = System.IO.Path.Combine(destDirName, file.Name);
                // With overwrite false, CopyTo throws an IOException when a file of that name
                // already exists in the destination, stopping the copy partway.
                file.CopyTo(temppath, overwrite);
            }

            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = System.IO.Path.Combine(destDirName, subdir.Name);
                    // Each subdirectory is copied to a folder of the same name under destDirName.
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs, overwrite);
                }
            }
        }


        public void GetAssetPropertiesDataModel(Document document, AssetPropertiesDataModel dataModel)
        {
           this.RealPublishUtilities.GetAssetPropertiesDataModel(document, dataModel);
        }

        public void SetAssetPropertiesDataModel(Document document, AssetPropertiesDataModel dataModel)
        {
            this.RealPublishUtilities.SetAssetPropertiesDataModel(document, dataModel);
        }

        /// <summary>
        /// Returns null: no plan-view sketch is offered.
        /// </summary>
        public Inventor.PlanarSketch GetUser2dPlanViewSketch(Document document)
        {
            return null;
        }
    }
}
