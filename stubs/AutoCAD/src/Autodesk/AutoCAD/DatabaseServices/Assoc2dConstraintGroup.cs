// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>A group of 2D constraints on a work plane and the geometry it holds.</summary>
    [Serializable]
    public class Assoc2dConstraintGroup : AssocAction
    {
        [NonSerialized] private Plane m_workPlane;
        private List<ConstrainedGeometry> m_geometry = new List<ConstrainedGeometry>();
        public Assoc2dConstraintGroup(Plane workPlane) { m_workPlane = workPlane; }
        public Plane WorkPlane => m_workPlane;
        /// <summary>The geometry for the subentity; made when asked, else eInvalidInput when the group does not hold it.</summary>
        public ConstrainedGeometry GetConstrainedGeometry(FullSubentityPath path, bool createIfNotFound)
        {
            var found = m_geometry.Find(g => g.FullSubentityPath.Equals(path));
            if (found != null) return found;
            if (!createIfNotFound) throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidInput);
            UpgradeOpen();
            found = new ConstrainedGeometry(path);
            m_geometry.Add(found);
            return found;
        }
    }
}
