namespace Autodesk.Factory.Common.Properties
{
    /// <summary>The part's user-facing texts (only the ones the compiled files use).</summary>
    internal static class Resources
    {
        internal static string InvalidConnectorClass_Message => "The connector class information stored in this document is not valid and has been removed.";
        internal static string InvalidConnectorClass_Caption => "Invalid connector class";
    }
}
