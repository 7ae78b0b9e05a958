// The product's own record of an Inventor parameter: the expression part 003 copies.
namespace Autodesk.Factory.Core.AssetService.Objects
{
    public partial class InventorParameter
    {
        public string ParameterExpression { get; set; }
    }
}
