// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
namespace Autodesk.AutoCAD.DatabaseServices
{
    [Serializable]
    public class Xrecord : DBObject
    {
        private TypedValue[] m_data;
        /// <summary>A copy of the values goes in and out, as with the real API.</summary>
        public ResultBuffer Data
        {
            get => m_data == null ? null : new ResultBuffer(m_data);
            set { UpgradeOpen(); m_data = value?.AsArray(); }
        }
    }
}
