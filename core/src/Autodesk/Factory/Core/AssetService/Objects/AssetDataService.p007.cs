// The product's own asset data service: the members part 007 uses (missing from the sources). A
// library's families are its sub-folders, each described by a Family.xml.
using System;
using System.IO;
using Autodesk.Factory.Core.AssetService.Utility;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    public partial class AssetDataService
    {
        /// <summary>
        /// Blocks until the data sources are loaded. LoadDataSources loads them before it returns, so
        /// they are loaded by the time this is called.
        /// </summary>
        public void WaitForDataSourcesLoaded()
        {
        }

        /// <summary>The family with the id from the added libraries' family folders; null when none has it.</summary>
        private Family SearchLibraries(Guid familyId)
        {
            foreach (LibraryInfo library in GetAllAssetLibraries())
            {
                if (!Directory.Exists(library.Path))
                    continue;
                foreach (string folder in Directory.GetDirectories(library.Path))
                {
                    Family family = FamilySerializer.LoadFromFamilyXml(Path.Combine(folder, "Family.xml"));
                    if (family != null && family.Id == familyId)
                        return family;
                }
            }
            return null;
        }
    }
}
