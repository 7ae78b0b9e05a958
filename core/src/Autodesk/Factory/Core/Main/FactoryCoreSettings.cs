// The product's own core settings (missing from the sources), written from their callers.
namespace Autodesk.Factory.Core.Main
{
    public static partial class FactoryCoreSettings
    {
        /// <summary>The HKLM key under which the installation keeps its settings.</summary>
        public static string FactorySuiteRegistryKeyPath => @"SOFTWARE\Autodesk\Factory";

        /// <summary>Whether the simulation properties are offered (off unless the installation turns it on).</summary>
        public static bool EnableProcessSimulationIntegration { get; set; }
    }
}
