// The product's own instance property model: copying edited properties into a group.
using System.Collections.Generic;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    public partial class FactoryAssetInstancePropertyModel
    {
        public const string CustomGroupName = "Custom";

        /// <summary>The custom properties group; made when missing and asked to.</summary>
        public PropertyGroup CustomPropertiesGroup(bool createIfNotFound)
        {
            PropertyGroup group = GetGroup(CustomGroupName);
            if (group == null && createIfNotFound)
            {
                group = new PropertyGroup { InvariantName = CustomGroupName, PropertySetEditable = true };
                InstancePropertyGroups.Add(group);
            }
            return group;
        }

        /// <summary>Replaces the named group's properties with copies of the given ones (the group is made if missing).</summary>
        public void CopyEditablePropertiesFrom(IEnumerable<Property> properties, string groupName)
        {
            PropertyGroup group = GetGroup(groupName);
            if (group == null)
            {
                group = new PropertyGroup { InvariantName = groupName, PropertySetEditable = true };
                InstancePropertyGroups.Add(group);
            }
            group.Properties = new List<Property>();
            foreach (Property p in properties)
            {
                var copy = new Property();
                copy.CopyFrom(p, true);
                group.AddProperty(copy);
            }
        }
    }
}
