using System.Collections.Generic;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>A named group of properties. Groups the user made are editable (PropertySetEditable).</summary>
    public class PropertyGroup
    {
        public string InvariantName { get; set; }

        public bool PropertySetEditable { get; set; }

        public List<Property> Properties { get; } = new List<Property>();
    }
}
