/*
 * Reaches the iLogic add-in through its automation object and runs rules with it. The constructor
 * finds the add-in by client ID among the server's add-ins and keeps its Automation object. The
 * execute methods then call that object late-bound by member name: an external rule file on the
 * active edit document, with or without an argument map, or a named rule stored in a given
 * document.
 */
using System;
using System.Globalization;
using System.Reflection;

using Inventor;
using InventorServer = Inventor.InventorServerObject;

namespace Autodesk.Factory.Common.MachineKit.iLogic
{
    internal sealed class iLogicRuleAutomation
    {
        private const string kiLogicAddinClientId = "{3bdd8d79-2179-4b11-8a5a-257b1c0263ac}";

        private object miLogicRuleAuto;

        public iLogicRuleAutomation()
        {
            miLogicRuleAuto = GetiLogicAutomation(Global.InventorServerObject);
        }

        /// <summary>
        /// The client ID is compared without regard to case, and the first match wins. If no loaded
        /// add-in matches, the result is null.
        /// </summary>
        public static object GetiLogicAutomation(InventorServer app)
        {
            ApplicationAddIns addIns = app.ApplicationAddIns;

            ApplicationAddIn existingAddIn = null;

            foreach (ApplicationAddIn addIn in addIns)
            {
                if (addIn.ClientId.Equals(kiLogicAddinClientId, StringComparison.OrdinalIgnoreCase))
                {
                    existingAddIn = addIn;
                    break;
                }
            }

            return existingAddIn == null ? null : existingAddIn.Automation;
        }

        public void ExecuteExternalRule(string strRulePath)
        {
            ExecuteExternalRule(strRulePath, null);
        }

        /// <summary>
        /// Executes the external rule.
        /// 
        /// Usage(C++):
        /// GetiLogicAutomation();
        /// NameValueMap ruleArguments;
        /// ruleArguments.Add("Base stock height");
        /// RunExternalRuleWithArguments(oDoc, rulePath, ruleArguments);        
        /// </summary>
        /// <param name="strRulePath">Full path to the ilogic rule file (.iLogicVb)</param>
        /// <param name="ruleArguments">The arguments.</param>
        public void ExecuteExternalRule(string strRulePath, NameValueMap ruleArguments)
        {
            Application app = Global.InventorApplication;

            // The automation object is not typed in this code, so its methods are invoked by name
            // through reflection.
            Type otype = miLogicRuleAuto.GetType();

            // The argument map decides which member is called: RunExternalRuleWithArguments when a
            // map is given, and RunExternalRule otherwise.
            if (ruleArguments != null)
            {
                object[] invokeArgs = { app.ActiveEditDocument, strRulePath, ruleArguments };
                otype.InvokeMember("RunExternalRuleWithArguments", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, miLogicRuleAuto, invokeArgs, CultureInfo.CurrentCulture);
            }
            else
            {
                object[] invokeArgs = { app.ActiveEditDocument, strRulePath };
                otype.InvokeMember("RunExternalRule", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, miLogicRuleAuto, invokeArgs, CultureInfo.CurrentCulture);
            }
        }

        public void ExecuteInternalRule(Document doc, string strRuleName)
        {
            Type otype;

            otype = miLogicRuleAuto.GetType();

            object[] invokeArgs = { doc, strRuleName };

            // A null result from RunRule is reported as InvalidOperationException, and any other
            // return value is ignored.
            if (otype.InvokeMember("RunRule", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, miLogicRuleAuto, invokeArgs, CultureInfo.CurrentCulture) == null)
            {
                throw new InvalidOperationException();
            }
        }
    }
}
