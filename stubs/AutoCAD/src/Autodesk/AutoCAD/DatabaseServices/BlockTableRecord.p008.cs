// Stand-in for the AutoCAD drawing database API: a block's units.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed partial class BlockTableRecord
    {
        private UnitsValue m_units;
        public UnitsValue Units { get => m_units; set { UpgradeOpen(); m_units = value; } }
    }
}
