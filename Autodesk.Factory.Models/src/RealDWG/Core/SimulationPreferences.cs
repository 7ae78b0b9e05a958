/*
 * Supplies the preset entries held in OperationPreferences' lists and the property sets behind
 * them, shaped for XmlSerializer. PrefBase gives each entry a Name, optionally looked up from a
 * resource key. Transportation and Operation add a Guid and a property set written as a "Value"
 * element; Distribution adds only a Guid. Each property set builds its unit-bearing values in
 * field initializers, sets their default units in its constructor and rejects null on assignment.
 */
using Autodesk.Factory.Core.Utilities;
using System;
using System.Xml.Serialization;
using Autodesk.Factory.Models.Properties;

namespace Autodesk.Factory.Models.RealDWG.Core
{
    //---------------------------------------------------------------------------
    [Serializable]
    public abstract class PrefBase
    //---------------------------------------------------------------------------
    {
        /// <summary>
        /// Written as an XML attribute of the entry element.
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Lets the defaults XML give a resource key instead of a literal name. The getter returns
        /// null, so XmlSerializer never writes this attribute and saved data holds only Name. The
        /// setter overwrites Name with the localized string, which is null when the key is not in
        /// the resources.
        /// </summary>
        [XmlAttribute]
        public string NameResource
        {
            get { return null; }
            set { Name = Resources.ResourceManager.GetString(value); }
        }
    } // end of PrefBase

    //---------------------------------------------------------------------------
    [Serializable]
    public class Transportation : PrefBase
    //---------------------------------------------------------------------------
    {
        /// <summary>
        /// Identity of the preset, set from Guid.NewGuid in AddNewTransportation and kept as an
        /// attribute.
        /// </summary>
        [XmlAttribute]
        public Guid TransportationID { get; set; }

        /// <summary>
        /// Written as a child element named "Value" rather than with the property name; Operation
        /// uses the same element name.
        /// </summary>
        [XmlElement("Value")]
        public TransportationPropertySet TransportationProps { get; set; }
    } // end of Transportation class 

    //---------------------------------------------------------------------------
    [Serializable]
    public class TransportationPropertySet 
    //---------------------------------------------------------------------------
    {
        /// <summary>
        /// Created here so the getters never return null, even before any value is assigned.
        /// </summary>
        private CostRate m_materialCostRate = new CostRate();
        private Speed m_materialTravelSpeed = new Speed();
        private Time m_loadTime = new Time();
        private Time m_unloadTime = new Time();

        //---------------------------------------------------------------------------
        public TransportationPropertySet()
        //---------------------------------------------------------------------------
        {
            // Default units for a new set: cost per minute, speed in metres per second, and load
            // and unload times in minutes. XmlSerializer runs this constructor first, so these
            // units hold only for values the XML does not replace.
            MaterialCostRate.Unit = CostRateUnit.DollarsPerMinute;
            MaterialTravelSpeed.Unit = SpeedUnit.MetersPerSecond;
            LoadTime.Unit = TimeUnit.Minutes;
            UnloadTime.Unit = TimeUnit.Minutes;
        }

        //---------------------------------------------------------------------------
        public CostRate MaterialCostRate
        //---------------------------------------------------------------------------
        {
            get { return m_materialCostRate; }
            set
            {
                // Null is rejected here and in each setter below, so every value object stays
                // present.
                if (value == null)
                    throw new ArgumentNullException("value");
                m_materialCostRate = value;
            }
        }

        //---------------------------------------------------------------------------
        public Speed MaterialTravelSpeed
        //---------------------------------------------------------------------------
        {
            get { return m_materialTravelSpeed; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                m_materialTravelSpeed = value;
            }
        }

        //---------------------------------------------------------------------------
        public Time LoadTime
        //---------------------------------------------------------------------------
        {
            get { return m_loadTime; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                m_loadTime = value;
            }
        }

        //---------------------------------------------------------------------------
        public Time UnloadTime
        //---------------------------------------------------------------------------
        {
            get { return m_unloadTime; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                m_unloadTime = value;
            }
        }

        //---------------------------------------------------------------------------
        public Boolean IsBidirectional
        //---------------------------------------------------------------------------
        {
            get;
            set;
        }

        //---------------------------------------------------------------------------
        public Boolean IsContinuous
        //---------------------------------------------------------------------------
        {
            get;
            set;
        }
    } // end of TransportationPropertySet class

    //---------------------------------------------------------------------------
    [Serializable]
    public class Operation : PrefBase
    //---------------------------------------------------------------------------
    {
        /// <summary>
        /// Identity of the operation, set from Guid.NewGuid in AddNewOperation.
        /// </summary>
        [XmlAttribute]
        public Guid OperationID { get; set; }

        /// <summary>
        /// Same "Value" element name as Transportation's property set.
        /// </summary>
        [XmlElement("Value")]
        public OperationPropertySet OperationProps { get; set; }
    } // end of Operation class 

    //---------------------------------------------------------------------------
    [Serializable]
    public class OperationPropertySet 
    //---------------------------------------------------------------------------
    {
        private Time m_setupTime = new Time();
        private Time m_processingTime = new Time();
        
        //---------------------------------------------------------------------------
        public OperationPropertySet()
        //---------------------------------------------------------------------------
        {
            // Setup and processing times default to minutes until XML or a caller replaces them.
            ProcessingTime.Unit = TimeUnit.Minutes;
            SetupTime.Unit = TimeUnit.Minutes;            
        }

        //---------------------------------------------------------------------------
        public Time SetupTime
        //---------------------------------------------------------------------------
        {
            get { return m_setupTime; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                m_setupTime = value;
            }
        }

        //---------------------------------------------------------------------------
        public Time ProcessingTime
        //---------------------------------------------------------------------------
        {
            get { return m_processingTime; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                m_processingTime = value;
            }
        }
    } // end of OperationPropertySet class

    //---------------------------------------------------------------------------
    [Serializable]
    public class Distribution : PrefBase
    //---------------------------------------------------------------------------
    {
        /// <summary>
        /// A distribution holds just its inherited Name and this id.
        /// </summary>
        [XmlAttribute]
        public Guid ConnectionDistributionID { get; set; }
    } // end of Distribution class 
} // end of namespace
