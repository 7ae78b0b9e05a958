namespace Autodesk.Factory.FactoryApiCurrency
{
    /// <summary>A file format of asset representations and instances, named by its type string.</summary>
    public class FactoryApiFormat
    {
        public string Type { get; set; }
    }
}
