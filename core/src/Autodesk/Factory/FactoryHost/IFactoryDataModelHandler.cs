// The product's own host data model handler contract (missing from the sources), from its callers.
using Autodesk.Factory.Core.Data.FactoryDataModel;

namespace Autodesk.Factory.FactoryHost
{
    public interface IFactoryDataModelHandler
    {
        void UpdateAssetInstanceToLatestVersion(FactoryAssetInstanceModel assetInstance);
    }
}
