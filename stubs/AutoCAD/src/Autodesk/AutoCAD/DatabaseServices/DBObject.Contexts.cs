// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System.Collections.Generic;
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class DBObject
    {
        private List<string> m_contexts;

        /// <summary>Adds a context (an annotation scale) the object is shown in; kept by name.</summary>
        public void AddContext(ObjectContext context)
        {
            UpgradeOpen();
            if (m_contexts == null) m_contexts = new List<string>();
            if (!m_contexts.Contains(context.Name)) m_contexts.Add(context.Name);
        }
    }
}
