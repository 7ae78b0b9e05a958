using Autodesk.Factory.Common.Exception;
using System;
using System.Collections.Generic;
using Inventor;

namespace Autodesk.Factory.Common.AppData.Component
{
    /// <summary>
    /// Represents a data object received from a custom client application.
    /// </summary>
    abstract class ClientFeatureObject
    {
        /// <summary>
        /// The underlying ClientFeature object
        /// </summary>
        private ClientFeature m_clientFeature;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientFeatureObject"/> class.
        /// </summary>
        protected ClientFeatureObject()
        {
        }

        /// <summary>
        /// Gets the ClientFeature instance that is represented by this object.
        /// </summary>
        public ClientFeature ClientFeature
        {
            get
            {
                return m_clientFeature;
            }
            set
            {
                // Setting the feature reads its data at once, so a feature without the expected
                // attribute throws here.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                m_clientFeature = value;
                Read(false);
            }
        }

        /// <summary>
        /// Reads the values from a bucket in the ClientFeature's persistent memory store.
        /// </summary>
        /// <param name="fromTransientAttribute">if set to <c>true</c> reads from a transient memory bucket.</param>
        public void Read(bool fromTransientAttribute)
        {
            // Transient and persistent data live in separate attribute sets that share the same
            // attribute name.
            string attributeSetName = (fromTransientAttribute == true ? Constants.FACTORY_ATTRIBUTE_SET_TRANSIENT_NAME : Constants.FACTORY_ATTRIBUTE_SET_NAME);
            string attributeName = Constants.FACTORY_XML_NODE_OBJECTDATA;
            Inventor.Attribute dataAttribute = m_clientFeature.AttributeSets[attributeSetName][attributeName];
            // Only string attributes are accepted because the value is parsed as XML below.
            if (dataAttribute.ValueType != ValueTypeEnum.kStringType)
            {
                throw new InvalidOperationException();
            }

            string objectDataXml = dataAttribute.Value as string;
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(objectDataXml);
            System.Xml.XmlNode node = doc.DocumentElement;

            ReadData(node);
        }

        /// <summary>
        /// Reads the data from the specified XML node.
        /// </summary>
        /// <param name="node">The node.</param>
        protected virtual void ReadData(System.Xml.XPath.IXPathNavigable node)
        {
            // The base class only checks for null; subclasses call it before reading their own
            // fields.
            if (node == null)
            {
                throw new ArgumentNullException("node");
            }
        }

        /// <summary>
        /// Gets the type of the object.
        /// </summary>
        /// <value>The type of the object.</value>
        public virtual DataObjectType ObjectType
        {
            get
            {
                return DataObjectType.kDOTUnknown;
            }
        }

        /// <summary>
        /// Gets the display name of this object.
        /// </summary>
        /// <value>The display name.</value>
        public string DisplayName
        {
            get
            {
                return m_clientFeature.Name;
            }
        }
    }

    /// <summary>
    /// Factory for creating ClientFeatureObject instances.
    /// </summary>
    static class ClientFeatureObjectFactory
    {
        /// <summary>
        /// Gets all connectors in a document.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <returns></returns>
        public static IEnumerable<Connector> GetAllConnectors(Document doc)
        {
            ClientFeatures clientFeatures = Common.Utility.Inv.ComponentUtils.GetClientFeatures(Common.Utility.Inv.DocumentUtils.GetComponentDefinition(doc));
            List<Connector> connectorList = new List<Connector>();
            foreach (ClientFeature clientFeature in clientFeatures)
            {
                // Features whose data cannot be read count as unknown and are skipped, not treated
                // as an error.
                if (CheckObjectType(clientFeature, DataObjectType.kDOTConnector))
                {
                    connectorList.Add(new Connector { ClientFeature = clientFeature });
                }
            }
            return connectorList;
        }

        /// <summary>
        /// Checks the type of the object.
        /// </summary>
        /// <param name="clientFeature">The client feature.</param>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public static bool CheckObjectType(ClientFeature clientFeature, DataObjectType type)
        {
            if (clientFeature == null)
            {
                throw new ArgumentNullException("clientFeature");
            }

            return GetDataObjectType(clientFeature) == type;
        }

        /// <summary>
        /// Gets the type of the data object.
        /// </summary>
        /// <param name="clientFeature">The client feature.</param>
        /// <returns></returns>
        public static DataObjectType GetDataObjectType(ClientFeature clientFeature)
        {
            if (clientFeature == null)
            {
                throw new ArgumentNullException("clientFeature");
            }
            string objectDataXml = "";
            try
            {
                objectDataXml = Utility.Inv.AttributeUtils.GetAttributeStringValue(clientFeature, Constants.FACTORY_ATTRIBUTE_SET_NAME, Constants.FACTORY_XML_NODE_OBJECTDATA);
            }
            catch (FactoryDataObjectException)
            {
                // A missing attribute gives the unknown type instead of throwing, but invalid XML
                // or a missing Type attribute still throws.
                return DataObjectType.kDOTUnknown;
            }

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(objectDataXml);
            // The Type attribute holds an unsigned number that is cast straight to the enum, for
            // example "5" gives (DataObjectType)5.
            return (DataObjectType)System.Xml.XmlConvert.ToUInt32(doc.DocumentElement[Constants.FACTORY_XML_NODE_OBJECTDATA].Attributes[Constants.FACTORY_OBJECT_TYPE].Value);
        }
    }
}
