using System.Windows.Media.Media3D;
using System.Xml.Serialization;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>
    /// An instance placed in a layout (an asset instance or a sub-layout instance): its name, its
    /// layer and its placement.
    /// </summary>
    public class FactoryInstance : FactoryEntity
    {
        public FactoryInstance()
        {
            Position = Matrix3D.Identity;
        }

        public FactoryInstance(FactoryInstance other)
            : base(other)
        {
            InstanceName = other.InstanceName;
            LayerName = other.LayerName;
            Position = other.Position;
        }

        public string InstanceName { get; set; }

        public string LayerName { get; set; }

        /// <summary>Placement in model units (row vectors, translation in OffsetX/Y/Z).</summary>
        public Matrix3D Position { get; set; }

        /// <summary>Position with the rotation rows scaled to unit length (scale removed).</summary>
        [XmlIgnore]
        public Matrix3D NormalizedPosition
        {
            get { return PositionNormalizer.Normalize(Position); }
        }
    }
}
