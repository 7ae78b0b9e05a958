// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>A text style: font file, height, annotative state.</summary>
    [Serializable]
    public sealed class TextStyleTableRecord : SymbolTableRecord
    {
        private string m_fileName = string.Empty;
        private double m_textSize;
        private AnnotativeStates m_annotative = AnnotativeStates.False;
        public string FileName { get => m_fileName; set { UpgradeOpen(); m_fileName = value; } }
        public double TextSize { get => m_textSize; set { UpgradeOpen(); m_textSize = value; } }
        public AnnotativeStates Annotative { get => m_annotative; set { UpgradeOpen(); m_annotative = value; } }
        /// <summary>Styles bound in from an xref carry "xref|name"; the stand-in binds none.</summary>
        public bool IsDependent => Name != null && Name.Contains("|");
    }
}
