/*
 * Holds the shared names used to store factory data: Inventor attribute set names, XML element and
 * attribute names for persisted object data, and the parameter propagation property names.
 */
using System.Reflection;

namespace Autodesk.Factory.Common.AppData
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    internal static class Constants
    {
        #region Factory Attribute set names

        /// <summary>
        /// Write stores ObjectData in this set, and Read(false) reads from it.
        /// </summary>
        public const string FACTORY_ATTRIBUTE_SET_NAME = "com.autodesk.inventor.NWMFactory";
        /// <summary>
        /// Read(true) reads from this set; Write never writes to it.
        /// </summary>
        public const string FACTORY_ATTRIBUTE_SET_TRANSIENT_NAME = "com.autodesk.inventor.NWMFactory.Transient";

        public const string FACTORY_OBJECT_ID = "ID";
        public const string FACTORY_REQ_TYPE = "ReqType";
        public const string FACTORY_RELATIONSHIP_NODE = "RelationShip";
        /// <summary>
        /// Names the attribute that holds a DataObjectType number, used to pick out one ObjectData
        /// element per object type.
        /// </summary>
        public const string FACTORY_OBJECT_TYPE = "Type";

        public const string FACTORY_RELATIONSHIP_PARENT = "ParentObject";
        public const string FACTORY_RELATIONSHIP_CHILD = "ChildObject";
        public const string FACTORY_RELATIONSHIP_REFED = "RefrencedObject";
        public const string FACTORY_RELATIONSHIP_REFING = "RefrencingObject";
        public const string FACTORY_RELATIONSHIP_DRIVED = "DrivedObject";
        public const string FACTORY_RELATIONSHIP_DRIVING = "DrivingObject";
        #endregion Factory AttributeSet names

        #region Application       

        #region XML node names

        /// <summary>
        /// Root element under which Write keeps one ObjectData element per object type. Existing
        /// XML with a different root is left untouched.
        /// </summary>
        public const string FACTORY_XML_NODE_ROOT = "Inventor_Factory";
        public const string FACTORY_XML_ATTR_VERSION = "Version";

        public const string FACTORY_XML_ATTR_TYPE = "Type";
        public const string FACTORY_XML_STORAGE_OBJECT = "StorageObject";
        /// <summary>
        /// Used both as the attribute name within the set and as the name of each per-type XML
        /// element.
        /// </summary>
        public const string FACTORY_XML_NODE_OBJECTDATA = "ObjectData";
        public const string FACTORY_XML_NODE_OBJECT = "Object";
        #endregion XML node names

        public const string XML_NODE_ID = "Id";
        public const string XML_NODE_INSTANCE_TYPE = "InstanceType";
        public const string XML_NODE_COMPONENT_TYPE = "ComponentType";
        public const string XML_NODE_FAMILY_ID = "FamilyId";
        public const string XML_NODE_FAMILY_VERSION = "FamilyVersion";
        public const string XML_NODE_VARIANT_ID = "VariantID";
        public const string XML_NODE_CUSTOM_ASSET_KEY_PARAMETERS_AND_PROPERTIES = "CusstomAssetKeyParametersAndProperties";

        /// <summary>
        /// Attribute that holds the value of each property element, such as Id or Layer.
        /// </summary>
        public const string XML_PROPERTY_VALUE = "VAL";
        #endregion  Application

        #region Parameter Propagation

        public const string FACTORY_PARAMETER_PROPAGATION_PROPERTY_SET = "com.autodesk.inventor.ParameterPropagation";
        public const string FACTORY_PARAMETER_PROPAGATION_PROPERTY = "ParameterPropagation";

        #endregion Parameter Propagation
    }
}
