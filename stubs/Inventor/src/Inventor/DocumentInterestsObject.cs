// Stand-in for the Inventor API: a document's registered interests (a new document has none).
using System.Collections.Generic;

namespace Inventor
{
    internal class DocumentInterestsObject : DocumentInterests
    {
        private readonly HashSet<string> m_interests = new HashSet<string>();

        public bool HasInterest(string ClientId) => m_interests.Contains(ClientId);

        public void Add(string ClientId, string Name)
        {
            m_interests.Add(ClientId);
            if (!string.IsNullOrEmpty(Name))
                m_interests.Add(Name);
        }
    }
}
