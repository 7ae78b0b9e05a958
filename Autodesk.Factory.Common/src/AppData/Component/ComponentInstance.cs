using Autodesk.Factory.Common.Utility.Inv;
using Autodesk.Factory.Core.AssetService.Objects;
using System;
using System.Globalization;
using System.Xml;
using System.Xml.XPath;
using Inventor;

namespace Autodesk.Factory.Common.AppData.Component
{
    /// <summary>
    /// Represents a ComponentInstance data object stored inside an Inventor ClientFeature.
    /// </summary>
    public class ComponentInstance : PersistentDataObject
    {
        #region Private constant values for this object
        private const long VERSION_INITIAL = 1;

        // FY16
        private const long VERSION_FY16 = 2;

        // FY17
        private const long VERSION_FY17 = 3;

        /// <summary>
        /// Version reports this value; raise it together with the read logic when new fields are
        /// added.
        /// </summary>
        private const long VERSION_CURRENT = 3;
        #endregion

        #region Public constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentInstance"/> class.
        /// </summary>
        /// <param name="componentOccurrence">The component occurrence.</param>
        public ComponentInstance(ComponentOccurrence componentOccurrence)
        {
            StorageObject = componentOccurrence;
        }
        #endregion

        #region Public object properties

        /// <summary>
        /// Gets the parent component occurrence that stores this data object.
        /// </summary>
        public ComponentOccurrence ComponentOccurrence
        {
            get
            {
                return (ComponentOccurrence)StorageObject;
            }
        }

        /// <summary>
        /// Gets the type of the data object.
        /// </summary>
        /// <remarks>This is an abstract method that should be overridden in the inheriting classes.</remarks>
        /// <value>The type of the data object.</value>
        public override DataObjectType ObjectType
        {
            get
            {
                return DataObjectType.kDOTComponentInstance;
            }
        }

        /// <summary>
        /// Gets the data object's data structure version.
        /// </summary>
        /// <remarks>This is an abstract method that should be overridden in the inheriting classes.</remarks>
        public override long Version
        {
            get
            {
                return VERSION_CURRENT;
            }
        }
        #endregion

        #region Component properies

        /// <summary>
        /// Gets the component instance type.
        /// </summary>
        /// <value>The component instance type.</value>
        public ComponentInstanceType InstanceType { get; private set; }

        /// <summary>
        /// Gets the type of the component.
        /// </summary>
        public ComponentTypeEnum ComponentType { get; private set; }

        /// <summary>
        /// Gets the family id.
        /// </summary>
        /// <value>The family id.</value>
        public Guid FamilyId { get; private set; }

        /// <summary>
        /// Gets the familyVersion.
        /// </summary>
        /// <value>The familyVersion.</value>
        public string FamilyVersion { get; private set; }
        /// <summary>
        /// Gets the AssetVariant id.
        /// </summary>
        /// <value>The AssetVariant id.</value>
        public Guid VariantId { get; private set; }

        /// <summary>
        /// Gets the CustomAssetKeyParametersAndProperties.
        /// </summary>		
        /// <value>The CustomAssetKeyParametersAndProperties.</value>
        public string CustomAssetKeyParametersAndProperties { get; private set; }
        /// <summary>
        /// Reads the specified node.
        /// </summary>
        /// <param name="node">The node.</param>
        protected override void ReadData(XmlNode node)
        {
            if (node == null)
            {
                throw new ArgumentNullException("node");
            }

            base.ReadData(node);

            XPathNavigator nav = node.CreateNavigator();

            // InstanceType, ComponentType and FamilyId are expected in the XML, and their absence
            // gives a null navigator and throws; the later fields are optional for older data.
            XPathNavigator elementNode = nav.SelectSingleNode(@"//InstanceType");
            string val;
            short instanceType;

            val = elementNode.GetAttribute(Constants.XML_PROPERTY_VALUE, string.Empty);
            if (!string.IsNullOrWhiteSpace(val))
            {
                instanceType = System.Convert.ToInt16(val,CultureInfo.InvariantCulture);
            }
            else
            {
                // A blank value becomes 0 rather than failing the read.
                instanceType = 0;
            }


            InstanceType = (ComponentInstanceType)instanceType;

            elementNode = nav.SelectSingleNode(@"//ComponentType");
            short componentType;

            val = elementNode.GetAttribute(Constants.XML_PROPERTY_VALUE, string.Empty);
            if (!string.IsNullOrWhiteSpace(val))
            {
                componentType = System.Convert.ToInt16(val, CultureInfo.InvariantCulture);
            }
            else
            {
                componentType = 0;
            }

            ComponentType = (ComponentTypeEnum)componentType;

            elementNode = nav.SelectSingleNode(@"//FamilyId");
            val = elementNode.GetAttribute(Constants.XML_PROPERTY_VALUE, string.Empty);
            FamilyId = string.IsNullOrWhiteSpace(val) ? Guid.Empty : new Guid(val);

            elementNode = nav.SelectSingleNode(@"//FamilyVersion");
            if (elementNode != null)
            {
                FamilyVersion = elementNode.GetAttribute(Constants.XML_PROPERTY_VALUE, string.Empty);
            }

            elementNode = nav.SelectSingleNode(@"//VariantID");
            if (elementNode != null)
            {
                val = elementNode.GetAttribute(Constants.XML_PROPERTY_VALUE, string.Empty);
                VariantId = string.IsNullOrWhiteSpace(val) ? Guid.Empty : new Guid(val);
            }

            // The element name is spelled as it is in the stored XML and must not be corrected, or
            // existing data would stop being read.
            elementNode = nav.SelectSingleNode(@"//CusstomAssetKeyParametersAndProperties");
            if (elementNode != null)
            {
                CustomAssetKeyParametersAndProperties = elementNode.GetAttribute(Constants.XML_PROPERTY_VALUE, string.Empty);
            }
        }

        /// <summary>
        /// Checks whether the assigned component occurrence needs to be updated from the asset library.
        /// </summary>
        /// <param name="family">The family.</param>
        /// <returns></returns>
        public bool NeedsUpdate(Family family)
        {
            // An empty or missing stored version always counts as needing an update.
            return FamilyVersion != family.Version || string.IsNullOrEmpty(FamilyVersion);
        }
        #endregion
    }

    /// <summary>
    /// Represents the default object type for custom connector ClientFeatures.
    /// </summary>
    class Connector : ClientFeatureObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Connector"/> class.
        /// </summary>
        internal Connector()
        {
        }

        /// <summary>
        /// Gets the type of the object.
        /// </summary>
        /// <value>The type of the object.</value>
        public override DataObjectType ObjectType
        {
            get
            {
                return DataObjectType.kDOTConnector;
            }
        }

        /// <summary>
        /// Reads the values from the XML node.
        /// </summary>
        /// <param name="node"></param>
        protected override void ReadData(System.Xml.XPath.IXPathNavigable node)
        {
            // The connector adds no fields of its own, so only the base null check runs.
            base.ReadData(node);
        }
    }
}
