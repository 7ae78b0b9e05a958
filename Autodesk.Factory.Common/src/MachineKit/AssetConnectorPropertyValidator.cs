/*
 * Validate clears Result, then works in stages that each feed the next. A missing connector class,
 * or one without mappings, ends it at once. Otherwise each entered name and value goes into a
 * ConditionContext. Class properties left without a value are reported, but checking goes on. The
 * mappings those conditions match must be at least one, or it stops there. Each matched mapping's
 * asset parameter is then looked up in the document's component definition.
 */
using System.Globalization;
using System.Linq;
using Autodesk.Factory.Common.Asset;
using Autodesk.Factory.Common.Properties;
using Autodesk.Factory.Common.Utility.Inv;

namespace Autodesk.Factory.Common.MachineKit
{
    /// <summary>
    /// Checks the connector properties entered for an asset against its connector class: every
    /// condition property the class uses has a value, some parameter mapping matches, and each
    /// matching mapping's asset parameter exists in the document.
    /// </summary>
    internal sealed class AssetConnectorPropertyValidator
    {
        private readonly AssetConnectorInformation m_information;
        private readonly ConnectorClass m_connectorClass;

        public AssetConnectorPropertyValidator(AssetConnectorInformation information, ConnectorClass connectorClass)
        {
            m_information = information;
            m_connectorClass = connectorClass;
        }

        public AssetConnectorPropertyValidatingResult Result { get; } = new AssetConnectorPropertyValidatingResult();

        public void Validate()
        {
            // Result is one instance kept for the validator's lifetime, so clearing it first makes
            // a repeated Validate call report only its own issues.
            Result.Clear();
            // Either case adds a single issue and skips every property check.
            if (m_connectorClass == null || !m_connectorClass.HasParameterMappings)
            {
                AddIssue(IssueType.NoParameterMappingFound, Resources.ValidationIssue_NoParameterMappingFound);
                return;
            }

            var context = new ConditionContext(m_connectorClass);
            for (int i = 0; i < m_information.PropertyCount; i++)
                context.SetCondition(m_information.GetPropertyName(i), m_information.GetPropertyValue(i));

            // These issues do not end validation, so the mapping check below still runs even when
            // some properties are unspecified.
            foreach (string name in context.GetUnspecifiedConnectorClassProperties())
                AddIssue(IssueType.UnspecifiedConnectorClass, string.Format(CultureInfo.CurrentCulture, Resources.ValidationIssue_UnspecifiedProperty, name));

            var mappings = context.GetMatchingParameterMappings().ToList();
            // With no matching mapping there is no asset parameter to check, so it returns after
            // one issue.
            if (mappings.Count == 0)
            {
                AddIssue(IssueType.NoParameterMappingFound, Resources.ValidationIssue_NoParameterMappingFound);
                return;
            }

            var componentDefinition = DocumentUtils.GetComponentDefinition(m_information.Document);
            foreach (var mapping in mappings)
            {
                // Each mapping whose parameter is missing adds its own issue, so two missing
                // parameters give two issues.
                if (ComponentUtils.GetParameterByName(componentDefinition, mapping.AssetParameter) == null)
                    AddIssue(IssueType.MissingAssetParameter, string.Format(CultureInfo.CurrentCulture, Resources.ValidationIssue_MissingAssetParameter, mapping.AssetParameter));
            }
        }

        private void AddIssue(IssueType type, string message)
        {
            Result.AddIssue(new AssetConnectorPropertyValidatingIssue { IssueType = type, IssueMessage = message });
        }
    }
}
