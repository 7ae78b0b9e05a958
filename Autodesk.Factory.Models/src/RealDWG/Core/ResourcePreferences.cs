/*
 * Shift, uptime and cost-rate settings for resources, stored through FactoryPreferences under the
 * names in its attribute. The three rate objects start non-null and their setters reject null.
 */
using System;
using Autodesk.Factory.Core.Utilities;

namespace Autodesk.Factory.Models.RealDWG.Core
{
    [Serializable]
    [FactoryPreferences(SubdictionaryName = ResourcePreferencesDicName,
        XRecordName = ResourcePreferencesXrecordName,
        DefaultsResourceName = ResourceDefaultPreferencesResourceName)]
    public sealed class ResourcePreferences : FactoryPreferences
    {
        private const string ResourcePreferencesDicName = "Resource_Preferences";
        private const string ResourcePreferencesXrecordName = "Resource_Preference_Xrecord";
        private const string ResourceDefaultPreferencesResourceName = "ResourceDefaultPreferences.xml";

        #region Private
        private CostRate m_setupCostRate =
            new CostRate();
        private CostRate m_processingCostRate =
            new CostRate();
        private EnergyConsumptionRate m_energyConsumptionCostRate =
            new EnergyConsumptionRate();
        #endregion

        #region Constructors
        internal ResourcePreferences()
        {

        } // end of private constructor

        /// <summary>
        /// Copies each settable value; null input does nothing. The three rate objects are copied
        /// by reference, so both instances share them afterwards. HoursPerDay needs no copy because
        /// it is derived.
        /// </summary>
        public void CopyData(ResourcePreferences other)
        {
            if (other == null)
                return;

            EnergyConsumptionCostRate = other.EnergyConsumptionCostRate;
            HoursPerShift = other.HoursPerShift;
            NumberOfShifts = other.NumberOfShifts;
            PercentUptime = other.PercentUptime;
            ProcessingCostRate = other.ProcessingCostRate;
            SetupCostRate = other.SetupCostRate;
        }
        #endregion

        #region Storage Props
        public CostRate SetupCostRate
        {
            get { return m_setupCostRate; }
            set
            {
                if (value == null)
                    throw new System.ArgumentNullException("value");
                m_setupCostRate = value;
            }
        }
        public CostRate ProcessingCostRate
        {
            get { return m_processingCostRate; }
            set
            {
                if (value == null)
                    throw new System.ArgumentNullException("value");
                m_processingCostRate = value;
            }
        }
        public EnergyConsumptionRate EnergyConsumptionCostRate
        {
            get { return m_energyConsumptionCostRate; }
            set
            {
                if (value == null)
                    throw new System.ArgumentNullException("value");
                m_energyConsumptionCostRate = value;
            }
        }
        public double PercentUptime { get; set; }
        public int NumberOfShifts { get; set; }
        public double HoursPerShift { get; set; }

        /// <summary>
        /// Derived from the shift settings, so 2 shifts of 7.5 hours give 15. Having no setter, it
        /// is left out of the XML that XmlSerializer writes.
        /// </summary>
        public double HoursPerDay
        {
            get
            {
                return NumberOfShifts * HoursPerShift;
            }
        }
        #endregion
    }
}
