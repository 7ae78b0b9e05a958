/*
 * Looks up Inventor attributes by set name and attribute name, and reads the factory data
 * attribute. Every lookup goes through TryGetAttributeSet and then TryGetAttribute, each a linear
 * scan that stops at the first case-sensitive name match. The overloads taking a plain object
 * first fetch AttributeSets through reflection. IsFactoryDataObject only checks that the
 * object-data attribute exists, while GetObjectType parses that attribute's XML value to read a
 * type number.
 */
using System;
using System.IO;
using System.Xml.XPath;

namespace Autodesk.Factory.Common.Utility.Inv
{
    public static class AttributeUtils
    {
        internal static string GetAttributeStringValue(
            Inventor.ClientFeature clientFeature,
            string attributeSetName,
            string attributeName)
        {
            Inventor.AttributeSet matchedAttributeSet;
            // A missing set or attribute raises FactoryDataObjectException instead of returning
            // null.
            if (!TryGetAttributeSet(clientFeature.AttributeSets, attributeSetName, out matchedAttributeSet))
            {
                throw new Exception.FactoryDataObjectException();
            }

            Inventor.Attribute matchedAttribute;
            if (!TryGetAttribute(matchedAttributeSet, attributeName, out matchedAttribute))
            {
                throw new Exception.FactoryDataObjectException();
            }

            // Only attributes stored as kStringType are accepted; any other value type raises
            // InvalidOperationException, even when both names match.
            if (matchedAttribute.ValueType != Inventor.ValueTypeEnum.kStringType)
            {
                throw new InvalidOperationException();
            }

            return matchedAttribute.Value as string;
        }

        /// <summary>
        /// Get the AttributeSets objects from the specified Inventor object.
        /// </summary>
        /// <param name="InventorObject">Any Inventor object (eg, ComponentDefinition, ClientFeature etc).</param>
        /// <returns>Inventor AttributeSets object</returns>
        internal static Inventor.AttributeSets GetAttributeSets(object InventorObject)
        {
            if (InventorObject == null)
                throw new ArgumentNullException("InventorObject");

            // The property is read by late binding, so any COM object with an AttributeSets
            // property works. A result of another type becomes null through the as cast, and the
            // overload taking AttributeSets then rejects it.
            return InventorObject.GetType().InvokeMember("AttributeSets",
                System.Reflection.BindingFlags.GetProperty, null, InventorObject, null, System.Globalization.CultureInfo.CurrentCulture) as Inventor.AttributeSets;
        }

        internal static bool TryGetAttributeSet(object inventorObject, string attributeSetName, out Inventor.AttributeSet matchedAttributeSet)
        {
            return TryGetAttributeSet(GetAttributeSets(inventorObject), attributeSetName, out matchedAttributeSet);
        }

        internal static bool TryGetAttributeSet(Inventor.AttributeSets attributeSets, string attributeSetName, out Inventor.AttributeSet matchedAttributeSet)
        {
            if (attributeSets == null)
            {
                throw new ArgumentNullException("attributeSets");
            }

            // The out value is reset before the scan, so a miss leaves it null and the method
            // returns false.
            matchedAttributeSet = null;

            foreach (Inventor.AttributeSet attributeSet in attributeSets)
            {
                // The == comparison is ordinal and case-sensitive, and the first matching set wins
                // if names repeat.
                if (attributeSet.Name == attributeSetName)
                {
                    matchedAttributeSet = attributeSet;
                    break;
                }
            }

            return matchedAttributeSet != null;
        }

        internal static bool TryGetAttribute(Inventor.AttributeSet attributeSet, string attributeName, out Inventor.Attribute matchedAttribute)
        {
            if (attributeSet == null) throw new ArgumentNullException("attributeSet");

            matchedAttribute = null;

            foreach (Inventor.Attribute attribute in attributeSet)
            {
                if (attribute.Name == attributeName)
                {
                    matchedAttribute = attribute;
                    break;
                }
            }

            return matchedAttribute != null;
        }

        internal static bool TryGetAttribute(object inventorObject, string attributeSetName, string attributeName, out Inventor.Attribute matchedAttribute)
        {
            Inventor.AttributeSet matchedAttributeSet;
            if (!TryGetAttributeSet(inventorObject, attributeSetName, out matchedAttributeSet))
            {
                // The out parameter must be assigned on every path, so a missing set yields null
                // and false without searching for the attribute.
                matchedAttribute = null;
                return false;
            }

            return TryGetAttribute(matchedAttributeSet, attributeName, out matchedAttribute);
        }

        internal static bool IsFactoryDataObject(object InventorObject, bool fromTransientAttribute)
        {
            // Transient and persistent factory data live in different attribute sets; the flag
            // picks which set is searched, and the attribute name stays the same.
            string attribSetName = (fromTransientAttribute) ? AppData.Constants.FACTORY_ATTRIBUTE_SET_TRANSIENT_NAME : AppData.Constants.FACTORY_ATTRIBUTE_SET_NAME;
            string attribName = AppData.Constants.FACTORY_XML_NODE_OBJECTDATA;

            Inventor.Attribute attribute;

            // Only presence counts; the attribute value is neither read nor validated here.
            if (!TryGetAttribute(InventorObject, attribSetName, attribName, out attribute))
                return false;


            return true;
        }

        internal static AppData.DataObjectType GetObjectType(object InventorObject)
        {
            const string attribSetName = AppData.Constants.FACTORY_ATTRIBUTE_SET_NAME;
            const string attribName = AppData.Constants.FACTORY_XML_NODE_OBJECTDATA;
            const string nodeName = AppData.Constants.FACTORY_XML_NODE_OBJECTDATA;
            // The attribute name and the XML node name share one constant; the XML that is
            // searched is the attribute's own string value.
            const string attribTypeName = AppData.Constants.FACTORY_OBJECT_TYPE;

            Inventor.Attribute attribute;

            if (!TryGetAttribute(InventorObject, attribSetName, attribName, out attribute))
                return AppData.DataObjectType.kDOTUnknown;

            string xml = attribute.Value as string;
            using (StringReader sr = new StringReader(xml))
            {
                XPathDocument XPathDoc = new XPathDocument(sr);
                XPathNavigator navigator = XPathDoc.CreateNavigator();
                // The // prefix selects the first element with that name at any depth.
                XPathNavigator node = navigator.SelectSingleNode("//" + nodeName);


                int DataObjectTypeValue;
                // GetAttribute returns an empty string when the type attribute is absent, so
                // parsing fails and kDOTUnknown results. For example, type="3" yields
                // (DataObjectType)3, and the cast does not check that 3 is a defined member.
                if (int.TryParse(node.GetAttribute(attribTypeName, string.Empty), out DataObjectTypeValue))
                    return (AppData.DataObjectType)DataObjectTypeValue;
                else
                    return AppData.DataObjectType.kDOTUnknown;
            }
        }
    }
}
