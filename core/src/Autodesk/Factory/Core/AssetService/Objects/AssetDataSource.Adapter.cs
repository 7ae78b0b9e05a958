// The product's own asset data source: a source reached through a data adapter (a local library
// folder, the cloud), loaded when it is initialised.
using Autodesk.Factory.Core.AssetService.Adapters;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    public partial class AssetDataSource
    {
        public AssetDataSource(DataSourceType dataSourceType, AssetDataAdapter dataAdapter, bool isDefault) : this(dataSourceType)
        {
            DataAdapter = dataAdapter;
            IsDefault = isDefault;
        }

        public AssetDataAdapter DataAdapter { get; }

        public bool IsDefault { get; }

        /// <summary>Adds the source to the loaded ones (once).</summary>
        public void Initialize()
        {
            if (!s_loaded.Contains(this))
                s_loaded.Add(this);
        }
    }
}
