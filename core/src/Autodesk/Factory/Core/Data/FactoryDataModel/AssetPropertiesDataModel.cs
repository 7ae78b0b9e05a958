// The product's own asset properties data (missing from the sources): the definition's properties
// and the instance property groups, whose "=<parameter>" values are evaluated from the document's
// parameters after InitPropertiesEvaluator.
using System.Collections.Generic;
using Autodesk.Factory.Core.Data.Interfaces;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    public partial class AssetPropertiesDataModel
    {
        public DefinitionPropertiesDataModel DefinitionPropertiesDataModel { get; set; } = new DefinitionPropertiesDataModel();
        public FactoryAssetInstancePropertyModel InstancePropertiesDataModel { get; set; } = new FactoryAssetInstancePropertyModel();

        public IDictionary<string, string> ParameterValues { get; private set; } = new Dictionary<string, string>();
        public IStringValueConverter Converter { get; private set; }

        /// <summary>Takes the parameter values (name to expression) and converter the "=<name>" values are evaluated with.</summary>
        public void InitPropertiesEvaluator(IDictionary<string, string> parameterValues, IStringValueConverter converter)
        {
            ParameterValues = parameterValues ?? new Dictionary<string, string>();
            Converter = converter;
        }

        /// <summary>Copies the groups into the instance properties (a group of the same name is replaced).</summary>
        public void CopyInstancePropertiesFrom(List<PropertyGroup> groups)
        {
            foreach (PropertyGroup group in groups)
            {
                InstancePropertiesDataModel.DeleteGroup(group.InvariantName);
                InstancePropertiesDataModel.InstancePropertyGroups.Add(new PropertyGroup(group));
            }
        }

        /// <summary>The value a property text stands for: "=<name>" gives the parameter's value, other text itself.</summary>
        public string Evaluate(string value)
        {
            if (value != null && value.StartsWith("=<") && value.EndsWith(">") &&
                ParameterValues.TryGetValue(value.Substring(2, value.Length - 3), out string parameterValue))
                return parameterValue;
            return value;
        }
    }
}
