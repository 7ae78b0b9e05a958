/*
 * Point-cloud display switches stored through FactoryPreferences under the names in its attribute.
 * IsValid returns only the base value, which is true, so any stored XML is accepted on load.
 */
using System;

namespace Autodesk.Factory.Models.RealDWG.Core
{
    [Serializable]
    [FactoryPreferences(SubdictionaryName = PointCloudPreferencesDicName,
        XRecordName = PointCloudPreferencesXrecordName,
        DefaultsResourceName = PointCloudDefaultPreferencesName)]
    public class PointCloudPreferences : FactoryPreferences
    {
        private const string PointCloudPreferencesDicName = "PointCloud_Preferences";
        private const string PointCloudPreferencesXrecordName = "PointCloud_Preference_Xrecord";
        private const string PointCloudDefaultPreferencesName = "PointCloudDefaultPreferences.xml";

        internal PointCloudPreferences()
        {
        }

        protected override bool IsValid
        {
            get
            {
                return base.IsValid;
            }
        }

        public bool ShowRealViewAccessPointIndicator { get; set; }

        public bool ShowRealViewLabel { get; set; }
    }
}
