// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed partial class LayerTableRecord
    {
        private bool m_isLocked;
        public bool IsLocked { get => m_isLocked; set { UpgradeOpen(); m_isLocked = value; } }
    }
}
namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed partial class LayerTableRecord
    {
        private bool m_isFrozen;
        public bool IsFrozen { get => m_isFrozen; set { UpgradeOpen(); m_isFrozen = value; } }
        /// <summary>Layers bound in from an xref carry "xref|name".</summary>
        public bool IsDependent => Name != null && Name.Contains("|");
    }
}
