// Stand-in for the iLogic API: removing a rule from its document.
using Inventor;

namespace iLogic.RuleStorage
{
    public static class DocumentRuleListUtil
    {
        public static void DeleteRule(RuleInDocument rule, Document document) => new DocumentRuleList(document).Remove(rule.Name);
    }
}
