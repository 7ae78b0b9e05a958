// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class Entity
    {
        private bool m_visible = true;
        public bool Visible { get => m_visible; set { UpgradeOpen(); m_visible = value; } }
    }
}
