// The product's own asset data service: finding a family by its id in the asset libraries (the
// library folders and the loaded local data sources), one family file per asset folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Factory.Core.AssetService.Adapters;
using Autodesk.Factory.Core.AssetService.Utility;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    public partial class AssetDataService
    {
        /// <summary>The family with this id in the added libraries and local data sources, or null when none holds it.</summary>
        private Family SearchLibraries(Guid familyId)
        {
            IEnumerable<string> roots = s_libraries.Select(l => l.Path)
                .Concat(AssetDataSource.GetAll(DataSourceType.Local).Select(s => (s.DataAdapter as LocalAssetDataAdapter)?.RootPath))
                .Where(p => !string.IsNullOrEmpty(p) && Directory.Exists(p))
                .Distinct(StringComparer.OrdinalIgnoreCase);
            foreach (string root in roots)
            {
                foreach (string file in Directory.GetFiles(root, "*.xml", SearchOption.AllDirectories)
                    .Where(f => string.Equals(Path.GetFileName(f), "Family.xml", StringComparison.OrdinalIgnoreCase)))
                {
                    Family family = FamilySerializer.LoadFromFamilyXml(file);
                    if (family != null && family.Id == familyId)
                        return family;
                }
            }
            return null;
        }
    }
}
