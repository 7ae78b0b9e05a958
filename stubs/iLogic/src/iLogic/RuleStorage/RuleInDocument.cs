// Stand-in for the iLogic API: one rule stored in a document (see DocumentRuleList).
using Autodesk.iLogic.Core.Interfaces;
using Inventor;

namespace iLogic.RuleStorage
{
    public class RuleInDocument : iLogicRule
    {
        private readonly Document m_document;

        internal RuleInDocument(Document document, string name) { m_document = document; Name = name; }

        public string Name { get; }

        public string Text
        {
            get => IsValid() ? m_document.AttributeSets[DocumentRuleList.AttributeSetName][Name].Value as string : null;
            set
            {
                m_document.AttributeSets[DocumentRuleList.AttributeSetName][Name].Value = value;
                m_document.Dirty = true;
            }
        }

        /// <summary>Whether the rule is still stored in its document.</summary>
        public bool IsValid() => new DocumentRuleList(m_document).GetRuleByName(Name) != null;
    }
}
