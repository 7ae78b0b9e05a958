using System.Collections.Generic;
using System.Collections.ObjectModel;
using Autodesk.Factory.Core.AssetPublish.Utilities;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Design.AssetPublish.Utilities;
using Inventor;
using Xunit;

namespace Factory.Tests.Part010
{
    public class PublishUtilitiesTests
    {
        /// <summary>The utilities the decorator wraps: records what reaches them.</summary>
        private sealed class Recording : IPublishUtilities
        {
            public readonly List<string> Calls = new List<string>();
            public void AddInventorServerObject(InventorServerObject inventorServer) => Calls.Add("AddInventorServerObject");
            public string[] GetThumbnails(Document document) { Calls.Add("GetThumbnails"); return new[] { "t.png" }; }
            public bool HasValidLandingSurface(Document document) { Calls.Add("HasValidLandingSurface"); return true; }
            public bool HasVariants(Document document) { Calls.Add("HasVariants"); return true; }
            public int GetComponentType(Document document) { Calls.Add("GetComponentType"); return 7; }
            public void SetComponentType(Document document, int componentType) => Calls.Add("SetComponentType " + componentType);
            public string CopyAssetFiles(Document document, string familyName, string familyFolder) { Calls.Add("CopyAssetFiles"); return familyFolder + "/" + familyName; }
            public bool UploadToVault(string fullFileName) { Calls.Add("UploadToVault"); return false; }
            public bool AddVariantDataToFamily(Document document, Family family) { Calls.Add("AddVariantDataToFamily"); return true; }
            public bool AddRenamedParameterDataToFamily(Document document, Family family) { Calls.Add("AddRenamedParameterDataToFamily"); return true; }
            public bool GenerateDWF(Document document, string dwfFileFullName) { Calls.Add("GenerateDWF"); return true; }
            public string Get2dAssetVariantOutputDwgFilePath(string strFamilyFolder, string strFamilyName, string variantName) => strFamilyFolder + "/" + variantName + ".dwg";
            public string Get2dAssetOutputDwgFilePath(string strFamilyFolder, string strFamilyName) => strFamilyFolder + "/" + strFamilyName + ".dwg";
            public void DeleteUnwantedFiles(string mgdAssetFolder) => Calls.Add("DeleteUnwantedFiles");
            public void GetVariants(Document document, Collection<Variant> variants) => Calls.Add("GetVariants");
            public void SetVariants(Document document, Collection<Variant> variants) => Calls.Add("SetVariants");
            public void WriteDocumentInfo(Document document, string FullFileName, bool IsPublish2D, int ComponentType) => Calls.Add("WriteDocumentInfo " + IsPublish2D + " " + ComponentType);
            public bool HasDescriptor(Document document) { Calls.Add("HasDescriptor"); return true; }
            public bool GetDescriptorText(Document document, out string descriptorText, out string extendedDescriptorText)
            { descriptorText = "Conveyor"; extendedDescriptorText = "belt"; return true; }
            public void GetAssetPropertiesDataModel(Document document, AssetPropertiesDataModel dataModel) => Calls.Add("GetAssetPropertiesDataModel");
            public void SetAssetPropertiesDataModel(Document document, AssetPropertiesDataModel dataModel) => Calls.Add("SetAssetPropertiesDataModel");
            public PlanarSketch GetUser2dPlanViewSketch(Document document) { Calls.Add("GetUser2dPlanViewSketch"); return null; }
        }

        [Fact]
        public void Convert_publish_answers_thumbnails_surface_variants_and_upload_itself_and_forwards_the_rest()
        {
            var real = new Recording();
            var utilities = new FDPublishUtilities(real, null);

            Assert.Empty(utilities.GetThumbnails(null));
            Assert.False(utilities.HasValidLandingSurface(null));
            Assert.False(utilities.HasVariants(null));
            Assert.False(utilities.AddVariantDataToFamily(null, null));
            Assert.True(utilities.UploadToVault("a.ipt"));
            Assert.Null(utilities.GetUser2dPlanViewSketch(null));
            Assert.Empty(real.Calls);

            Assert.Equal(7, utilities.GetComponentType(null));
            Assert.Equal("lib/Conveyor", utilities.CopyAssetFiles(null, "Conveyor", "lib"));
            Assert.True(utilities.GetDescriptorText(null, out string descriptor, out string extended));
            Assert.Equal("Conveyor", descriptor);
            Assert.Equal("belt", extended);
            // The published copy is always written as having a 2D asset.
            utilities.WriteDocumentInfo(null, "a.ipt", false, 3);
            Assert.Equal(new[] { "GetComponentType", "CopyAssetFiles", "WriteDocumentInfo True 3" }, real.Calls);
        }
    }
}
