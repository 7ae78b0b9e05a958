// The product's own layout exchange API (missing from the sources), written from its callers.
using Autodesk.Factory.Core.Data.FactoryDataModel;

namespace Autodesk.Factory.FDSAPI.Currency
{
    public class FDSAssetInstanceProperty : IFDSInstanceProperty
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public PropertyDataType DataType { get; set; }
        public string Category { get; set; }
        public bool EditableByUser { get; set; }
    }
}
