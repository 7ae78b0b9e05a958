// The product's own instance property model: copying edited properties into a group.
using System.Collections.Generic;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    public partial class FactoryAssetInstancePropertyModel
    {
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
