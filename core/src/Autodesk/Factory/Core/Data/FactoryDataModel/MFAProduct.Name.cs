/*
 * Adds a settable string Name to the product class.
 */
namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    public partial class MFAProduct
    {
        public string Name { get; set; }
    }
}
