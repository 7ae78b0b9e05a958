// The product's own spreadsheet row models of the layout exchange (missing from the sources), written from their callers.
namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    public class ExcelProperty
    {
        public string InstanceID { get; set; }
        public string Name { get; set; }
        public PropertyDataType DataType { get; set; }
        public string Value { get; set; }
        public string Category { get; set; }
        public bool EditableByUser { get; set; }
    }
}
