// Stand-in for the iLogic API: a document's rules. The stand-in keeps each rule as a string attribute
// (name = rule name, value = rule text) of the document's attribute set "iLogicRules", so rules are
// saved with the document.
using System.Collections.Generic;
using Inventor;

namespace iLogic.RuleStorage
{
    public class DocumentRuleList
    {
        internal const string AttributeSetName = "iLogicRules";
        private readonly Document m_document;

        public DocumentRuleList(Document document) { m_document = document; }

        public bool NameIsUsed(string ruleName) => GetRuleByName(ruleName) != null;

        public RuleInDocument GetRuleByName(string ruleName)
        {
            AttributeSets sets = m_document.AttributeSets;
            if (!sets.get_NameIsUsed(AttributeSetName) || !sets[AttributeSetName].get_NameIsUsed(ruleName))
                return null;
            return new RuleInDocument(m_document, ruleName);
        }

        public IEnumerable<RuleInDocument> Rules
        {
            get
            {
                if (!m_document.AttributeSets.get_NameIsUsed(AttributeSetName))
                    yield break;
                foreach (Attribute a in m_document.AttributeSets[AttributeSetName])
                    yield return new RuleInDocument(m_document, a.Name);
            }
        }

        /// <summary>Adds the rule; false when the name is taken.</summary>
        public bool Add(string ruleName, string ruleText)
        {
            AttributeSets sets = m_document.AttributeSets;
            AttributeSet set = sets.get_NameIsUsed(AttributeSetName) ? sets[AttributeSetName] : sets.Add(AttributeSetName);
            if (set.get_NameIsUsed(ruleName))
                return false;
            set.Add(ruleName, ValueTypeEnum.kStringType, ruleText);
            m_document.Dirty = true;
            return true;
        }

        internal void Remove(string ruleName)
        {
            if (NameIsUsed(ruleName))
            {
                m_document.AttributeSets[AttributeSetName][ruleName].Delete();
                m_document.Dirty = true;
            }
        }
    }
}
