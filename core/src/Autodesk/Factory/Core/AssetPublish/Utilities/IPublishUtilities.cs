/*
 * Declares the host-side publish operations that take a model document, so core code can call them
 * without referencing the host add-in. The host registers its implementation in
 * PublishUtilitiesWrapper.Implementation, and callers such as AssetDwgGenerationController reach
 * it only through that property, so it must be set before DWG generation names its drawing files.
 */
using System.Collections.ObjectModel;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Data.FactoryDataModel;

namespace Autodesk.Factory.Core.AssetPublish.Utilities
{
    /// <summary>The host-side steps of publishing an asset from a model document: what the document
    /// carries for the asset (type, descriptor, variants, properties, sketch), copying it into the
    /// family folder and writing the published copy (the host add-in implements it).</summary>
    public interface IPublishUtilities
    {
        void AddInventorServerObject(Inventor.InventorServerObject inventorServer);
        string[] GetThumbnails(Inventor.Document document);
        bool HasValidLandingSurface(Inventor.Document document);
        bool HasVariants(Inventor.Document document);
        int GetComponentType(Inventor.Document document);
        void SetComponentType(Inventor.Document document, int componentType);
        string CopyAssetFiles(Inventor.Document document, string familyName, string familyFolder);
        bool UploadToVault(string fullFileName);
        bool AddVariantDataToFamily(Inventor.Document document, Family family);
        bool AddRenamedParameterDataToFamily(Inventor.Document document, Family family);
        bool GenerateDWF(Inventor.Document document, string dwfFileFullName);
        /// <summary>
        /// AssetDwgGenerationController strips the extension from the returned path to get each
        /// variant's base file name, and the parallel run writes its .xml options and .exitStatus
        /// files beside that base.
        /// </summary>
        string Get2dAssetVariantOutputDwgFilePath(string strFamilyFolder, string strFamilyName, string variantName);
        /// <summary>
        /// Used for the single drawing when there are no variants, with the same extension
        /// stripping.
        /// </summary>
        string Get2dAssetOutputDwgFilePath(string strFamilyFolder, string strFamilyName);
        void DeleteUnwantedFiles(string mgdAssetFolder);
        void GetVariants(Inventor.Document document, Collection<Variant> variants);
        void SetVariants(Inventor.Document document, Collection<Variant> variants);
        void WriteDocumentInfo(Inventor.Document document, string FullFileName, bool IsPublish2D, int ComponentType);
        bool HasDescriptor(Inventor.Document document);
        bool GetDescriptorText(Inventor.Document document, out string descriptorText, out string extendedDescriptorText);
        void GetAssetPropertiesDataModel(Inventor.Document document, AssetPropertiesDataModel dataModel);
        void SetAssetPropertiesDataModel(Inventor.Document document, AssetPropertiesDataModel dataModel);
        Inventor.PlanarSketch GetUser2dPlanViewSketch(Inventor.Document document);
    }
}
