// Stand-in for the iLogic API: the add-in's automation object. Rules are kept in memory per document;
// none is run (there is no rule engine here).
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Autodesk.iLogic.Core.Interfaces;
using Autodesk.iLogic.Interfaces;

namespace Autodesk.iLogic.Automation
{
    public class iLogicAutomation : IiLogicAutomation
    {
        private readonly ConditionalWeakTable<Inventor.Document, List<Rule>> m_rules = new ConditionalWeakTable<Inventor.Document, List<Rule>>();
        private int m_delayedDepth;

        public bool RulesOnEventsEnabled { get; set; } = true;
        /// <summary>Whether rules triggered now would wait for ExitDelayedRuleRunningMode.</summary>
        public bool IsDelayed => m_delayedDepth > 0;

        public void EnterDelayedRuleRunningMode() => m_delayedDepth++;
        public void ExitDelayedRuleRunningMode(bool runPendingRules) { if (m_delayedDepth > 0) m_delayedDepth--; }

        public iLogicRule GetRule(Inventor.Document doc, string ruleName) => m_rules.GetOrCreateValue(doc).Find(r => r.Name == ruleName);

        public iLogicRule AddRule(Inventor.Document doc, string ruleName, string ruleText)
        {
            var rule = new Rule(ruleName) { Text = ruleText };
            m_rules.GetOrCreateValue(doc).Add(rule);
            return rule;
        }

        private class Rule : iLogicRule
        {
            internal Rule(string name) { Name = name; }
            public string Name { get; }
            public string Text { get; set; }
        }
    }
}
