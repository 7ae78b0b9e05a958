// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>The definition of an attached point cloud: its source file and whether it is loaded.</summary>
    [Serializable]
    public class PointCloudDefEx : DBObject
    {
        private string m_sourceFileName, m_activeFileName;
        private bool m_loaded;
        public string SourceFileName { get => m_sourceFileName; set { UpgradeOpen(); m_sourceFileName = value; } }
        /// <summary>The file in use: the source as found on disk.</summary>
        public string ActiveFileName { get => m_activeFileName ?? m_sourceFileName; set { UpgradeOpen(); m_activeFileName = value; } }
        public bool IsLoaded => m_loaded;
        public void load() { UpgradeOpen(); m_loaded = System.IO.File.Exists(ActiveFileName); if (m_loaded) m_activeFileName = System.IO.Path.GetFullPath(ActiveFileName); }
        public void unload() { UpgradeOpen(); m_loaded = false; }
    }
}
