/*
 * Finds property sets and properties by walking the document's collections and comparing names
 * with string equality, which is exact and case-sensitive. The lookups by property set and by
 * property feed the other methods: the combined lookup, get-or-create, set-value and clear all go
 * through them. The two load methods copy values out as invariant-culture text, so the result does
 * not depend on the user's locale.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Data.FactoryDataModel;

namespace Autodesk.Factory.Common.Utility.Inv
{
    /// <summary>
    /// Reads and writes the iProperties (property sets) of an Inventor document.
    /// </summary>
    public static class PropertyUtils
    {
        /// <summary>
        /// The set LoadInstanceProperties reads the instance properties from.
        /// </summary>
        const string USER_DEFINED_PROPERTY_SET = "Inventor User Defined Properties";
        const string CUSTOM_GROUP_NAME = "Custom";

        public static bool TryGetPropertySet(Inventor.Document doc, string propertySetName, out Inventor.PropertySet propertySet)
        {
            foreach (Inventor.PropertySet set in doc.PropertySets)
            {
                // The first set with an equal name wins, so "custom" would not match "Custom".
                if (set.Name == propertySetName)
                {
                    propertySet = set;
                    return true;
                }
            }
            // The out value must be assigned on every path, so a miss gives null together with
            // false.
            propertySet = null;
            return false;
        }

        public static bool TryGetProperty(Inventor.PropertySet propertySet, string propertyName, out Inventor.Property property)
        {
            foreach (Inventor.Property prop in propertySet)
            {
                if (prop.Name == propertyName)
                {
                    property = prop;
                    return true;
                }
            }
            property = null;
            return false;
        }

        public static bool TryGetProperty(Inventor.Document doc, string propertySetName, string propertyName, out Inventor.Property property)
        {
            // Assigned first because && skips the property lookup when the set is absent, leaving
            // nothing else to set the out value.
            property = null;
            return TryGetPropertySet(doc, propertySetName, out var propertySet) && TryGetProperty(propertySet, propertyName, out property);
        }

        public static Inventor.PropertySet GetOrCreatePropertySet(Inventor.Document doc, string propertySetName)
        {
            if (TryGetPropertySet(doc, propertySetName, out var propertySet))
                return propertySet;
            // Type.Missing leaves the optional second argument of Add unspecified.
            return doc.PropertySets.Add(propertySetName, Type.Missing);
        }

        /// <summary>Sets the value of the named property, adding the property when the set lacks it.</summary>
        public static void SetPropertyValue(Inventor.PropertySet propertySet, string propertyName, object value)
        {
            // An existing property keeps its identity and only its value changes; otherwise Add
            // takes the value first and the name second.
            if (TryGetProperty(propertySet, propertyName, out var property))
                property.Value = value;
            else
                propertySet.Add(value, propertyName, Type.Missing);
        }

        /// <summary>Deletes every property of the named set; a missing set is left alone.</summary>
        public static void ClearPropertySet(Inventor.Document doc, string propertySetName)
        {
            if (!TryGetPropertySet(doc, propertySetName, out var propertySet))
                return;
            // Properties are gathered before any is deleted, so no deletion happens while the set
            // is still being enumerated.
            var properties = new List<Inventor.Property>();
            foreach (Inventor.Property prop in propertySet)
                properties.Add(prop);
            foreach (var prop in properties)
                prop.Delete();
        }

        /// <summary>Fills the custom instance property group from the document's user defined iProperties.</summary>
        public static void LoadInstanceProperties(PropertyGroup group, Inventor.Document doc)
        {
            // The group gets its name and editable flag even when the document has no user defined
            // set, and it then returns with no properties added.
            group.InvariantName = CUSTOM_GROUP_NAME;
            group.PropertySetEditable = true;
            if (!TryGetPropertySet(doc, USER_DEFINED_PROPERTY_SET, out var propertySet))
                return;
            foreach (Inventor.Property prop in propertySet)
            {
                // Convert.ToString with the invariant culture gives "2.5" for 2.5 on any locale; a
                // null value becomes an empty string.
                group.AddProperty(new Property
                {
                    InvariantName = prop.Name,
                    Value = Convert.ToString(prop.Value, CultureInfo.InvariantCulture)
                });
            }
        }

        /// <summary>Copies every iProperty of the document (name to invariant text) as the definition property defaults.</summary>
        public static void LoadDefintionProperties(SerializableStringDictionary data, Inventor.Document doc)
        {
            // Every set is read in order. A name found in several sets keeps the value from the
            // last set visited, while null values are skipped and so never overwrite an earlier
            // one.
            foreach (Inventor.PropertySet set in doc.PropertySets)
            {
                foreach (Inventor.Property prop in set)
                {
                    if (prop.Value != null)
                        data[prop.Name] = Convert.ToString(prop.Value, CultureInfo.InvariantCulture);
                }
            }
        }
    }
}
