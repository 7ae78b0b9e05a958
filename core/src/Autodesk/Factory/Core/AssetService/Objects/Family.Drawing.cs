// The product's own asset family (missing from the sources).
using System.IO;
using System.Linq;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    public partial class Family
    {
        public bool HasLayerProperty => LayerProperty != null;

        /// <summary>The variant marked as the default one; null when none is.</summary>
        public Variant DefaultVariant => Variants.FirstOrDefault(v => v.IsDefault);

        /// <summary>The family's 2D drawing, named after the family in its folder as publishing writes it.</summary>
        public string DwgFilePath => DirectoryPath == null || Name == null ? null : Path.Combine(DirectoryPath, Name + ".dwg");

        /// <summary>Whether the family has its 2D drawing.</summary>
        public bool Has2DRepresentation => DwgFilePath != null && File.Exists(DwgFilePath);
    }
}
