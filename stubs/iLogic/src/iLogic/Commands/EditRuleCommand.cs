// Stand-in for the iLogic API: opens a rule in the rule editor. There is no rule editor here: the
// request is only recorded (LastEdited).
using Inventor;
using iLogic.RuleStorage;

namespace iLogic.Commands
{
    public static class EditRuleCommand
    {
        public static RuleInDocument LastEdited { get; private set; }

        public static void EditRule(Document document, RuleInDocument rule) => LastEdited = rule;
    }
}
