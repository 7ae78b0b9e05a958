// The product's own asset data source (missing from the sources): the loaded sources, by kind.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    public partial class AssetDataSource
    {
        private static readonly List<AssetDataSource> s_loaded = new List<AssetDataSource>();

        public AssetDataSource(DataSourceType dataSourceType) { DataSourceType = dataSourceType; }

        public DataSourceType DataSourceType { get; }

        /// <summary>The loaded sources of any of the given kinds.</summary>
        public static IEnumerable<AssetDataSource> GetAll(DataSourceType dataSourceTypes) =>
            s_loaded.Where(s => (s.DataSourceType & dataSourceTypes) != 0).ToList();

        internal static void Load(DataSourceType dataSourceType)
        {
            if (!s_loaded.Any(s => s.DataSourceType == dataSourceType))
                s_loaded.Add(new AssetDataSource(dataSourceType));
        }
    }
}
