// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
namespace Autodesk.AutoCAD.DatabaseServices
{
    [Serializable]
    public abstract class SymbolTableRecord : DBObject
    {
        private string m_name;
        public string Name { get => m_name; set { UpgradeOpen(); m_name = value; } }
    }
}
