using System.Collections.Generic;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    /// <summary>A variant of a family with its parameter values by name.</summary>
    public class VariantInfo
    {
        public string Name { get; set; }
        public Dictionary<string, VariantParameterInfo> Parameters { get; } = new Dictionary<string, VariantParameterInfo>();
    }
}
