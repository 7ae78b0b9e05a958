using Autodesk.Factory.Core.Data.FactoryDataModel;

namespace Autodesk.Factory.Core.FDMUtils
{
    public static partial class FDMUtils
    {
        /// <summary>The layout domain of a factory model; null without a model or a layout domain.</summary>
        public static FactoryDomainModel GetLayoutModel(FactoryModel factoryModel)
        {
            return factoryModel == null ? null : factoryModel.LayoutDomain;
        }
    }
}
