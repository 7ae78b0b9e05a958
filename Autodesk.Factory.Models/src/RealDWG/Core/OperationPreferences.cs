/*
 * Keeps three named preset lists (operations, transportations and distributions), each with a
 * current index and add, remove and ensure-by-name helpers, plus production settings. The whole
 * object is saved and loaded as one XML string through FactoryPreferences, and the base class's
 * CreateInstance for an operation id returns this type. Names are not unique keys: the helpers
 * compare with exact, case-sensitive string equality and act on the first match.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using Autodesk.Factory.Core.Utilities;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using FactoryCommon = Autodesk.Factory.Common;

namespace Autodesk.Factory.Models.RealDWG.Core
{
    /// <summary>
    /// Holds the operation, transportation and distribution presets plus production settings. The
    /// three lists are exposed as settable properties and start empty, so a fresh instance can be
    /// edited before anything is deserialized into it.
    /// </summary>
    [Serializable]
    [FactoryPreferences(SubdictionaryName = OperationPreferencesDicName,
        XRecordName = OperationPreferencesXrecordName,
        DefaultsResourceName = OperationDefaultPreferencesResourceName)]
    public sealed class OperationPreferences : FactoryPreferences
    {
        private const string OperationPreferencesDicName = "Operation_Preferences";
        private const string OperationPreferencesXrecordName = "Operation_Preference_Xrecord";
        private const string OperationDefaultPreferencesResourceName = "OperationDefaultPreferences.xml";
        /// <summary>
        /// Alternative defaults resource, read only through Get2012Defaults.
        /// </summary>
        private const string OperationDefaultPreferencesResourceName2012 = "OperationDefaultPreferences2012.xml";
        #region Private
        /// <summary>
        /// Starts non-null and the setter rejects null, so DesiredProductionRate is never null.
        /// </summary>
        private CostRate m_desiredProductionRate = new CostRate();
        #endregion

        #region Constructors
        internal OperationPreferences()
        {
            
        } // end of private constructor

        /// <summary>
        /// Loads the alternative embedded defaults file as T; the name is scoped by T's namespace,
        /// so T must live where that resource is embedded.
        /// </summary>
        public static T Get2012Defaults<T>(Autodesk.AutoCAD.DatabaseServices.Database database,
            System.Reflection.Assembly executingAssembly = null)
            where T : FactoryPreferences
        {
            return GetDefaults<T>(database, OperationDefaultPreferencesResourceName2012, executingAssembly);
        }


        #endregion

        /// <summary>
        /// Replaces the three lists' contents and copies the scalar settings; null input does
        /// nothing. Entries and DesiredProductionRate are copied by reference, so afterwards both
        /// instances share the same Operation, Transportation, Distribution and CostRate objects.
        /// The current indices are copied too, so they point at the same entries as in other.
        /// </summary>
        public void CopyData(OperationPreferences other)
        {
            if (other == null)
                return;

            this.Transportations.Clear();
            this.Transportations.AddRange(other.Transportations);
            this.Operations.Clear();
            this.Operations.AddRange(other.Operations);
            this.ConnectionDistributions.Clear();
            this.ConnectionDistributions.AddRange(other.ConnectionDistributions);

            BatchSize = other.BatchSize;
            CurrentDistributionIndex = other.CurrentDistributionIndex;
            CurrentOperationIndex = other.CurrentOperationIndex;
            CurrentTransportationIndex = other.CurrentTransportationIndex;
            DesiredProductionRate = other.DesiredProductionRate;
            PartQuantity = other.PartQuantity;
        }

        #region Storage Props
        public CostRate DesiredProductionRate
        {
            get { return m_desiredProductionRate; }
            set
            {
                if (value == null)
                    throw new System.ArgumentNullException("value");
                m_desiredProductionRate = value;
            }
        }

        public double PartQuantity { get; set; }

        public int BatchSize { get; set; }
        #endregion

        #region Operation List
        public List<Operation> Operations { get; set; } = new List<Operation>();
        /// <summary>
        /// Position in Operations that CurrentOperation reads.
        /// </summary>
        public int CurrentOperationIndex { get; set; }
        /// <summary>
        /// Throws if the index is outside the list. Nothing here checks that
        /// the index still holds after a remove.
        /// </summary>
        public Operation CurrentOperation
        {
            get
            {
                return Operations[CurrentOperationIndex];
            }
        }

        /// <summary>
        /// Appends without checking for an existing name, so calling it twice with "Drill" gives
        /// two entries with different ids; AssureOperationExistance avoids that. Setup and
        /// processing times start in minutes, as set by OperationPropertySet's constructor.
        /// </summary>
        public Operation AddNewOperation(string name)
        {
            var newOp = new Operation()
            {
                Name = name,
                OperationID = Guid.NewGuid(),
                OperationProps = new OperationPropertySet()
            };
            Operations.Add(newOp);
            return newOp;
        }
        /// <summary>
        /// Removes only the first entry whose name matches exactly, so a later duplicate stays;
        /// CurrentOperationIndex is left as it was.
        /// </summary>
        public bool RemoveOperation(string name)
        {
            var opToDelete = Operations.FirstOrDefault(op => op.Name == name);
            if (opToDelete != null)
            {
                Operations.Remove(opToDelete);
                return true;
            }

            return false;   // the name wasn't found to be valid
        }
        /// <summary>
        /// Returns true only when a new operation had to be appended, false when the name was
        /// already present.
        /// </summary>
        public bool AssureOperationExistance(string operationName)
        {
            if (!Operations.Any(op => op.Name == operationName))
            {
                AddNewOperation(operationName);
                return true;    // we made a new one
            }

            return false;   // we did NOT make a new one
        }
        #endregion

        #region Transportation List
        public List<Transportation> Transportations { get; set; } = new List<Transportation>();
        /// <summary>
        /// Indexes directly, so an index outside Transportations throws
        /// ArgumentOutOfRangeException; RemoveTransportation does not adjust the index.
        /// </summary>
        public Transportation CurrentTransportation
        {
            get
            {
                return Transportations[CurrentTransportationIndex];
            }
        }
        public int CurrentTransportationIndex { get; set; }

        /// <summary>
        /// A new transportation starts bidirectional and not continuous, with the units set by
        /// TransportationPropertySet's constructor; names are not checked for duplicates.
        /// </summary>
        public Transportation AddNewTransportation(string name)
        {
            var newTransportation = new Transportation()
            {
                Name = name,
                TransportationID = Guid.NewGuid(),
                TransportationProps = new TransportationPropertySet() { IsBidirectional = true, IsContinuous = false }
            };
            Transportations.Add(newTransportation);
            return newTransportation;
        }
        /// <summary>
        /// Same first-exact-match rule as RemoveOperation.
        /// </summary>
        public bool RemoveTransportation(string name)
        {
            var transportationToDelete = Transportations.FirstOrDefault(t => t.Name == name);
            if (transportationToDelete != null)
            {
                Transportations.Remove(transportationToDelete);
                return true;
            }

            return false;   // the name wasn't found to be valid
        }
        /// <summary>
        /// Returns true only when a new transportation was appended.
        /// </summary>
        public bool AssureTransportationExistance(string transportationName)
        {
            if (!Transportations.Any(t => t.Name == transportationName))
            {
                AddNewTransportation(transportationName);
                return true;    // we made a new one
            }

            return false;   // we did NOT make a new one
        }
        #endregion

        #region distribution List
        public List<Distribution> ConnectionDistributions { get; set; } = new List<Distribution>();
        /// <summary>
        /// Same direct indexing as CurrentTransportation; it throws when CurrentDistributionIndex
        /// is out of range.
        /// </summary>
        public Distribution CurrentDistribution
        {
            get
            {
                return ConnectionDistributions[CurrentDistributionIndex];
            }
        }
        public int CurrentDistributionIndex { get; set; }

        /// <summary>
        /// A distribution carries only a name and a fresh id; it has no property set to initialize.
        /// </summary>
        public Distribution AddNewDistribution(string name)
        {
            var newDistribution = new Distribution()
            {
                Name = name,
                ConnectionDistributionID = Guid.NewGuid()
            };
            ConnectionDistributions.Add(newDistribution);
            return newDistribution;
        }
        public bool RemoveDistribution(string name)
        {
            var distributionToDelete = ConnectionDistributions.FirstOrDefault(t => t.Name == name);
            if (distributionToDelete != null)
            {
                ConnectionDistributions.Remove(distributionToDelete);
                return true;
            }

            return false;   // the name wasn't found to be valid
        }
        /// <summary>
        /// True means a distribution was appended.
        /// </summary>
        public bool AssureDistributionExistance(string distributionName)
        {
            if (!ConnectionDistributions.Any(t => t.Name == distributionName))
            {
                AddNewDistribution(distributionName);
                return true;    // we made a new one
            }

            return false;   // we did NOT make a new one
        }
        #endregion
    }
}
