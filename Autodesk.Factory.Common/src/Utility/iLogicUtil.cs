using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using global::iLogic;
using global::iLogic.Commands;
using global::iLogic.Panel;
using global::iLogic.RuleStorage;
using Autodesk.Factory.Common.AssetProperties.Views;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Autodesk.iLogic.Core.Interfaces;
using UiBuilderStorage = Autodesk.iLogic.Core.UiBuilderStorage;
using Autodesk.iLogic.Interfaces;
using Inventor;
using Autodesk.Factory.Common.Properties;
using System.Windows.Controls;

namespace Autodesk.Factory.Common.Utility.Inv
{
    /// <summary>
    /// Runs and edits iLogic rules in whichever document is active in the host when the call is
    /// made.
    /// </summary>
    public static class iLogicUtil
    {
        /// <summary>
        /// Makes an attempt to activate the iLogic plugin
        /// </summary>
        /// <returns>true if we were able to activate the iLogic plugin</returns>
        public static bool LoadiLogic()
        {
            InventorServerObject factoryHost = Global.InventorServerObject;
            if (factoryHost == null)
            {
                return false;
            }

            ApplicationAddIns inventorAddIns = factoryHost.ApplicationAddIns;
            if (inventorAddIns == null)
            {
                return false;
            }

            // Looks up the iLogic add-in by its fixed class id. When it is absent, the method
            // returns false instead of throwing.
            ApplicationAddIn iLogicAddIn = inventorAddIns.get_ItemById("{3BDD8D79-2179-4B11-8A5A-257B1C0263AC}");
            if (iLogicAddIn != null && !iLogicAddIn.Activated)
            {
                try
                {
                    iLogicAddIn.Activate();
                }
                catch (System.Exception)
                {
                    // A failed activation is reported as false rather than passed on to the
                    // caller.
                    return false;
                }
            }
            return iLogicAddIn == null ? false : iLogicAddIn.Activated;
        }

        /// <summary>
        /// Determines if there is a rule with the passed in name in the active Inventor document.
        /// </summary>
        /// <param name="ruleName">The name to search for.</param>
        /// <returns>true if there is already a rule with that name, false if there is not.</returns>
        public static bool DoesRuleExist(string ruleName)
        {
            // With no active document the rule list is null, and false is returned.
            DocumentRuleList rules = GetActiveDocumentRules();

            return rules != null && rules.NameIsUsed(ruleName);
        }

        /// <summary>
        /// Gets the text of the rule with the specified name.
        /// </summary>
        /// <param name="ruleName">Name of the rule to find. Rule names are unique per document in iLogic. The rule must be an actual rule created by iLogic or NULL or empty string is returned.</param>
        /// <returns>The text of the rule.</returns>
        public static string GetRuleText(string ruleName)
        {
            iLogicRule rule = StandardAddInServer.Instance.ExternalApi.GetRule(GetActiveDocument(), ruleName);
            if (rule != null)
                return rule.Text;
            else
                return null;
        }

        /// <summary>
        /// Sets the text of the rule with the specified name. If the rule does not exist, a new rule with the specified name is created and text is set.
        /// </summary>
        /// <param name="ruleName">Name of the rule to update or create. Rule names are unique per document in iLogic. Name can be NULL or empty string to unset the rule name when the iLogic interface is used.</param>
        /// <param name="ruleText">The text to assign to the rule.</param>
        public static void SetRuleText(string ruleName, string ruleText)
        {
            Document doc = GetActiveDocument();
            IiLogicAutomation api = StandardAddInServer.Instance.ExternalApi;
            iLogicRule rule = api.GetRule(doc, ruleName);
            // A missing rule is created. An existing rule is written only when the text differs,
            // so an unchanged document isn't marked modified.
            if (rule == null)
            {
                api.AddRule(doc, ruleName, ruleText);
            }
            else if (rule.Text != ruleText)
            {
                rule.Text = ruleText;
            }
        }

        /// <summary>
        /// Adds a rule to the active document.
        /// </summary>
        /// <param name="ruleName">The name of the rule.</param>
        /// <param name="ruleText">The text of the rule to be added.</param>
        /// <returns>False if the rule add failed, an empty rule text was passed in (not an exception), or there is no active document. True otherwise.</returns>
        private static bool AddRule(string ruleName, string ruleText)
        {
            return AddRuleCommand.AddRule(GetActiveDocument(), ruleName, ruleText);
        }

        /// <summary>
        /// Adds a rule to set a parameter.
        /// </summary>
        /// <param name="ruleName">The name of the rule.</param>
        /// <param name="parameterName">The parameter name.</param>
        /// <param name="parameterValue">The parameter value.</param>
        /// <returns>
        /// False if the rule add failed, an empty rule text was passed in (not an exception), or there is no active document. True otherwise.
        /// </returns>
        public static bool AddRuleToSetParameter(string ruleName, string parameterName, string parameterValue)
        {
            return AddRuleToSetParameters(ruleName, new[] { parameterName }, new[] { parameterValue });
        }

        /// <summary>
        /// Adds a rule to set an array of parameters (as one rule).
        /// </summary>
        /// <param name="ruleName">The name of the rule.</param>
        /// <param name="parameterNames">The parameter names of the array to set.</param>
        /// <param name="parameterValues">The parameter values of the names being set.</param>
        /// <returns>False if the rule add failed, an empty rule text was passed in (not an exception), or there is no active document. True otherwise.</returns>
        public static bool AddRuleToSetParameters(string ruleName, string[] parameterNames, string[] parameterValues)
        {
            // A blank rule name is rejected with ArgumentNullException even when it is not null.
            if (string.IsNullOrWhiteSpace(ruleName))
                throw new ArgumentNullException("ruleName");
            if (parameterNames == null)
                throw new ArgumentNullException("parameterNames");
            if (parameterValues == null)
                throw new ArgumentNullException("parameterValues");
            if (parameterNames.Length < 1)
                throw new ArgumentOutOfRangeException("parameterNames");
            if (parameterValues.Length < 1)
                throw new ArgumentOutOfRangeException("parameterValues");
            // Names and values pair up by position, so the two arrays must be the same length.
            if (parameterValues.Length != parameterNames.Length)
                throw new ArgumentOutOfRangeException("parameterValues", "parameterValues.length == parameterNames.Length");

            string ruleText = string.Empty;
            string formattedParamName = string.Empty;
            string paramValue = string.Empty;

            int index = 0;
            // Each name becomes one line "name = value" of rule code. Example: the value a"b on
            // two lines becomes "a""b" + vbCrLf + "c".
            foreach (string paramName in parameterNames)
            {
                // The error reports the position of the bad name, for example paramName[2]. A null
                // value entry throws when Replace is called on it.
                if (string.IsNullOrWhiteSpace(paramName))
                    throw new ArgumentNullException(string.Format(CultureInfo.InvariantCulture, "paramName[{0}]", index));

                formattedParamName = paramName + " = ";

                paramValue = parameterValues[index];

                // Replace a double quote with 2 double quotes so that the string is passed in as actual quotes
                paramValue = paramValue.Replace("\"", "\"\"");
                // Splits only on \n, so any \r stays inside the quoted text of each line.
                string[] lines = paramValue.Split(new[] { "\n" }, StringSplitOptions.None);

                paramValue = string.Empty;
                Array.ForEach(lines, (line) => paramValue = paramValue + "\"" + line + "\" + vbCrLf + ");

                // Cut off the extra plus and +vbCrLf after add the last quote
                formattedParamName += paramValue.Substring(0, paramValue.Length - "+ vbCrLf + ".Length);

                ruleText = ruleText + formattedParamName + Environment.NewLine;

                index++;
            }

            return AddRuleCommand.AddRule(GetActiveDocument(), ruleName, ruleText);
        }

        /// <summary>
        /// Pops open the iLogic code editor and loads in the rule for editing.
        /// </summary>
        /// <param name="ruleName">Name of the rule.</param>
        public static void EditRule(string ruleName)
        {
            // Get the rule
            DocumentRuleList rules = GetActiveDocumentRules();
            RuleInDocument rule = rules == null ? null : rules.GetRuleByName(ruleName);

            // Editor failures are swallowed, so a failed edit gives no signal to the caller.
            if (rule != null && rule.IsValid())
            {
                try
                {
                    EditRuleCommand.EditRule(GetActiveDocument(), rule);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Deletes the rule with the passed in name from the active Inventor document.
        /// </summary>
        /// <param name="ruleName">The name of the rule.</param>
        public static void DeleteRule(string ruleName)
        {
            DocumentRuleList rules = GetActiveDocumentRules();

            if (rules != null)
            {
                RuleInDocument rule = rules.GetRuleByName(ruleName);

                // don't attempt to delete a rule that doesn't exist, check for valid open, iLogic running
                if ((rule != null) && (LoadiLogic()))
                {
                    DocumentRuleListUtil.DeleteRule(rule, GetActiveDocument());
                }
            }
        }

        /// <summary>
        /// Refreshes the iLogic rule browser.
        /// </summary>
        public static void RefreshRuleBrowser()
        {
            iLogicRuleBrowserNotify.Refresh();
        }


        /// <summary>
        /// Gets the active Inventor document.
        /// </summary>
        /// <returns>Null if no active document or Inventor application is running.</returns>
        private static Document GetActiveDocument()
        {
            Inventor.Application app = Global.InventorApplication;

            if (app == null)
            {
                return null;
            }

            Document doc = app.ActiveDocument;

            if (null == doc)
            {
                return null;
            }

            return doc;
        }

        /// <summary>
        /// Gets the rules in the active Inventor document.
        /// </summary>
        /// <returns>
        /// Null if there is no active document.
        /// </returns>
        private static DocumentRuleList GetActiveDocumentRules()
        {
            Document doc = GetActiveDocument();

            if (null == doc)
            {
                return null;
            }

            // A new list is built on every call, so it reflects the document's rules at that
            // moment.
            return new DocumentRuleList(doc);
        }

        /// <summary>
        /// Determines whether the document holds the iLogic form for the factory properties.
        /// </summary>
        public static bool DocumentContainsFactoryForm(Document document)
        {
            // Form names are matched against the resource string for the factory properties form,
            // exactly as Contains compares.
            return new Autodesk.iLogic.Core.UiBuilderStorage.UiAttributeStorage(document).FormNames.Contains(Properties.Resources.FactoryPropertiesiLogicForm);
        }

        /// <summary>
        /// The iLogic editor is shown only for assets sharing one definition; otherwise an
        /// explanatory message is shown in its place.
        /// </summary>
        public static UIElement CustomAssetEditor(IList<FactoryAssetInstanceModel> assets)
        {
            if (AreAssetsFromSameDefinition(assets))
            {
                return new iLogicAssetEditorView(assets);
            }

            return new TextBlock()
            {
                Text = Properties.Resources.iLogicEditingMessage2,
                TextWrapping = TextWrapping.Wrap,
                FontWeight = FontWeights.Normal,
                Margin = new Thickness(0, 8, 0, 8)
            };
        }

        private static bool AreAssetsFromSameDefinition(IList<FactoryAssetInstanceModel> assets)
        {
            // An empty list counts as not sharing a definition, so the message is shown.
            if (assets.Count == 0)
            {
                return false;
            }

            if (assets.Count == 1)
            {
                return true;
            }

            // Every asset is taken to be a FactoryEntity wrapping a ComponentOccurrence; anything
            // else throws here.
            ComponentOccurrence first = ((FactoryEntity)assets[0]).NativeObject as ComponentOccurrence;

            for (int i = 1; i < assets.Count; i++)
            {
                ComponentOccurrence current = ((FactoryEntity)assets[i]).NativeObject as ComponentOccurrence;
                if (!first.Definition.Equals(current.Definition))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
