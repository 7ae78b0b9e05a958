/*
 * Converts process stations and operations between the drawing and the factory data model.
 * BuildDMOperationsForStation opens a drawing station in a transaction and turns each of its
 * operations into a DMOperation through BuildDMOperation, which copies timing, quantity and
 * flow-item settings and clamps percentage variabilities. CreatePAStationAndOperations goes the
 * other way: it creates a drawing station for a DMStation, writes the new handle back, and swaps
 * each operation for the one made for that station. Small switch helpers map enums between the two
 * models, with a fixed fallback for values they don't list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Factory.AutoCAD.Core;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Models;
using Autodesk.Factory.Core.Data;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using DatabaseServices = Autodesk.Factory.AutoCAD.DatabaseServices;
using Models = Autodesk.Factory.AutoCAD.Models;
using Autodesk.Factory.Core.Utilities;

namespace Autodesk.Factory.DwgUtils
{
    public static partial class FDSModelExtensions
    {

        #region DM Station and DM Operation

        /// <summary>
        /// Builds a DMOperation for each live operation of the drawing station and attaches it to
        /// dmStation; the returned list holds only the operations added by this call.
        /// </summary>
        internal static List<DMOperation> BuildDMOperationsForStation(DMStation dmStation, ObjectId<Autodesk.Factory.AutoCAD.Models.ProcessStation> paStationId, FactoryProcessModel processDomain)
        {
            var ops = new List<DMOperation>();
            // Bad input gives an empty list, never null, so callers can iterate the result without
            // a check.
            if (dmStation == null || paStationId == null || paStationId.IsNull || paStationId.IsErased || processDomain == null || processDomain.StationList == null)
            {
                return ops;
            }
            // The transaction is only used to open the station for reading; each operation's
            // values are read separately through Use.
            using (var tr = paStationId.Database.TransactionManager.StartTransaction())
            {
                var station = (Autodesk.Factory.AutoCAD.Models.ProcessStation)tr.GetObject(paStationId, OpenMode.ForRead);
                var operationGroups = station.Operation;
                if (operationGroups == null || operationGroups.Operations == null)
                {
                    return ops;
                }
                foreach (var id in operationGroups.Operations)
                {
                    DMOperation dmOperation;
                    if (id.IsNull || id.IsErased)
                    {
                        continue;
                    }
                    // Each entry in the station's operation group refers to the operation object
                    // itself through Op.
                    var paOperationId = id.Use(o => o.Op);
                    dmOperation = BuildDMOperation(paOperationId);
                    if (dmOperation == null)
                    {
                        continue;
                    }
                    dmOperation.Station = dmStation;
                    // Operations are keyed by their drawing handle, not by Id, because Id is a new
                    // GUID on every build. An operation whose handle is already on the station is
                    // dropped from both lists, so calling this twice adds nothing the second time.
                    if (!dmStation.Operations.Exists(o => o.HandleOfFactOperation == dmOperation.HandleOfFactOperation))
                    {
                        dmStation.Operations.Add(dmOperation);
                        ops.Add(dmOperation);
                    }
                }
                // The station takes its repair, failure, target and rate-unit values from the
                // first operation added here; if nothing new was added, the station keeps its
                // current values.
                if (ops.Count > 0)
                {
                    var op = ops[0];
                    dmStation.MTTR = op.MTTR;
                    dmStation.MTTRDistributionVariability = op.MTTRDistributionVariability;
                    dmStation.MTBF = op.MTBF;
                    dmStation.MTBFDistributionVariability = op.MTBFDistributionVariability;
                    dmStation.TargetQuantity = op.TargetQuantity;
                    dmStation.ProductionRateTimeUnit = op.ProductionRateTimeUnit;
                }
                return ops;
            }
        }

        /// <summary>
        /// Reads one drawing operation into a new DMOperation, or returns null for a null or erased
        /// id; the caller then skips it.
        /// </summary>
        private static DMOperation BuildDMOperation(ObjectId<Autodesk.Factory.AutoCAD.Models.ProcessOperation> paOperationId)
        {
            if (paOperationId == null || paOperationId.IsNull || paOperationId.IsErased)
            {
                return null;
            }

            // OutputRate is the inverse of the arrival interval, rounded to four places: an
            // interval of 3 gives 0.3333, and an interval of 0 gives 1 to avoid dividing by zero.
            // Both SourceReleaseQuantity and TargetQuantity come from Quantity. Connection lists
            // start empty, but the connection quantities are copied as ints. Unknown time units
            // become minutes through ToFactoryCoreTimeUnit.
            var result = new DMOperation
            {
                Id = Guid.NewGuid().ToString(),
                Name = paOperationId.Use(o => o.DisplayName),
                HandleOfFactOperation = paOperationId.Handle.Value,
                MTTR = paOperationId.Use(o => o.MTTR),
                MTTRTimeUnit = ToFactoryCoreTimeUnit(paOperationId.Use(o => o.MTTRTimeUnit)),
                MTTRDistributionVariability = paOperationId.Use(o => o.MTTRDistributionVariability),
                MTTRDistribution = paOperationId.Use(o => o.MTTRDistribution).ToString(),
                MTBF = paOperationId.Use(o => o.MTBF),
                MTBFTimeUnit = ToFactoryCoreTimeUnit(paOperationId.Use(o => o.MTBFTimeUnit)),
                MTBFDistributionVariability = paOperationId.Use(o => o.MTBFDistributionVariability),
                MTBFDistribution = paOperationId.Use(o => o.MTBFDistribution).ToString(),
                ProcessingTime = paOperationId.Use(o => o.ProcessingTime),
                ProcessingTimeUnit = ToFactoryCoreTimeUnit(paOperationId.Use(o => o.ProcessingTimeUnit)),
                ProcessingTimeDistributionVariability = paOperationId.Use(o => o.ProcessingTimeDistributionVariability),
                ProcessingTimeDistribution = paOperationId.Use(o => o.ProcessingTimeDistribution).ToString(),
                SetupTime = paOperationId.Use(o => o.SetupTime),
                SetupTimeUnit = ToFactoryCoreTimeUnit(paOperationId.Use(o => o.SetupTimeUnit)),
                SetupTimeDistributionVariability = paOperationId.Use(o => o.SetupTimeDistributionVariability),
                SetupTimeDistribution = paOperationId.Use(o => o.SetupTimeDistribution).ToString(),
                OperationSequenceNumber = paOperationId.Use(o => o.SequenceNumber),
                SourceReleaseQuantity = paOperationId.Use(o => o.Quantity),
                HasInfiniteReleaseQuantity = paOperationId.Use(o => o.InfiniteParts),
                OutputRate = paOperationId.Use(po => po.ArrivalInterval != 0 ? Math.Round(1 / po.ArrivalInterval, 4) : 1),
                OutputRateUnit = ToFactoryCoreTimeUnit(paOperationId.Use(o => o.ArrivalIntervalTimeUnit)),
                OutputRateVariability = paOperationId.Use(o => o.ArrivalIntervalDistributionVariability),
                OutputRateDistribution = paOperationId.Use(o => o.ArrivalIntervalDistribution).ToString(),
                MinimumQuantity = paOperationId.Use(o => o.MinimumQuantity),
                BufferSize = paOperationId.Use(o => o.BufferSize),
                OperationActionType = paOperationId.Use(o => o.Action),
                FlowItemShape = (int)paOperationId.Use(o => o.FlowItemShape),
                FlowItemColor = Color.FromArgb(
                    paOperationId.Use(o => o.FlowItemColor.Alpha),
                    paOperationId.Use(o => o.FlowItemColor.Red),
                    paOperationId.Use(o => o.FlowItemColor.Green),
                    paOperationId.Use(o => o.FlowItemColor.Blue)),
                ProductionRateTimeUnit = ToFactoryCoreTimeUnit(paOperationId.Use(o => o.ProductionRateTimeUnit)),
                InputConnections = new List<string>(),
                OutputConnections = new List<string>(),
                InputConnectionQuantities = new List<int>(paOperationId.Use(o => o.InputConnectionQuantities).Select(n => (int)n)),
                OutputConnectionQuantities = new List<int>(paOperationId.Use(o => o.OutputConnectionQuantities).Select(n => (int)n)),
                TargetQuantity = paOperationId.Use(o => o.Quantity),
            };

            // Each variability is treated as a percentage and forced into 0–100. For example, -5
            // becomes 0 and 140 becomes 100, while values already in range stay as they are.
            if (result.MTTRDistributionVariability < 0)
            {
                result.MTTRDistributionVariability = 0;
            }
            else if (result.MTTRDistributionVariability > 100)
            {
                result.MTTRDistributionVariability = 100;
            }
            if (result.MTBFDistributionVariability < 0)
            {
                result.MTBFDistributionVariability = 0;
            }
            else if (result.MTBFDistributionVariability > 100)
            {
                result.MTBFDistributionVariability = 100;
            }
            if (result.ProcessingTimeDistributionVariability < 0)
            {
                result.ProcessingTimeDistributionVariability = 0;
            }
            else if (result.ProcessingTimeDistributionVariability > 100)
            {
                result.ProcessingTimeDistributionVariability = 100;
            }
            if (result.SetupTimeDistributionVariability < 0)
            {
                result.SetupTimeDistributionVariability = 0;
            }
            else if (result.SetupTimeDistributionVariability > 100)
            {
                result.SetupTimeDistributionVariability = 100;
            }
            if (result.OutputRateVariability < 0)
            {
                result.OutputRateVariability = 0;
            }
            else if (result.OutputRateVariability > 100)
            {
                result.OutputRateVariability = 100;
            }

            return result;
        }

        /// <summary>
        /// Finds the asset ID of the recipe on the asset instance that shares the station's
        /// EntityId; a null station is a caller error, but an empty list or no match just gives
        /// null.
        /// </summary>
        internal static string GetDMStationAssociatedAssetId(DMStation dmStation, List<FactoryAssetInstanceModel> assetInstances)
        {
            if (dmStation == null)
            {
                throw new ArgumentNullException("dmStation");
            }

            if (assetInstances == null || !assetInstances.Any())
            {
                return null;
            }

            // Only the first matching instance counts, and an instance without a recipe gives null
            // even if a later one has one.
            FactoryAssetInstanceModel asset = assetInstances.FirstOrDefault(a => a.EntityId == dmStation.EntityId);
            if (asset != null && asset.Recipe != null)
            {
                return asset.Recipe.AssetID;
            }

            return null;
        }
        #endregion

        /// <summary>
        /// Maps each of the five operation categories to its station type, and anything else to
        /// ProcessStation; ConvertToOperationCategory reverses this mapping for those five pairs.
        /// </summary>
        private static StationType ConvertOperationCategoryToStationType(OperationCategory operationCategory)
        {
            switch (operationCategory)
            {
                case OperationCategory.Assembly:
                    return StationType.AssyStation;
                case OperationCategory.Generic:
                    return StationType.ProcessStation;
                case OperationCategory.Melding:
                    return StationType.MeldingStation;
                case OperationCategory.Quality:
                    return StationType.QualityStation;
                case OperationCategory.Manual:
                    return StationType.ManualStation;
                default:
                    return StationType.ProcessStation;
            }
        }

        /// <summary>
        /// Reverses ConvertOperationCategoryToStationType. Station types it doesn't list, such as
        /// SubNetworkStation, fall back to Generic, so that round trip loses the original type.
        /// </summary>
        private static OperationCategory ConvertToOperationCategory(this StationType stationType)
        {
            switch (stationType)
            {
                case StationType.MeldingStation: return OperationCategory.Melding;
                case StationType.QualityStation: return OperationCategory.Quality;
                case StationType.ManualStation: return OperationCategory.Manual;
                case StationType.ProcessStation: return OperationCategory.Generic;
                case StationType.AssyStation: return OperationCategory.Assembly;
                default: return OperationCategory.Generic;
            }

        }
        /// <summary>
        /// Manual arrival maps to a normal release, and automatic arrival to a release when the
        /// previous cycle completes; any other style is treated as normal.
        /// </summary>
        internal static ReleaseType ConvertArrivalStyleToReleaseType(StationArrivalStyle arrivalStyle)
        {
            switch (arrivalStyle)
            {
                case StationArrivalStyle.Manually: return ReleaseType.Normal;
                case StationArrivalStyle.Automatically: return ReleaseType.UponCompletionOfPreviousCycle;
                default:
                    return ReleaseType.Normal;
            }
        }

        /// <summary>
        /// Unknown drawing time units fall back to minutes rather than failing, so a bad unit
        /// changes scale silently.
        /// </summary>
        internal static Autodesk.Factory.Core.Utilities.TimeUnit ToFactoryCoreTimeUnit(this Autodesk.Factory.AutoCAD.Models.TimeUnitMgd timeUnitMgd)
        {
            switch (timeUnitMgd)
            {
                case Autodesk.Factory.AutoCAD.Models.TimeUnitMgd.Hour:
                    return Autodesk.Factory.Core.Utilities.TimeUnit.Hour;
                case Autodesk.Factory.AutoCAD.Models.TimeUnitMgd.Minute:
                    return Autodesk.Factory.Core.Utilities.TimeUnit.Minute;
                case Autodesk.Factory.AutoCAD.Models.TimeUnitMgd.Second:
                    return Autodesk.Factory.Core.Utilities.TimeUnit.Second;
                case Autodesk.Factory.AutoCAD.Models.TimeUnitMgd.Shift:
                    return Autodesk.Factory.Core.Utilities.TimeUnit.Shift;
                default:
                    return Autodesk.Factory.Core.Utilities.TimeUnit.Minute;
            }
        }

        /// <summary>
        /// Creates the drawing station and its operations for sourceStation, then adds that same
        /// object to targetDomain. sourceStation is changed in place: it gets the new CAD handle
        /// and its operation list is replaced.
        /// </summary>
        internal static void CreatePAStationAndOperations(this Database database, DMStation sourceStation,
            FactoryProcessModel sourceDomain, FactoryProcessModel targetDomain)
        {
            if (sourceStation == null)
            {
                throw new ArgumentNullException("sourceStation");
            }

            if (sourceDomain == null)
            {
                throw new ArgumentNullException("sourceDomain");
            }

            if (targetDomain == null)
            {
                throw new ArgumentNullException("targetDomain");
            }

            // Subnetwork stations get no drawing entity; they are only added to the target model,
            // keeping their existing handle and operations.
            if (sourceStation.StationType == StationType.SubNetworkStation)
            {
                targetDomain.StationList.Add(sourceStation);

                return;
            }

            // The new station is created in the database's factory model container and named after
            // the source station.
            var factoryDatabase = new FactoryDatabase(database);
            Autodesk.Factory.Models.ModelsContainer processModel = factoryDatabase.ResourceService.FactoryModel.ModelsContainer;
            ObjectId<Autodesk.Factory.AutoCAD.Models.ProcessStation> processID = Autodesk.Factory.Models.ResourceInstance.CreateProcessStation(processModel.ObjectId,sourceStation.Name);
            
            SetPAStationBasicProperties(processID, sourceStation);
            
            // The handle is stored before the operations are created, so the source station
            // already refers to its drawing entity when CreatePAOperationForStation receives it.
            sourceStation.CADEntityHandle = processID.Handle.Value;


            // The loop runs over a copy because the list entries are replaced while iterating;
            // changing an entry during a foreach over the list itself would throw.
            foreach (var op in sourceStation.Operations.ToList())
            {
                var paOperation = CreatePAOperationForStation(processModel, op, sourceStation, processID);

                // IndexOf finds the first entry equal to op, so each operation keeps its position
                // but is replaced by the object returned for the new drawing station.
                sourceStation.Operations[sourceStation.Operations.IndexOf(op)] = paOperation;
            }

            // The station is added to the target model only after all its operations were created;
            // an exception partway through leaves it out of the target model.
            targetDomain.StationList.Add(sourceStation);

            return;
        }
    }
}
