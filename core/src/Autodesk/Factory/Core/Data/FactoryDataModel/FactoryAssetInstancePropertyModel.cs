using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Factory.Utils;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>
    /// The instance properties of an asset instance, as named property groups. Some groups have a
    /// fixed role: the asset tag, the descriptor and the process data.
    /// </summary>
    public class FactoryAssetInstancePropertyModel
    {
        public const string AssetTagGroupName = "Asset Tag";
        public const string DescriptorGroupName = "Descriptor";
        public const string ProcessGroupName = "Process";

        public FactoryAssetInstancePropertyModel()
        {
            InstancePropertyGroups = new List<PropertyGroup>();
        }

        public List<PropertyGroup> InstancePropertyGroups { get; set; }

        /// <summary>A new, empty property model.</summary>
        public static FactoryAssetInstancePropertyModel Create()
        {
            return new FactoryAssetInstancePropertyModel();
        }

        /// <summary>The group with this invariant name, or null.</summary>
        public PropertyGroup GetGroup(string groupName)
        {
            return InstancePropertyGroups.FirstOrDefault(g => string.Compare(g.InvariantName, groupName, StringComparison.InvariantCulture) == 0);
        }

        /// <summary>Removes every group with this invariant name.</summary>
        public void DeleteGroup(string groupName)
        {
            InstancePropertyGroups.RemoveAll(g => string.Compare(g.InvariantName, groupName, StringComparison.InvariantCulture) == 0);
        }

        public PropertyGroup AssetTagPropertiesGroup(bool createIfNotFound)
        {
            return GetOrCreateGroup(AssetTagGroupName, createIfNotFound);
        }

        public PropertyGroup DescriptorPropertiesGroup(bool createIfNotFound)
        {
            return GetOrCreateGroup(DescriptorGroupName, createIfNotFound);
        }

        public PropertyGroup ProcessPropertiesGroup(bool createIfNotFound)
        {
            return GetOrCreateGroup(ProcessGroupName, createIfNotFound);
        }

        /// <summary>
        /// Adds the groups and properties of another model that this one lacks; groups and
        /// properties already here keep their values.
        /// </summary>
        public void Merge(FactoryAssetInstancePropertyModel other)
        {
            if (other == null)
            {
                return;
            }
            foreach (PropertyGroup otherGroup in other.InstancePropertyGroups)
            {
                PropertyGroup group = GetGroup(otherGroup.InvariantName);
                if (group == null)
                {
                    InstancePropertyGroups.Add(new PropertyGroup(otherGroup));
                    continue;
                }
                foreach (Property property in otherGroup.Properties)
                {
                    if (group.GetProperty(property.InvariantName) == null)
                    {
                        Property copy = new Property();
                        copy.CopyFrom(property, true);
                        group.Properties.Add(copy);
                    }
                }
            }
        }

        /// <summary>This model as XML text (the form stored on an instance).</summary>
        public string SaveToString()
        {
            // The same serializer reads it back (SerializableUtil.DeserializeFromString).
            return SerializableUtil.SerializeToString(this);
        }

        private PropertyGroup GetOrCreateGroup(string groupName, bool createIfNotFound)
        {
            PropertyGroup group = GetGroup(groupName);
            if (group == null && createIfNotFound)
            {
                group = new PropertyGroup() { InvariantName = groupName };
                InstancePropertyGroups.Add(group);
            }
            return group;
        }
    }
}
