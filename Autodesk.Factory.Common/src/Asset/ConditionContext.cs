/*
 * Collects name/value conditions for a component and picks the connector class parameter mappings
 * whose conditions they satisfy. The public constructor fills the conditions from the document's
 * asset connector information and then loads the named connector class. If one of the caught
 * exceptions occurs, the context keeps whatever was set so far, possibly with no ConnectorClass.
 * Callers can then add or replace conditions, list the condition names the class needs but lacks,
 * or get at most one mapping per nominal parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Factory.Common.MachineKit;
using Autodesk.Factory.Core.AssetService.Objects;
using Inventor;

namespace Autodesk.Factory.Common.Asset
{
    public sealed class ConditionContext
    {
        private readonly Document m_doc;
        private readonly ComponentOccurrence m_occurrence;
        private AssetConnectorInformation m_assetConnectorInformation;
        /// <summary>
        /// SetCondition keeps this list to at most one entry per name.
        /// </summary>
        private readonly List<Condition> m_conditions = new List<Condition>();

        /// <summary>
        /// Starts with no document, occurrence or conditions; callers add conditions with
        /// SetCondition.
        /// </summary>
        internal ConditionContext(ConnectorClass connectorClass)
        {
            ConnectorClass = connectorClass;
        }

        public ConditionContext(Document doc, ComponentOccurrence componentOccurrence)
        {
            m_doc = doc;
            m_occurrence = componentOccurrence;

            try
            {
                GetAssetConnectorCondition();
                GetConnectorClass(m_assetConnectorInformation.ConnectorClassName);
            }
            catch (InvalidOperationException)
            {
            }
            catch (ArgumentException)
            {
            }
            catch (System.Xml.XmlException)
            {
            }
        }

        public Document Document { get { return m_doc; } }

        public string ConnectorName
        {
            get
            {
                Condition connectorName;
                // Returns an empty string when no connector name condition has been set.
                return TryGetCondition(ParameterMapping.ConnectorPropertyName, out connectorName)
                                            ? connectorName.Value
                                            : string.Empty;
            }
            set { SetCondition(ParameterMapping.ConnectorPropertyName, value); }
        }

        public bool HasConnectorClassRecord()
        {
            // True only when the connector information was read and names a class, that class was
            // loaded, and it has parameter mappings.
            return m_assetConnectorInformation != null && m_assetConnectorInformation.HasConnectorClass 
                                                        && ConnectorClass != null && ConnectorClass.HasParameterMappings;
        }

        public ConnectorClass ConnectorClass { get; private set; }

        /// <summary>
        /// Requires ConnectorClass to be set. Returns, once each, every condition name that some
        /// mapping uses but that no current condition has.
        /// </summary>
        internal IEnumerable<string> GetUnspecifiedConnectorClassProperties()
        {
            var unspecifiedConditions = new List<string>();
            foreach (ParameterMapping parameterMapping in ConnectorClass.ParameterMappings)
            {
                foreach (Condition condition in parameterMapping.Conditions)
                {
                    string conditionName = condition.Name;
                    if (!m_conditions.Exists(n => string.Equals(n.Name, conditionName)))
                        unspecifiedConditions.Add(conditionName);
                }
            }

            return unspecifiedConditions.Distinct();
        }

        internal IEnumerable<ParameterMapping> GetMatchingParameterMappings()
        {
            // Keyed by nominal parameter, so each one gets at most one mapping. Mappings are taken
            // in order, so an earlier mapping claims its asset parameter against later mappings
            // for other nominal parameters. Example: with A (N1, P1) then B (N2, P1), B is
            // skipped; a later C (N1, P1) replaces A only if it is stronger.
            var assetParameterMapping = new Dictionary<string, ParameterMapping>();

            foreach (ParameterMapping parameterMapping in ConnectorClass.ParameterMappings)
            {
                if (!ConditionMatchTo(parameterMapping))
                    continue;

                // Checked before the strength comparison; a mapping already chosen for the same
                // nominal parameter does not block its own replacement by a stronger one.
                ParameterMapping found;
                bool hasFound = assetParameterMapping.TryGetValue(parameterMapping.NominalParameter, out found);
                if ((!hasFound || found.AssetParameter != parameterMapping.AssetParameter)
                    && AssetParameterUsed(assetParameterMapping, parameterMapping.AssetParameter))
                    continue;

                if (hasFound)
                {
                    if (parameterMapping.IsStrongerMatchThan(found))
                        assetParameterMapping[parameterMapping.NominalParameter] = parameterMapping;
                }
                else
                {
                    assetParameterMapping.Add(parameterMapping.NominalParameter, parameterMapping);
                }
            }

            return assetParameterMapping.Values;
        }

        /// <summary>
        /// Linear scan over the asset parameters of the mappings chosen so far.
        /// </summary>
        private static bool AssetParameterUsed(Dictionary<string, ParameterMapping> assetParameterMapping, string assetParameter)
        {
            foreach (var pair in assetParameterMapping)
            {
                if (pair.Value.AssetParameter == assetParameter)
                    return true;
            }
            return false;
        }

        internal void SetCondition(string conditionProperty, string conditionValue)
        {
            // Replaces any condition with the same name, so TryGetCondition never sees duplicates.
            m_conditions.RemoveAll(c => c.Name == conditionProperty);
            m_conditions.Add(new Condition(conditionProperty, conditionValue));
        }

        internal bool TryGetCondition(string conditionProperty, out Condition condition)
        {
            // Null when no condition has that name.
            condition = m_conditions.SingleOrDefault(c => c.Name == conditionProperty);

            return condition != null;
        }

        internal void ClearConditions()
        {
            m_conditions.Clear();
        }

        /// <summary>
        /// Each property from the connector information becomes a condition; if a name repeats, its
        /// last value wins.
        /// </summary>
        private void GetAssetConnectorCondition()
        {
            m_assetConnectorInformation = new AssetConnectorInformation(m_doc);
            m_assetConnectorInformation.Read();

            for (int i = 0; i < m_assetConnectorInformation.PropertyCount; i++)
            {
                var propertyName = m_assetConnectorInformation.GetPropertyName(i);
                var propertyValue = m_assetConnectorInformation.GetPropertyValue(i);
                SetCondition(propertyName, propertyValue);
            }
        }

        private void GetConnectorClass(string connectorClassName)
        {
            var connectorClass = new ConnectorClass();

            // With no class name, ConnectorClass stays null.
            if (string.IsNullOrEmpty(connectorClassName))
                return;

            ConnectorClassInfo info = Common.AssetServices.Library.FindConnectorClassForOccurrence(m_occurrence, connectorClassName);
            // Only a valid lookup result is loaded; otherwise ConnectorClass stays null.
            if (info.IsValid)
            {
                connectorClass.Load(info.FilePath);
                ConnectorClass = connectorClass;
            }
        }

        /// <summary>
        /// Every condition of the mapping must match at least one current condition, and a mapping
        /// with no conditions always matches. For example, a mapping with Size and Type conditions
        /// matches only if both are found.
        /// </summary>
        private bool ConditionMatchTo(ParameterMapping parameterMapping)
        {
            foreach (var parameterMappingCondition in parameterMapping.Conditions)
            {
                var matchTo = false;
                foreach (var sourceCondition in m_conditions)
                {
                    if (!parameterMappingCondition.MatchTo(sourceCondition))
                        continue;

                    matchTo = true;
                    break;
                }
                if (!matchTo)
                    return false;
            }
            return true;
        }
    }
}
