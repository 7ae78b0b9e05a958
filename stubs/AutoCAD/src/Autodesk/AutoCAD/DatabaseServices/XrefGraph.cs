// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System.Collections.Generic;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>The host drawing (node 0) and its xrefs.</summary>
    public class XrefGraph
    {
        private readonly List<XrefGraphNode> m_nodes;
        internal XrefGraph(List<XrefGraphNode> nodes) { m_nodes = nodes; }
        public int NumNodes => m_nodes.Count;
        public XrefGraphNode RootNode => m_nodes[0];
        public XrefGraphNode GetXrefNode(int index) => m_nodes[index];
        public XrefGraphNode GetXrefNode(string name) => m_nodes.Find(n => string.Equals(n.Name, name, System.StringComparison.OrdinalIgnoreCase));
    }
}
