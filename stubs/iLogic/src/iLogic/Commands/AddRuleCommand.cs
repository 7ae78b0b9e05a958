// Stand-in for the iLogic API: adding a rule to a document. False for no document, an empty text or a
// name already used.
using Inventor;
using iLogic.RuleStorage;

namespace iLogic.Commands
{
    public static class AddRuleCommand
    {
        public static bool AddRule(Document document, string ruleName, string ruleText)
        {
            if (document == null || string.IsNullOrEmpty(ruleText))
                return false;
            return new DocumentRuleList(document).Add(ruleName, ruleText);
        }
    }
}
