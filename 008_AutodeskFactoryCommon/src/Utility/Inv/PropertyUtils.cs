using Inventor;

namespace Autodesk.Factory.Common.Utility.Inv
{
    /// <summary>Finds, creates and fills the property sets of documents.</summary>
    public static class PropertyUtils
    {
        public static bool TryGetPropertySet(Document document, string setName, out PropertySet propertySet)
        {
            foreach (PropertySet set in document.PropertySets)
            {
                if (set.Name == setName)
                {
                    propertySet = set;
                    return true;
                }
            }
            propertySet = null;
            return false;
        }

        public static bool TryGetProperty(PropertySet propertySet, string propertyName, out Property property)
        {
            foreach (Property p in propertySet)
            {
                if (p.Name == propertyName)
                {
                    property = p;
                    return true;
                }
            }
            property = null;
            return false;
        }

        public static PropertySet GetOrCreatePropertySet(Document document, string setName)
        {
            PropertySet set;
            return TryGetPropertySet(document, setName, out set) ? set : document.PropertySets.Add(setName);
        }

        /// <summary>Sets the value, adding the property when the set has none of that name.</summary>
        public static void SetPropertyValue(PropertySet propertySet, string propertyName, object value)
        {
            Property property;
            if (TryGetProperty(propertySet, propertyName, out property))
                property.Value = value;
            else
                propertySet.Add(value, propertyName);
        }
    }
}
