// The product's own record of an Inventor parameter handed to the asset properties dialog (missing from the sources).
namespace Autodesk.Factory.Core.AssetService.Objects
{
    /// <summary>A parameter of a family's model: name, expression and units.</summary>
    public partial class InventorParameter
    {
        public string ParameterName { get; set; }
        public string ParameterValue { get; set; }
        public string ParameterExpression { get; set; }
        public string ParameterUnitsType { get; set; }
        public string FactoryName { get; set; }
        /// <summary>The parameter's unit kind as text (for example "Length"), or a column kind name.</summary>
        public string ParameterType { get; set; }
    }
}
