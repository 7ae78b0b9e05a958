namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>The data type of a property's value.</summary>
    public enum PropertyDataType
    {
        String,
    }
}
