// The product's own host publish utilities contract (missing from the sources), written from its callers.
using System.Collections.ObjectModel;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Data.FactoryDataModel;

namespace Autodesk.Factory.Core.AssetPublish.Utilities
{
    /// <summary>What the CAD host does for a publish (the host add-in implements it).</summary>
    public interface IPublishUtilities
    {
        string[] GetThumbnails(Inventor.Document document);
        int GetComponentType(Inventor.Document document);
        void GetAssetPropertiesDataModel(Inventor.Document document, AssetPropertiesDataModel dataModel);
        bool HasDescriptor(Inventor.Document document);
        void GetDescriptorText(Inventor.Document document, out string descriptorText, out string extendedDescriptorText);
        bool HasVariants(Inventor.Document document);
        void GetVariants(Inventor.Document document, Collection<Variant> variants);
        void SetVariants(Inventor.Document document, Collection<Variant> variants);
        bool HasValidLandingSurface(Inventor.Document document);
        Inventor.PlanarSketch GetUser2dPlanViewSketch(Inventor.Document document);
        string CopyAssetFiles(Inventor.Document document, string assetName, string targetDirectory);
        void AddVariantDataToFamily(Inventor.Document document, Family family);
        void AddRenamedParameterDataToFamily(Inventor.Document document, Family family);
        bool GenerateDWF(Inventor.Document document, string dwfFileFullName);
        void WriteDocumentInfo(Inventor.Document document, string fullFileName, bool has2D, int assetType);
        void DeleteUnwantedFiles(string directory);
        string Get2dAssetOutputDwgFilePath(string directory, string assetName);
        string Get2dAssetVariantOutputDwgFilePath(string directory, string assetName, string variantName);
    }
}
