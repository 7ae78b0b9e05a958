// The product's own custom property record (missing from the sources), written from its callers.

namespace Autodesk.Factory.Core.AssetService.Objects
{
    /// <summary>A named value of an asset, in a category.</summary>
    public class CustomProperty
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public CustomDataType Type { get; set; }
        public string Category { get; set; }
        /// <summary>Whether the property is shown on the placed asset in the drawing.</summary>
        public bool DisplayInCAD { get; set; }
    }
}
