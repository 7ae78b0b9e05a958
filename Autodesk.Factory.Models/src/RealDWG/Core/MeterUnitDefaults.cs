/*
 * Holds a single default length unit, persisted through FactoryPreferences under the names in its
 * attribute; it keeps the base IsValid, so any stored value is accepted on load.
 */
#region Namespaces
using System;
using Autodesk.Factory.Core.Utilities;

#endregion

namespace Autodesk.Factory.Models.RealDWG.Core
{
    [Serializable]
    [FactoryPreferences(SubdictionaryName = MeterUnitDefaultDicName,
        XRecordName = MeterUnitDefaultXrecordName,
        DefaultsResourceName = MeterUnitDefaultName)]
    public class MeterUnitDefaults : FactoryPreferences

    {
        private const string MeterUnitDefaultDicName = "Meter_Unit_Defaults";
        private const string MeterUnitDefaultXrecordName = "Meter_Unit_Defaults_Xrecord";
        private const string MeterUnitDefaultName = "MeterUnitDefaults.xml";

        internal MeterUnitDefaults()
        {
        } // end of private constructor

        public LengthUnit LengthUnitDefault { get; set; }

        /// <summary>
        /// Copies the length unit from other; null input leaves this instance unchanged.
        /// </summary>
        public void CopyData(MeterUnitDefaults other)
        {
            if (other == null)
            {
                return;
            }

            LengthUnitDefault = other.LengthUnitDefault;
        }
    } // end of class MeterUnitDefaults    
} // end of Autodesk.Factory.Models.RealDWG.Core namespace
