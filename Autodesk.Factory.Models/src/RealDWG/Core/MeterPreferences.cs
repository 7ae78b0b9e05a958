/*
 * Meter display preferences stored through FactoryPreferences under the names in its attribute;
 * stored values whose IsValid is false are replaced by the embedded defaults when CreateInstance
 * loads them.
 */
#region Namespaces
using System;
using Autodesk.Factory.Core.Utilities;
#endregion

namespace Autodesk.Factory.Models.RealDWG.Core
{
    [Serializable]
    [FactoryPreferences(SubdictionaryName = MeterPreferencesDicName,
        XRecordName = MeterPreferencesXrecordName,
        DefaultsResourceName = MeterDefaultPreferencesName)]
    public class MeterPreferences : FactoryPreferences

    {
        private const string MeterPreferencesDicName = "Meter_Preferences";
        private const string MeterPreferencesXrecordName = "Meter_Preference_Xrecord";
        private const string MeterDefaultPreferencesName = "MeterDefaultPreferences.xml";

        internal MeterPreferences()
        {            
        } // end of private constructor
        
    public int ColorBarTopBarValue { get; set; }
    
        public double GaugeLowRangePercent { get; set; }
   
        public double GaugeHighRangePercent { get; set; }

        public double PowerConsumptionMax { get; set; }
   
        public bool ShowTransportation { get; set; }
  
        public bool ShowTotalCost { get; set; }
   
        public bool ShowTime { get; set; }
    
        public bool ShowTravelDistance { get; set; }
    
        public bool ShowPowerConsumption { get; set; }
   
        public bool ShowUtilizationThreshold { get; set; }

        public int IntensityType { get; set; }

        /// <summary>
        /// Copies every public property one by one, AnalysisLengthUnit included; null input leaves
        /// this instance unchanged. m_db is not copied, so Save still writes to this instance's own
        /// database. A property added to the class has to be added here too.
        /// </summary>
        public void CopyData(MeterPreferences other)
        {
            if(other == null)
            {
                return;
            }

            ColorBarTopBarValue = other.ColorBarTopBarValue;
            GaugeLowRangePercent = other.GaugeLowRangePercent;
            GaugeHighRangePercent = other.GaugeHighRangePercent;
            PowerConsumptionMax = other.PowerConsumptionMax;
            ShowTransportation = other.ShowTransportation;
            ShowTotalCost = other.ShowTotalCost;
            ShowTime = other.ShowTime;
            ShowTravelDistance = other.ShowTravelDistance;
            ShowPowerConsumption = other.ShowPowerConsumption;
            ShowUtilizationThreshold = other.ShowUtilizationThreshold;
            IntensityType = other.IntensityType;
            AnalysisLengthUnit = other.AnalysisLengthUnit;
        }

        /// <summary>
        /// False when ShowPowerConsumption and ShowUtilizationThreshold are both off;
        /// CreateInstance then discards the stored XML and returns the defaults, so stored data is
        /// used only if at least one of the two is on.
        /// </summary>
        protected override bool IsValid
        {
            get
            {
                return base.IsValid && (ShowPowerConsumption || ShowUtilizationThreshold);
            }
        }

        /// <summary>
        /// The display unit in Energy Analysis
        /// </summary>
        public LengthUnit AnalysisLengthUnit { get; set; }

    } // end of class MeterPreferences    
} // end of Autodesk.Factory.Models.RealDWG.Core namespace
