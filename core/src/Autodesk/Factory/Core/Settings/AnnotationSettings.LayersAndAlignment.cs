// The product's own annotation settings (missing from the sources), written from its callers.

namespace Autodesk.Factory.Core.Settings
{
    public partial class AnnotationSettings
    {
        /// <summary>The layer asset tags are put on.</summary>
        public string AssetTagLayer { get; set; } = "AssetTag";
        /// <summary>The layer instance properties shown as attributes are put on.</summary>
        public string PropertiesLayer { get; set; } = "Properties";
        public string DescriptorLayer { get; set; } = "Descriptor";
        public AnnotationHorizontalAlignment HorizontalAlignment { get; set; } = AnnotationHorizontalAlignment.Left;
        /// <summary>Whether a property shown as an attribute reads "name: value" rather than the value alone.</summary>
        public bool IncludePropertyName { get; set; }
    }
}
