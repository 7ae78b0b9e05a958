namespace Autodesk.Factory.FactoryApiCurrency
{
    /// <summary>The formats the product knows by name.</summary>
    public static partial class FactoryApiWellKnownFormats
    {
        public static readonly FactoryApiFormat InventorFormat = new FactoryApiFormat { Type = "Inventor" };
    }
}
