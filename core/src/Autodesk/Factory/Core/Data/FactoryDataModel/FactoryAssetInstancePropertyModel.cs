using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Autodesk.Factory.Utils;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>
    /// The instance properties of an asset instance, as named property groups. Some groups have a
    /// fixed role: the asset tag, the descriptor and the process data.
    /// </summary>
    public partial class FactoryAssetInstancePropertyModel
    {
        public const string AssetTagGroupName = "AssetTag";
        public const string DescriptorGroupName = "Descriptor";
        public const string ProcessGroupName = "Process";
        public const string SummaryGroupName = "Summary";
        public const string ProjectGroupName = "Project";

        public const string AssetTagPropertyName = "Asset Tag";
        public const string AssetTagExtPropertyName = "Extended Asset Tag";
        public const string DescriptorPropertyName = "Descriptor";
        public const string DescriptorExtPropertyName = "DescriptorExt";

        public FactoryAssetInstancePropertyModel()
        {
            InstancePropertyGroups = new List<PropertyGroup>();
        }

        public List<PropertyGroup> InstancePropertyGroups { get; set; }

        /// <summary>The "Asset Tag" value of the AssetTag group, or null.</summary>
        [XmlIgnore]
        public string AssetTag
        {
            get { return GetValue(AssetTagGroupName, AssetTagPropertyName); }
        }

        /// <summary>The "Extended Asset Tag" value of the AssetTag group, or null.</summary>
        [XmlIgnore]
        public string AssetTagExt
        {
            get { return GetValue(AssetTagGroupName, AssetTagExtPropertyName); }
        }

        /// <summary>The "Descriptor" value of the Descriptor group, or null.</summary>
        [XmlIgnore]
        public string Descriptor
        {
            get { return GetValue(DescriptorGroupName, DescriptorPropertyName); }
        }

        /// <summary>The "DescriptorExt" value of the Descriptor group, or null.</summary>
        [XmlIgnore]
        public string DescriptorExt
        {
            get { return GetValue(DescriptorGroupName, DescriptorExtPropertyName); }
        }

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

        public PropertyGroup SummaryPropertiesGroup(bool createIfNotFound)
        {
            return GetOrCreateGroup(SummaryGroupName, createIfNotFound);
        }

        public PropertyGroup ProjectPropertiesGroup(bool createIfNotFound)
        {
            return GetOrCreateGroup(ProjectGroupName, createIfNotFound);
        }

        /// <summary>The property of that name in the group of that name, or null.</summary>
        public Property GetPropertyByName(string groupName, string propertyName)
        {
            PropertyGroup group = GetGroup(groupName);
            return group == null ? null : group.GetProperty(propertyName);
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

        private string GetValue(string groupName, string propertyName)
        {
            Property property = GetPropertyByName(groupName, propertyName);
            return property == null ? null : property.Value;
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
