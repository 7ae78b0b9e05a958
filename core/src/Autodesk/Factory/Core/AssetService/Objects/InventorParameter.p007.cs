// The product's own record of an Inventor parameter: the member part 007 uses (missing from the sources).
namespace Autodesk.Factory.Core.AssetService.Objects
{
    public partial class InventorParameter
    {
        /// <summary>Whether the parameter is one of the family's key parameters.</summary>
        public bool IsKey { get; set; }
    }
}
