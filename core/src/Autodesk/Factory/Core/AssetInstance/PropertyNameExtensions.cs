namespace Autodesk.Factory.Core.AssetInstance
{
    public static class PropertyNameExtensions
    {
        /// <summary>The name shown for a property: the invariant (English) name; no other language tables are installed.</summary>
        public static string GetLocalizedPropertyName(this string invariantName) => invariantName;
    }
}
