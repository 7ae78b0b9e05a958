// Stand-in for the iLogic API: the add-in's automation interface (rules of a document, rule running on events).
using Autodesk.iLogic.Core.Interfaces;

namespace Autodesk.iLogic.Interfaces
{
    public interface IiLogicAutomation
    {
        bool RulesOnEventsEnabled { get; set; }
        void EnterDelayedRuleRunningMode();
        void ExitDelayedRuleRunningMode(bool runPendingRules);
        iLogicRule GetRule(Inventor.Document doc, string ruleName);
        iLogicRule AddRule(Inventor.Document doc, string ruleName, string ruleText);
    }
}
