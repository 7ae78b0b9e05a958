namespace Autodesk.Factory.Core.Properties
{
    /// <summary>User-visible strings of the core: simulation categories.</summary>
    public static partial class Resource
    {
        public static string AssetProperties_Simulation_Category_Processor => "Processor";
        public static string AssetProperties_Simulation_Category_Source => "Source";
        public static string AssetProperties_Simulation_Category_Buffer => "Buffer";
        public static string AssetProperties_Simulation_Category_Operator => "Operator";
        public static string AssetProperties_Simulation_Category_EndProduct => "End Product";
        public static string AssetProperties_Simulation_Category_Undefined => "Undefined";
    }
}
