// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>Multi-line text: its contents.</summary>
    [Serializable]
    public class MText : Entity
    {
        private string m_contents = string.Empty;
        /// <summary>The text without formatting codes (the stand-in keeps none).</summary>
        public string Text => m_contents;
        public string Contents { get => m_contents; set { UpgradeOpen(); m_contents = value ?? string.Empty; } }
    }
}
