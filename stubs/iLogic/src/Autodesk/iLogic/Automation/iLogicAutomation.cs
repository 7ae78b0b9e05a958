// Stand-in for the iLogic API: the add-in's automation object. Rules are those stored in the
// documents (iLogic.RuleStorage.DocumentRuleList); none is run (there is no rule engine here).
using Autodesk.iLogic.Core.Interfaces;
using Autodesk.iLogic.Interfaces;
using iLogic.RuleStorage;

namespace Autodesk.iLogic.Automation
{
    public class iLogicAutomation : IiLogicAutomation
    {
        private int m_delayedDepth;

        public bool RulesOnEventsEnabled { get; set; } = true;
        /// <summary>Whether rules triggered now would wait for ExitDelayedRuleRunningMode.</summary>
        public bool IsDelayed => m_delayedDepth > 0;

        public void EnterDelayedRuleRunningMode() => m_delayedDepth++;
        public void ExitDelayedRuleRunningMode(bool runPendingRules) { if (m_delayedDepth > 0) m_delayedDepth--; }

        public iLogicRule GetRule(Inventor.Document doc, string ruleName) => new DocumentRuleList(doc).GetRuleByName(ruleName);

        public iLogicRule AddRule(Inventor.Document doc, string ruleName, string ruleText)
        {
            var rules = new DocumentRuleList(doc);
            rules.Add(ruleName, ruleText);
            return rules.GetRuleByName(ruleName);
        }
    }
}
