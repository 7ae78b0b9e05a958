using System.Collections.Generic;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>
    /// A parameter of an asset instance (key parameters drive the asset's variant, non-key ones do
    /// not): its value or expression, the allowed values, data and units type, and UI hints.
    /// </summary>
    public class AssetKeyParameter
    {
        public AssetKeyParameter()
        {
            Values = new List<string>();
        }

        public string Name { get; set; }

        public string FactoryName { get; set; }

        public string GroupName { get; set; }

        public string ParameterTips { get; set; }

        public string Value { get; set; }

        public string Expression { get; set; }

        /// <summary>The values offered for choice.</summary>
        public List<string> Values { get; set; }

        public bool AllowCustomValue { get; set; }

        public PropertyDataType Type { get; set; }

        /// <summary>The units kind of the value, e.g. "Length" or "Angularity".</summary>
        public string UnitsType { get; set; }
    }
}
