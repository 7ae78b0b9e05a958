// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed partial class LayerTableRecord
    {
        private bool m_isLocked;
        public bool IsLocked { get => m_isLocked; set { UpgradeOpen(); m_isLocked = value; } }
    }
}
