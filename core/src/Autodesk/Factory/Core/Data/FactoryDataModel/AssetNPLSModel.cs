
namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>Non-parallel link data stored on an asset instance.</summary>
    public class AssetNPLSModel
    {
        public string NonParallelInstanceIdentifier { get; set; }
    }
}
