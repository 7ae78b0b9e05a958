// The product's own layout exchange API (missing from the sources), written from its callers.
using Autodesk.Factory.Core.Data.FactoryDataModel;

namespace Autodesk.Factory.FDSAPI.Currency
{
    public interface IFDSInstanceProperty
    {
        string Name { get; set; }
        string Value { get; set; }
        PropertyDataType DataType { get; set; }
        string Category { get; set; }
        bool EditableByUser { get; set; }
    }
}
