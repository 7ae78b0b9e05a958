using System.Xml.Serialization;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>
    /// A layer of a layout: name, colour, on/off and whether its colour also applies to 3D assets.
    /// </summary>
    public class FactoryLayerModel : FactoryEntity
    {
        public FactoryLayerModel()
        {
            LayerOn = true;
            LayerColor = new FactoryLayerColor();
        }

        public string LayerName { get; set; }

        public FactoryLayerColor LayerColor { get; set; }

        public bool LayerOn { get; set; }

        public bool ApplyColorTo3DAssets { get; set; }

        /// <summary>The host document (layout) the layer belongs to.</summary>
        [XmlIgnore]
        public object NativeLayoutObject { get; set; }
    }
}
