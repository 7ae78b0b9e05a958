/*
 * Stores an asset connector's data in memory: an optional connector class name and a set of
 * name/value asset properties, all kept in one custom property set of an Inventor document. Read
 * loads that set into the fields, and Save rebuilds the set from them. The accessors between the
 * two let callers inspect and change the data. The name "ConnectorClass" is reserved for the class
 * name and is never stored as an ordinary asset property. Because NameValueCollection.Set replaces
 * any earlier values, each key normally holds exactly one value.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

using Autodesk.Factory.Common.Utility.Inv;
using Autodesk.Factory.Common.Properties;
using Autodesk.Factory.Core.Main;
using Inventor;

namespace Autodesk.Factory.Common.MachineKit
{
    public class AssetConnectorInformation
    {
        #region Constructors
        public AssetConnectorInformation(Document doc)
        {
            if (doc == null)
                throw new ArgumentNullException("doc");

            m_doc = doc;
            m_assetProperties = new NameValueCollection();
        }
        #endregion


        #region Public Methods
        /// <summary>
        /// Always starts from cleared data, so a document without the property set reads as no
        /// class name and no properties.
        /// </summary>
        public void Read()
        {
            Clear();

            PropertySet propertySet;
            if (PropertyUtils.TryGetPropertySet(m_doc, FACTORY_ASSET_CONNECTOR_PROPERTY_SET, out propertySet) == false)
                return;

            try
            {
                // 如果存在机构名称属性，读取本机构的名称
                Property connectorClassProperty;
                if (PropertyUtils.TryGetProperty(propertySet, FACTORY_CONNECTOR_CLASS_PROPERTY, out connectorClassProperty))
                {
                    m_connectorClassName = connectorClassProperty.Value as string;
                }

                // Every entry except the class name goes through SetProperty and its checks. For
                // example, an entry whose value is empty, or is not a string (the "as string" cast
                // gives null), throws ArgumentNullException, which the handler below catches.
                foreach (Property property in propertySet)
                {
                    if (property.Name != FACTORY_CONNECTOR_CLASS_PROPERTY)
                    {
                        SetProperty(property.Name, property.Value as string);
                    }
                }
            }
            catch (ArgumentNullException)
            {
                // An invalid entry causes the user to be warned. The whole property set is then
                // deleted from the document and the in-memory data is cleared, so a partly read
                // state is never kept.
                FactoryCore.DialogService.ShowMessageBox(null, Resources.InvalidConnectorClass_Message, Resources.InvalidConnectorClass_Caption, MessageBoxButton.OK, MessageBoxImage.Hand);
                if (propertySet != null)
                    propertySet.Delete();

                Clear();
            }
        }

        /// <summary>
        /// Deleting the old set first means that properties removed in memory also disappear from
        /// the document. If there is no class name and no properties, the method returns after the
        /// delete, and the document is left with no set at all.
        /// </summary>
        public void Save()
        {
            // 为了取只读属性应该先把以前的属性集Delete掉，再重新写
            PropertySet factoryPropertySet;
            if (PropertyUtils.TryGetPropertySet(m_doc, FACTORY_ASSET_CONNECTOR_PROPERTY_SET, out factoryPropertySet))
            {
                factoryPropertySet.Delete();
            }

            // 如果有一个属性有值，就要创建一个属性集合
            if (string.IsNullOrEmpty(m_connectorClassName) && m_assetProperties.HasKeys() == false)
                return;

            // The set is recreated only when there is something to write, and the class name is
            // written first.
            factoryPropertySet = PropertyUtils.GetOrCreatePropertySet(
                m_doc,
                FACTORY_ASSET_CONNECTOR_PROPERTY_SET
                );

            if (string.IsNullOrEmpty(m_connectorClassName) == false)
            {
                PropertyUtils.SetPropertyValue(factoryPropertySet, FACTORY_CONNECTOR_CLASS_PROPERTY,
                   m_connectorClassName);
            }

            // Properties are written in the order they were first added to the collection, using
            // the index-based accessors.
            for (int i = 0; i < PropertyCount; ++i)
            {
                string propertyName = GetPropertyName(i);
                string propertyValue = GetPropertyValue(i);
                PropertyUtils.SetPropertyValue(factoryPropertySet, propertyName, propertyValue);
            }
        }

        public Document Document
        {
            get { return m_doc; }
        }

        /// <summary>
        /// To clear inner data.
        /// </summary>
        public void Clear()
        {
            m_connectorClassName = null;
            m_assetProperties.Clear();
        }
        #endregion

        #region Connector Class
        public bool HasConnectorClass
        {
            get { return string.IsNullOrEmpty(m_connectorClassName) == false; }
        }

        public string ConnectorClassName
        {
            get { return m_connectorClassName; }
            set { m_connectorClassName = value; }
        }

        #endregion


        #region Access Asset Properties
        /// <summary>
        /// GetValues returns null for an unknown name, so that case and an empty value list both
        /// report false.
        /// </summary>
        public bool HasProperty(string propertyName)
        {
            string[] propertyValues = m_assetProperties.GetValues(propertyName);
            if ((propertyValues != null) && (propertyValues.Length > 0))
                return true;
            return false;
        }
        /// <summary>
        /// Returns null when the name is absent. It throws only if the key somehow holds more than
        /// one value, because Set keeps a single value per key.
        /// </summary>
        public string TryGetPropertyValue(string propertyName)
        {
            string[] propertyValues = m_assetProperties.GetValues(propertyName);
            if (propertyValues == null)
                return null;
            if (propertyValues.Length <= 0)
                return null;
            if (propertyValues.Length == 1)
                return propertyValues[0];

            throw new ArgumentOutOfRangeException("propertyName");
        }

        /// <summary>
        /// Unlike TryGetPropertyValue, this treats a missing name as an error and throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string GetPropertyValue(string propertyName)
        {
            string[] propertyValues = m_assetProperties.GetValues(propertyName);
            if ((propertyValues == null) || (propertyValues.Length != 1))
            {
                throw new ArgumentOutOfRangeException("propertyName");
            }
            return propertyValues[0];
        }

        public void RemoveProperty(string propertyName)
        {
            m_assetProperties.Remove(propertyName);
        }

        public int PropertyCount
        {
            get { return m_assetProperties.Count; }
        }

        public string GetPropertyName(int index)
        {
            return m_assetProperties.GetKey(index);
        }

        /// <summary>
        /// Takes the first value stored under the key at that position. The index must be between 0
        /// and PropertyCount - 1.
        /// </summary>
        public string GetPropertyValue(int index)
        {
            return m_assetProperties.GetValues(index)[0];
        }

        /// <summary>
        /// Requires a non-empty name and a non-empty value, and rejects the reserved class-name
        /// key. Setting an existing name replaces its value, so adding "Width"="10" and then
        /// "Width"="12" leaves one entry, "12". NameValueCollection's default comparer matches keys
        /// without regard to case.
        /// </summary>
        public void SetProperty(string propertyName, string propertyValue)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentNullException("propertyName");
            }

            if (string.IsNullOrEmpty(propertyValue))
            {
                throw new ArgumentNullException("propertyValue");
            }

            if (propertyName == FACTORY_CONNECTOR_CLASS_PROPERTY)
            {
                throw new ArgumentException("propertyName equals to key word 'ConnectorClass'");
            }

            m_assetProperties.Set(propertyName, propertyValue);
        }


        /// <summary>
        /// Applies the same checks and the same replace-or-add behavior as SetProperty.
        /// </summary>
        public void AddOrUpdateProperty(string propertyName, string propertyValue)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentNullException("propertyName");
            }

            if (string.IsNullOrEmpty(propertyValue))
            {
                throw new ArgumentNullException("propertyValue");
            }

            if (propertyName == FACTORY_CONNECTOR_CLASS_PROPERTY)
            {
                throw new ArgumentException("propertyName equals to key word 'ConnectorClass'");
            }

            m_assetProperties.Set(propertyName, propertyValue);
        }
        #endregion


        #region Inner  Variables
        /// <summary>
        /// The owner of this property.
        /// </summary>
        private readonly Document m_doc;

        /// <summary>
        /// All asset properties.
        /// </summary>
        private NameValueCollection m_assetProperties;

        /// <summary>
        /// Asset Connector Class's file name without empty space and file extension.
        /// </summary>
        private string m_connectorClassName;

        /// <summary>
        /// These are the name of the document property set that holds all connector data, and the
        /// entry name inside it that holds the class name.
        /// </summary>
        private const string FACTORY_ASSET_CONNECTOR_PROPERTY_SET = "autodesk.factory.inventor.asset.connector";
        private const string FACTORY_CONNECTOR_CLASS_PROPERTY = "ConnectorClass";
        #endregion
    }

}
