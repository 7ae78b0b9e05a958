// The product's own parameter value shown in the asset property tabs (missing from the sources).
namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    public class FactoryParameter
    {
        public string FactoryName { get; set; }
        public string ParameterValue { get; set; }
    }
}
