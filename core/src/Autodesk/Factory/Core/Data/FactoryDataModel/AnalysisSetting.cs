
namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>Material-flow analysis preferences, each kept as serialized text.</summary>
    public class AnalysisSetting
    {
        public string StationPreferences { get; set; }

        public string OperatationPreferences { get; set; }

        public string MeterPreferences { get; set; }

        public string MeterUnitDefaults { get; set; }
    }
}
