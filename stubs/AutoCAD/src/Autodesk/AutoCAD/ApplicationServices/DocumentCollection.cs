// Stand-in for the AutoCAD host's documents (Autodesk.AutoCAD.ApplicationServices): a plain stand-in, no host program.
using System.Collections;
using System.Collections.Generic;
namespace Autodesk.AutoCAD.ApplicationServices
{
    /// <summary>The open documents; the one the host (a test) adds last is the active one.</summary>
    public class DocumentCollection : IEnumerable
    {
        private readonly List<Document> m_documents = new List<Document>();
        public Document MdiActiveDocument { get; set; }
        public int Count => m_documents.Count;
        public void Add(Document document) { m_documents.Add(document); MdiActiveDocument = document; }
        public void Remove(Document document) { m_documents.Remove(document); if (MdiActiveDocument == document) MdiActiveDocument = m_documents.Count == 0 ? null : m_documents[m_documents.Count - 1]; }
        public IEnumerator GetEnumerator() => m_documents.GetEnumerator();
    }
}
