namespace Autodesk.Factory.Core.AssetService.Objects
{
    /// <summary>A parameter of a family's model: name, expression and units.</summary>
    public partial class InventorParameter
    {
        public string Name { get; set; }
        public string Expression { get; set; }
        public string Units { get; set; }
    }
}
