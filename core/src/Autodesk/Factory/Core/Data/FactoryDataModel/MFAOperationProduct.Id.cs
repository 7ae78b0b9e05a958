/*
 * Adds a settable string Id to the operation-product class.
 */
namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    public partial class MFAOperationProduct
    {
        public string Id { get; set; }
    }
}
