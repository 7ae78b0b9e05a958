// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using Autodesk.AutoCAD.Colors;
namespace Autodesk.AutoCAD.DatabaseServices
{
    [Serializable]
    public sealed partial class LayerTableRecord : SymbolTableRecord
    {
        private bool m_isOff, m_isHidden;
        private Color m_color = Color.FromColorIndex(ColorMethod.ByAci, 7);
        private ObjectId m_linetype;
        private LineWeight m_lineWeight = LineWeight.ByLayerDefault;
        /// <summary>
        /// Each setter calls UpgradeOpen first, where AutoCAD throws eNotOpenForWrite on an object
        /// opened for read.
        /// </summary>
        public bool IsOff { get => m_isOff; set { UpgradeOpen(); m_isOff = value; } }
        public bool IsHidden { get => m_isHidden; set { UpgradeOpen(); m_isHidden = value; } }
        public Color Color { get => m_color; set { UpgradeOpen(); m_color = value; } }
        public EntityColor EntityColor => m_color.EntityColor;
        public ObjectId LinetypeObjectId { get => m_linetype; set { UpgradeOpen(); m_linetype = value; } }
        public LineWeight LineWeight { get => m_lineWeight; set { UpgradeOpen(); m_lineWeight = value; } }
    }
}
