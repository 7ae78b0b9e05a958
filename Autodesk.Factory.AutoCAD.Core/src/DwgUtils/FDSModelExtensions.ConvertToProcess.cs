/*
 * Turns data-model stations and their operations into the AutoCAD process model used for
 * simulation. ConvertToProcessStations builds one ProcessStation per DMStation, copying position,
 * size, release pattern and schedule, and then fills in its sequential operations through
 * ConvertToProcessOperations. Each operation takes its failure and repair figures from the station
 * and its timing, quantity, rate and flow-item settings from the operation itself. Storage
 * stations also get their operator travel-time matrix copied cell by cell. Enum values are cast
 * between the two models by their underlying numbers, so the matching enums on both sides must
 * keep the same numbering.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Autodesk.Factory.Core.Data.FactoryDataModel;

namespace Autodesk.Factory.DwgUtils
{
    using Models = Autodesk.Factory.AutoCAD.Models;

    /// <summary>
    /// Factory AutoCAD Data Model Extensions
    /// </summary>
    public static partial class FDSModelExtensions
    {
        /// <summary>
        /// Convert the Data Model Operations into Object Based domain Operations
        /// </summary>
        /// <param name="sourceStation">FDS station model</param>
        /// <returns>DWG model operation</returns>
        public static IEnumerable<Models.ProcessOperation> ConvertToProcessOperations(this DMStation sourceStation)
        {
            // A null station gives an empty list rather than null, so callers can enumerate the
            // result without checking.
            List<Models.ProcessOperation> processOperations = new List<Models.ProcessOperation>();
            if (sourceStation == null) return processOperations;

            foreach (var sourceOperation in sourceStation.Operations)
            {
                // MTTR and MTBF belong to the station, so every operation of one station carries
                // the same failure and repair values.
                processOperations.Add(new Models.ProcessOperation
                {
                    Category = sourceStation.StationType.ConvertToOperationCategory(),
                    MTTR = sourceStation.MTTR,
                    MTTRDistributionVariability = sourceStation.MTTRDistributionVariability,
                    MTTRTimeUnit = (Models.TimeUnitMgd)sourceStation.MTTRTimeUnit,
                    MTBF = sourceStation.MTBF,
                    MTBFDistributionVariability = sourceStation.MTBFDistributionVariability,
                    MTBFTimeUnit = (Models.TimeUnitMgd)sourceStation.MTBFTimeUnit,
                    ProcessingTime = sourceOperation.ProcessingTime,
                    ProcessingTimeDistributionVariability = sourceOperation.ProcessingTimeDistributionVariability,
                    ProcessingTimeUnit = (Models.TimeUnitMgd)sourceOperation.ProcessingTimeUnit,
                    SetupTime = sourceOperation.SetupTime,
                    SetupTimeDistributionVariability = sourceOperation.SetupTimeDistributionVariability,
                    SetupTimeUnit = (Models.TimeUnitMgd)sourceOperation.SetupTimeUnit,
                    SequenceNumber = sourceOperation.OperationSequenceNumber,
                    // If "key out" then use target quantity.
                    Quantity = sourceStation.StationType == StationType.SourceStation ? sourceOperation.SourceReleaseQuantity : sourceOperation.TargetQuantity,
                    InfiniteParts = sourceOperation.HasInfiniteReleaseQuantity,
                    ArrivalInterval = 1 / sourceOperation.OutputRate,
                    ArrivalIntervalDistributionVariability = sourceOperation.OutputRateVariability,
                    ArrivalIntervalTimeUnit = (Models.TimeUnitMgd)sourceOperation.OutputRateTimeUnit,
                    MinimumQuantity = sourceOperation.MinimumQuantity,
                    BufferSize = sourceOperation.BufferSize,
                    Action = sourceOperation.OperationActionType,
                    FlowItemShape = (Models.ShapeType)sourceOperation.FlowItemShape,
                    FlowItemColor = new Autodesk.AutoCAD.GraphicsInterface.ColorRGBA(sourceOperation.FlowItemColor.R, sourceOperation.FlowItemColor.G, sourceOperation.FlowItemColor.B, sourceOperation.FlowItemColor.A),
                    ProductionRateTimeUnit = (Models.TimeUnitMgd)sourceOperation.ProductionRateTimeUnit,
                });
                // InputConnectionQuantities add after adding station because they will auto flow up copying the ConnectionCount
                for (int i = 0; i < sourceOperation.InputConnectionQuantities?.Count; i++)
                {
                    // Last() is the operation added just above in this iteration, so the
                    // quantities attach to the right operation; index i matches the position in
                    // the source list.
                    processOperations.Last().SetInputConnectionQuantity(i, (float)sourceOperation.InputConnectionQuantities[i]);
                }
                // OutputConnectionQuantities add after adding station because they will auto flow up copying the ConnectionCount
                for (int i = 0; i < sourceOperation.OutputConnectionQuantities?.Count; i++)
                {
                    processOperations.Last().SetOutputConnectionQuantity(i, (float)sourceOperation.OutputConnectionQuantities[i]);
                }
            }
            return processOperations;
        }
        /// <summary>
        /// Convert the Data Model Stations into Object Based domain Stations 
        /// </summary>
        /// <param name="stations">FDS stations model</param>
        /// <returns>DWG model stations</returns>
        public static IEnumerable<Models.ProcessStation> ConvertToProcessStations(this IEnumerable<DMStation> stations)
        {
            // A null sequence gives an empty list; stations are emitted in input order.
            List<Models.ProcessStation> processStations = new List<Models.ProcessStation>();
            if (stations == null) return processStations;

            foreach (DMStation sourceStation in stations)
            {
                // ReleasePattern is cast to StationArrivalStyle by value, and the schedule time
                // unit is fixed to seconds whatever the source says.
                processStations.Add(new Models.ProcessStation
                {
                    AssetName = sourceStation.AssetName,
                    Category = sourceStation.StationType.ConvertToOperationCategory(),
                    Identifier = sourceStation.EntityId,
                    ImageFilePath = sourceStation.ImageFilePath,
                    PosX = sourceStation.Position.X,
                    PosY = sourceStation.Position.Y,
                    PosZ = sourceStation.Position.Z,
                    SizeX = sourceStation.Size.X,
                    SizeY = sourceStation.Size.Y,
                    SizeZ = sourceStation.Size.Z,
                    ArrivalStyle = (Models.StationArrivalStyle)sourceStation.ReleasePattern,
                    SourceScheduleTimeUnit = Models.TimeUnitMgd.Seconds,
                    IsRepeatSchedule = sourceStation.IsReleaseScheduleRepeated,
                    Schedule = sourceStation.OutputRoutingRule,
                    IgnoreScheduleWhenUnavailable = sourceStation.IgnoreRoutingRuleWhenUnavailable,
                    IsSequentialOperations = sourceStation.IsSequentialOperations,
                });
                // if Release on In schedule, then add the schedule elements
                if (sourceStation.ReleasePattern == ReleaseType.ReleaseOnSchedule)
                {
                    // Schedule entries are copied only for the ReleaseOnSchedule pattern; other
                    // patterns leave the station without a source schedule even if items exist.
                    foreach (SchedulingItem item in sourceStation.ReleaseSchedulingItems)
                    {
                        // Time and quantity are narrowed from the model's numeric types to float,
                        // one AddSourceSchedule call per item and in list order.
                        processStations.Last().AddSourceSchedule((float)item.Time, (float)item.Quantity);
                    }
                }
                // add the operations to the station
                foreach (Models.ProcessOperation processOperation in sourceStation.ConvertToProcessOperations())
                {
                    // Operations keep the order returned by ConvertToProcessOperations, which is
                    // the order of sourceStation.Operations.
                    processStations.Last().SequentialOperations.Add(processOperation);
                }

                // Only storage stations carry operator travel times; their unit is set to seconds
                // before any cell is written.
                if (sourceStation.StationType == StationType.StorageStation)
                {
                    processStations.Last().OperatorTravelTimeUnit = Models.TimeUnitMgd.Seconds;
                    if (sourceStation.TravelTimes != null)
                    {
                        // TravelTimes is a jagged array: null rows are skipped and each row may
                        // have its own length, so cell (i, j) is set only where the source has
                        // one.
                        for (int i = 0; i < sourceStation.TravelTimes.Length; i++)
                        {
                            if (sourceStation.TravelTimes[i] != null)
                            {
                                for (int j = 0; j < sourceStation.TravelTimes[i].Length; j++)
                                {
                                    processStations.Last().SetOperatorTravelTimeCell(i, j, (float)sourceStation.TravelTimes[i][j]);
                                }
                            }
                        }
                    }
                }
            }

            return processStations;
        }
    }
}
