using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>A named group of instance properties.</summary>
    public class PropertyGroup
    {
        public PropertyGroup()
        {
            Properties = new List<Property>();
        }

        /// <summary>Deep copy of another group, DisplayInCAD flags included.</summary>
        public PropertyGroup(PropertyGroup other)
            : this(other, true)
        {
        }

        /// <summary>Deep copy of another group; DisplayInCAD flags are copied only when copyDisplayInCAD is true.</summary>
        public PropertyGroup(PropertyGroup other, bool copyDisplayInCAD)
            : this()
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }
            InvariantName = other.InvariantName;
            PropertySetEditable = other.PropertySetEditable;
            foreach (Property property in other.Properties)
            {
                Property copy = new Property();
                copy.CopyFrom(property, copyDisplayInCAD);
                Properties.Add(copy);
            }
        }

        public string InvariantName { get; set; }

        /// <summary>Whether the user may add, change or remove properties of this group.</summary>
        public bool PropertySetEditable { get; set; }

        public List<Property> Properties { get; set; }

        /// <summary>The property with this invariant name, or null.</summary>
        public Property GetProperty(string invariantName)
        {
            return Properties.FirstOrDefault(p => string.Compare(p.InvariantName, invariantName, StringComparison.InvariantCulture) == 0);
        }

        /// <summary>Adds the property, or replaces the one with the same invariant name.</summary>
        public void AddProperty(Property property)
        {
            if (property == null)
            {
                throw new ArgumentNullException("property");
            }
            Property existing = GetProperty(property.InvariantName);
            if (existing != null)
            {
                Properties.Remove(existing);
            }
            Properties.Add(property);
        }

        /// <summary>Adds a property built from the given values (replacing one of the same name).</summary>
        public Property AddProperty(string invariantName, string value, string category, PropertyDataType dataType, bool displayInCAD = false)
        {
            Property property = new Property(invariantName, value, category, dataType, displayInCAD);
            AddProperty(property);
            return property;
        }
    }
}
