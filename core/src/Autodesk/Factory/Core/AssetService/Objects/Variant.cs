using System.Collections.ObjectModel;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    /// <summary>A named variant of an asset: a set of parameter values.</summary>
    public class Variant
    {
        public string Name { get; set; }
        public Collection<InventorParameter> Parameters { get; set; } = new Collection<InventorParameter>();
    }
}
