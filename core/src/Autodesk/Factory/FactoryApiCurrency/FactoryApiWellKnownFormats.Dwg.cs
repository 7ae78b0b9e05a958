namespace Autodesk.Factory.FactoryApiCurrency
{
    public static partial class FactoryApiWellKnownFormats
    {
        public static readonly FactoryApiFormat DWGFormat = new FactoryApiFormat { Type = "DWG" };
    }
}
