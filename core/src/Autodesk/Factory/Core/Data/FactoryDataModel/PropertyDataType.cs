
namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>The kind of value a property or parameter holds.</summary>
    public enum PropertyDataType
    {
        String,
        Text,
        Integer,
        Number,
        Boolean
    }
}
