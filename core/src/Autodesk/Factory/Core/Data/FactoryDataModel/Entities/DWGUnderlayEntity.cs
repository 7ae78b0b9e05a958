using System.Windows.Media.Media3D;
using System.Xml.Serialization;

namespace Autodesk.Factory.Core.Data.FactoryDataModel.Entities
{
    /// <summary>
    /// A DWG file attached to a layout as an underlay (xref in AutoCAD, imported DWG component in
    /// Inventor), with its placement, layer, visibility and optional crop box.
    /// </summary>
    public class DWGUnderlayEntity : FactoryEntity
    {
        public DWGUnderlayEntity()
        {
            Visible = true;
        }

        public string FullPath { get; set; }

        public string LayerName { get; set; }

        public bool Visible { get; set; }

        /// <summary>Placement in model units (translation in row 4, WPF layout).</summary>
        public Matrix3D Position { get; set; }

        /// <summary>Position with the rotation rows scaled to unit length (scale removed).</summary>
        [XmlIgnore]
        public Matrix3D NormalizedPosition
        {
            get { return PositionNormalizer.Normalize(Position); }
        }

        public bool IsCropped { get; set; }

        public Point3D MinCrop { get; set; }

        public Point3D MaxCrop { get; set; }
    }
}
