// The product's own spreadsheet row models of the layout exchange (missing from the sources), written from their callers.
namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    public class ExcelAssetKeyParameter
    {
        public string InstanceID { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
