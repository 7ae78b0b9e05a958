using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>
    /// The property groups of an asset. The descriptor and its extension are the "Descriptor" and
    /// "DescriptorExt" properties of the "Descriptor" group.
    /// </summary>
    public class FactoryAssetInstancePropertyModel
    {
        public const string DescriptorGroupName = "Descriptor";

        public List<PropertyGroup> InstancePropertyGroups { get; } = new List<PropertyGroup>();

        public string Descriptor
        {
            get { return GetPropertyByName(DescriptorGroupName, "Descriptor")?.Value; }
        }

        public string DescriptorExt
        {
            get { return GetPropertyByName(DescriptorGroupName, "DescriptorExt")?.Value; }
        }

        /// <summary>The property of that name in the group of that name, or null.</summary>
        public Property GetPropertyByName(string groupName, string propertyName)
        {
            PropertyGroup group = InstancePropertyGroups.Find(g => string.Compare(g.InvariantName, groupName, StringComparison.InvariantCulture) == 0);
            return group?.Properties.FirstOrDefault(p => string.Compare(p.InvariantName, propertyName, StringComparison.InvariantCulture) == 0);
        }
    }
}
