/*
 * Loads a connector class XML file into a list of parameter mappings and answers questions about
 * the conditions those mappings carry. Each child element of the root becomes a ParameterMapping.
 * Within it, the element name, the inner text, and the "value_source" and "value" attributes give
 * the mapping's data, and every other attribute becomes a Condition. ConnectorClass then collects
 * distinct condition names, and the values seen for a given name, so that choices can be offered.
 * A mapping with more conditions counts as a stronger match than one with fewer.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Xml;

namespace Autodesk.Factory.Common.MachineKit
{
    public sealed class ConnectorClass
    {
        #region Constants
        private const string SCHEMA_VERSION_1 = "1.0000";
        private const string CURRENT_SCHEMA_VERSION = "1.0000";
        private const string SCHEMA_PROPERTY_NAME = "_schemaversion_";
        #endregion
       
        #region Private Variables
        readonly List<ParameterMapping> m_parameterMappingList = new List<ParameterMapping>();
        #endregion

        #region Public Methods
        /// <summary>
        /// The list is cleared before loading, so each call replaces earlier mappings. On an
        /// XmlException the list is cleared again before the exception is rethrown. Other
        /// exceptions, such as an unknown value_source name, pass through with whatever mappings
        /// were already added.
        /// </summary>
        public void Load(string xmlFilePath)
        {
            m_parameterMappingList.Clear();
            try
            {
                var xmlDoc = new XmlDocument();
                xmlDoc.Load(xmlFilePath);
                ReadData(xmlDoc);
            }
            catch (XmlException)
            {
                m_parameterMappingList.Clear();
                throw;
            }
        }

        #endregion

        #region Private Methods
        private void ReadData(XmlDocument xmlDoc)
        {
            // Only element children are used. Comments, text and other node types directly under
            // the root are skipped.
            foreach (XmlElement xmlElement in xmlDoc.DocumentElement.ChildNodes.OfType<XmlElement>())
            {
                m_parameterMappingList.Add(new ParameterMapping(xmlElement));
            }
        }
        #endregion

        #region Properties
        public bool HasParameterMappings
        {
            get
            {
                return m_parameterMappingList.Count > 0;
            }
        }

        public ICollection<ParameterMapping> ParameterMappings
        {
            get { return m_parameterMappingList; }
        }
 
        /// <summary>
        /// Returns each condition name once, in first-seen order, leaving out "connector_name".
        /// Matching is case-sensitive, so "Size" and "size" count as two names. With no conditions,
        /// the result is an empty array, not null.
        /// </summary>
        public string[] GetAllConditionPropertyNames ()
        {
            var propertyNames = new StringCollection ();

            foreach (ParameterMapping parameterMapping in m_parameterMappingList)
            {
                foreach (Condition condition in parameterMapping.Conditions)
                {
                    if (propertyNames.Contains (condition.Name) == false && 
                        condition.Name != ParameterMapping.ConnectorPropertyName)
                    {
                        propertyNames.Add (condition.Name);
                    }
                }
            }

            var propertyNameArray = new string[propertyNames.Count];
            if (propertyNames.Count != 0)
                propertyNames.CopyTo (propertyNameArray, 0);
            
            return propertyNameArray;
        } 

        /// <summary>
        /// Gives the distinct values, in first-seen order, of the conditions whose name equals the
        /// argument exactly. An unknown name gives an empty array.
        /// </summary>
        public string[] GetAllCandidatePropertyValues (string conditionPropertyName)
        {
            var candidateValues = new StringCollection ();

            foreach (ParameterMapping parameterMapping in m_parameterMappingList)
            {
                foreach (Condition condition in parameterMapping.Conditions)
                {
                    if (candidateValues.Contains (condition.Value) == false && 
                        condition.Name == conditionPropertyName)
                    {
                        candidateValues.Add (condition.Value);
                    }
                }
            }

            var candidateValueArray = new string[candidateValues.Count];
            if (candidateValues.Count != 0)
                candidateValues.CopyTo (candidateValueArray, 0);

            return candidateValueArray;
        }

        #endregion
    }


    public sealed class ParameterMapping
    {
        internal const string ConnectorPropertyName = "connector_name";

        /// <summary>
        /// For example, &lt;Length value_source="parameter" size="large"&gt;Len1&lt;/Length&gt;
        /// gives NominalParameter "Length", AssetParameter "Len1", a parsed ValueSource, and one
        /// condition size = "large". Attribute names are matched without regard to case. Without a
        /// value_source attribute, the source stays at the enum's default zero value.
        /// </summary>
        public ParameterMapping(XmlNode node)
        {
            NominalParameter = node.Name;
            AssetParameter = node.InnerText;

            foreach (XmlAttribute attribute in node.Attributes)
            {
                if (attribute.Name.Equals(VALUE_SOURCE_ATTRIBUTE_NAME, StringComparison.OrdinalIgnoreCase))
                {
                    m_valueSource = GetValueSourceTypeFromName(attribute.Value);
                }
                else if (attribute.Name.Equals(VALUE_ATTRIBUTE_NAME, StringComparison.OrdinalIgnoreCase))
                {
                    Value = attribute.Value;
                }
                else
                {
                    m_conditionList.Add (new Condition (attribute.Name, attribute.Value));
                }
            }
        }

        public string NominalParameter
        {
            get;
            set;
        }

        public string AssetParameter
        {
            get;
            set;
        }

        public string Value
        {
            get;
            set;
        }

        public ValueSource ValueSource
        {
            get { return m_valueSource; }
        }

        /// <summary>
        /// The comparison counts conditions only, so a mapping with 2 conditions is stronger than
        /// one with 1. Equal counts are not stronger in either direction.
        /// </summary>
        internal bool IsStrongerMatchThan (ParameterMapping otherMapping)
        {
            return m_conditionList.Count > otherMapping.m_conditionList.Count;
        }

        internal IEnumerable<Condition> Conditions
        {
            get
            {
                return m_conditionList;
            }
        }


        const string VALUE_SOURCE_ATTRIBUTE_NAME = "value_source";
        const string VALUE_ATTRIBUTE_NAME = "value";

        private readonly ValueSource m_valueSource;

        private static ValueSource GetValueSourceTypeFromName(string valueSourceName)
        {
            // Enum.Parse ignores case here but throws ArgumentException for a name that matches no
            // ValueSource member.
            return (ValueSource)Enum.Parse(typeof(ValueSource), valueSourceName, true);
        }

        private List<Condition> m_conditionList = new List<Condition>();
    }


    internal sealed class Condition
    {
        internal Condition(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public string Value { get; set; }


        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{0} = \"{1}\"", Name, Value);
        }

        /// <summary>
        /// Both name and value must match exactly, with case-sensitive string equality.
        /// </summary>
        internal bool MatchTo(Condition comparingCondition)
        {
            if (comparingCondition == null)
                throw new ArgumentNullException("comparingCondition");

            return Name == comparingCondition.Name && Value == comparingCondition.Value;
        }
    }
}
