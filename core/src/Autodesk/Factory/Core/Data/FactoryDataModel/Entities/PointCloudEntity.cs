using System.Windows.Media.Media3D;
using System.Xml.Serialization;
using Autodesk.Factory.Collections;

namespace Autodesk.Factory.Core.Data.FactoryDataModel.Entities
{
    /// <summary>
    /// A point cloud attached to a layout: file, placement and scale, layer, visibility, display
    /// settings and the visibility of its regions or scans.
    /// </summary>
    public class PointCloudEntity : FactoryEntity
    {
        public PointCloudEntity()
        {
            Visible = true;
            Scale = 1.0;
            RegionScanVisibility = new SerializableDictionary<string, bool>();
        }

        /// <summary>Copies all stored data of another point cloud entity (not the native object).</summary>
        public PointCloudEntity(PointCloudEntity other)
            : base(other)
        {
            FullPath = other.FullPath;
            LayerName = other.LayerName;
            Visible = other.Visible;
            Position = other.Position;
            Scale = other.Scale;
            Density = other.Density;
            ColorScheme = other.ColorScheme;
            Stylization = other.Stylization;
            IntensityGradient = other.IntensityGradient;
            RegionScanVisibility = new SerializableDictionary<string, bool>();
            if (other.RegionScanVisibility != null)
            {
                foreach (var pair in other.RegionScanVisibility)
                {
                    RegionScanVisibility.Add(pair.Key, pair.Value);
                }
            }
        }

        public string FullPath { get; set; }

        public string LayerName { get; set; }

        public bool Visible { get; set; }

        public Matrix3D Position { get; set; }

        /// <summary>Position with the rotation rows scaled to unit length (scale removed).</summary>
        [XmlIgnore]
        public Matrix3D NormalizedPosition
        {
            get { return PositionNormalizer.Normalize(Position); }
        }

        public double Scale { get; set; }

        public int Density { get; set; }

        public string ColorScheme { get; set; }

        public int Stylization { get; set; }

        public bool IntensityGradient { get; set; }

        /// <summary>Visibility of each region or scan, by name.</summary>
        public SerializableDictionary<string, bool> RegionScanVisibility { get; set; }
    }
}
