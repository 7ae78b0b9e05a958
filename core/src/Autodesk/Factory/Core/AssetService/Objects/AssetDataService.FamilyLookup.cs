using System;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    /// <summary>The asset data service: the families of the asset libraries.</summary>
    public partial class AssetDataService
    {
        public AssetDataSources AssetDataSources { get; } = new AssetDataSources();

        /// <summary>The family with that id from the library folders or the added libraries, or null when none holds it.</summary>
        public Family SearchResult(Guid familyId) => AssetDataSources.GetFamilyById(familyId) ?? SearchLibraries(familyId);
    }
}
