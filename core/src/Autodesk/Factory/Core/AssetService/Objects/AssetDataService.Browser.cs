// The product's own asset data service: loading the data sources (each kind in the flags once).
using System;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    public partial class AssetDataService
    {
        /// <summary>Which assets the browsers show.</summary>
        public static AssetDataFilter AssetFilter { get; set; }

        public void LoadDataSources(DataSourceType dataSourceType, bool refresh = false, bool wait = false)
        {
            foreach (DataSourceType kind in Enum.GetValues(typeof(DataSourceType)))
            {
                if (kind != DataSourceType.None && (dataSourceType & kind) == kind)
                    AssetDataSource.Load(kind);
            }
        }

        public void Refresh(DataSourceType dataSourceType) => LoadDataSources(dataSourceType, true);
    }
}
