/*
 * Builds the factory data model's stations, operations and operation connections from the
 * drawing's process objects, and writes explicit connection paths back into the drawing as
 * polylines. BuildDMStationsAndOperations fills StationList first. BuildDMOperationConnections
 * then reads StationList to resolve and link connections. SetTravalTimeMatirxForOperator needs
 * both, because it follows each operator's first operation through its output connections to reach
 * destination stations. Model objects and drawing objects are matched by handle values stored in
 * CADEntityHandle, in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Factory.AutoCAD.Core;
using Autodesk.Factory.AutoCAD.Core.Utilities;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Models;
using Autodesk.Factory.Common.Dwg;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Autodesk.Factory.Models;
using Point3D = System.Windows.Media.Media3D.Point3D;
using Size3D = System.Windows.Media.Media3D.Size3D;

namespace Autodesk.Factory.DwgUtils
{
    public static partial class FDSModelExtensions
    {
        /// <summary>
        /// Returns the model product for a drawing product, creating and appending one to
        /// productList if none exists yet.
        /// </summary>
        internal static MFAProduct CreateOrFindMFAProduct(ObjectId<Product> currentProductId, List<MFAProduct> productList)
        {
            // Matching is by handle value, so productList holds one entry per drawing product; a
            // later call for the same handle returns that entry unchanged, without refreshing
            // Name.
            MFAProduct dmProduct = productList.FirstOrDefault(p => p.CADEntityHandle == currentProductId.Handle.Value);
            if (dmProduct == null)
            {
                dmProduct = new MFAProduct
                {
                    Id = Guid.NewGuid().ToString(),
                    Name = currentProductId.Use(p => p.DisplayName),
                    CADEntityHandle = currentProductId.Handle.Value,
                };
                // Appending to the caller's list is what lets the next call for this handle find
                // the entry instead of creating another.
                productList.Add(dmProduct);
            }

            return dmProduct;
        }

        /// <summary>
        /// Gathers drawing ids for a station from two sources: first the asset instances whose
        /// EntityId is in AssociatedEntityIds, then model-space entities whose handle is in
        /// AssociatedCADEntityHandles. A null assetInstances skips only the first source.
        /// </summary>
        internal static IList<ObjectId> GetMFAStationAssociatedCADEntityIds(this Database database, MFAStation station, IList<FactoryAssetInstanceModel> assetInstances)
        {
            if (station == null)
            {
                throw new ArgumentNullException("station");
            }

            var paAssociatedCADEntityIds = new List<ObjectId>();

            if (assetInstances != null)
            {
                foreach (string entityId in station.AssociatedEntityIds)
                {
                    FactoryAssetInstanceModel assetInstanceModel = assetInstances.FirstOrDefault(i => i.EntityId == entityId);
                    if (assetInstanceModel != null && assetInstanceModel.NativeObject != null)
                    {
                        // The cast throws InvalidCastException if NativeObject holds anything
                        // other than a boxed ObjectId.
                        paAssociatedCADEntityIds.Add((ObjectId) assetInstanceModel.NativeObject);
                    }
                }
            }

            // The transaction is only used for reading and is never committed.
            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                var bt = tr.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
                var ms = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord;
                foreach (ObjectId id in ms)
                {
                    // Skipping ids that came from asset instances keeps an entity from appearing
                    // twice when both sources point at it.
                    if (!paAssociatedCADEntityIds.Contains(id) && !id.IsNull && id.IsValid && !id.IsErased)
                    {
                        long handleValue = id.Handle.Value;
                        if (station.AssociatedCADEntityHandles.Contains(handleValue))
                        {
                            paAssociatedCADEntityIds.Add(id);
                        }
                    }
                }
            }

            return paAssociatedCADEntityIds;
        }

        /// <summary>
        /// Creates the explicit path polyline for a connection through ExplicitPathUtil, then
        /// inserts the model's interior vertices and adds the path constraints, all inside one
        /// transaction.
        /// </summary>
        internal static void SetExplicitPath(this OperationConnection operationConnection, MFAOperationConnection dmOperationConnection, Database database)
        {
            if (dmOperationConnection == null)
            {
                throw new ArgumentNullException("dmOperationConnection");
            }

            // no need to set polyline for none path.
            if (!dmOperationConnection.VerticesOfPolyline.Any())
            {
                // With no vertices no polyline is created, so the connection keeps no explicit
                // path.
                return;
            }

            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                ObjectId<Polyline> polylineId = ExplicitPathUtil.CreateExplicitPathLine(database, operationConnection);
                Polyline polyline = polylineId.GetObject(OpenMode.ForWrite);

                if (dmOperationConnection.VerticesOfPolyline != null && dmOperationConnection.VerticesOfPolyline.Any())
                {
                    // skip 1st and last vertices
                    double ratio = database.GetUnitsConversionFactor();
                    // Only interior points are copied; for a list of 4 vertices, indices 1 and 2
                    // are inserted, and for 2 or fewer the loop adds nothing.
                    for (int i = 1; i < dmOperationConnection.VerticesOfPolyline.Count - 1; ++i)
                    {
                        Point3D vertexPosMedia = dmOperationConnection.VerticesOfPolyline[i];
                        // Dividing by the database's unit conversion factor moves the point into
                        // drawing units; with a factor of 25.4, an X of 254 becomes 10.
                        var vertexPosCad = new Point3d(vertexPosMedia.X, vertexPosMedia.Y, vertexPosMedia.Z).DivideBy(ratio);
                        // Inserting at NumberOfVertices - 1 keeps the polyline's existing last
                        // vertex at the end and leaves the inserted points in list order; Z is
                        // dropped because the polyline takes 2D points.
                        polyline.AddVertexAt(polyline.NumberOfVertices - 1, new Point2d(vertexPosCad.X, vertexPosCad.Y), 0, 0, 0);
                    }
                    // Constraints are added only after every vertex is in place.
                    ExplicitPathUtil.AddResourcePathConstraints(operationConnection.ObjectId, polylineId);

                }
                // If anything above throws, the transaction is disposed without this commit and
                // the new polyline is rolled back.
                tr.Commit();
            }
        }

        /// <summary>
        /// Turns every process station root into a DMStation with its asset id, operations and
        /// release schedule, and appends it to StationList.
        /// </summary>
        internal static void BuildDMStationsAndOperations(this Database database, FactoryProcessModel processDomain, List<FactoryAssetInstanceModel> assetInstances)
        {
            var db = new FactoryDatabase(database);

            // now fill stations

            foreach (ObjectId<ProcessStation> stationId in db.ResourceService.FactoryModel.ModelsContainer.ProcessStationRootIds)
            {
                // Add station
                var dmStation = new DMStation();
                // Must come first, because the asset lookup on the next line reads the station's
                // properties.
                SetDMStationBasicProperties(dmStation, stationId);
                dmStation.AssetId = GetDMStationAssociatedAssetId(dmStation, assetInstances);

                // add operations
                dmStation.Operations = BuildDMOperationsForStation(dmStation, stationId, processDomain);

                // operations cannot be null or empty, here is the logic to handle a case of zero operations station
                if (dmStation.Operations == null || dmStation.Operations.Count == 0)
                {
                    // An empty or null operation list overrides whatever type was derived from the
                    // category.
                    dmStation.StationType = StationType.ZeroOperation;
                }

                // set Release schedule
                SetDMStationSourceReleaseSchedule(dmStation, stationId);

                // StationList is appended to, not cleared, so calling this twice on one model
                // duplicates the stations.
                processDomain.StationList.Add(dmStation);
            }
        }

        /// <summary>
        /// Copies the drawing station's properties onto the model station and resets the processor
        /// and scheduling lists to empty.
        /// </summary>
        private static void SetDMStationBasicProperties(DMStation dmStation, ObjectId<ProcessStation> paStationId)
        {
            dmStation.EntityId = paStationId.Use(p => p.Identifier);
            if (string.IsNullOrEmpty(dmStation.EntityId))
            {
                // A station with no identifier gets a fresh GUID on every build, so its EntityId
                // is not stable between builds.
                dmStation.EntityId = Guid.NewGuid().ToString();
            }

            dmStation.Name = paStationId.Use(p => p.DisplayName);
            dmStation.AssetName = paStationId.Use(p => p.AssetName);
            // This handle is what SetTravalTimeMatirxForOperator later uses to find the drawing
            // station again.
            dmStation.CADEntityHandle = paStationId.Handle.Value;

            // ProcessStation has no "Type" property, we calculate it from operation category.
            dmStation.StationType = ConvertOperationCategoryToStationType(paStationId.Use(p => p.Category));

            // assign position
            dmStation.Position = new Point3D(paStationId.Use(p => p.PosX), paStationId.Use(p => p.PosY), paStationId.Use(p => p.PosZ));

            // assign size
            dmStation.Size = new Size3D(paStationId.Use(p => p.SizeX), paStationId.Use(p => p.SizeY), paStationId.Use(p => p.SizeZ));

            // Set ImageFilePath
            dmStation.ImageFilePath = paStationId.Use(p => p.ImageFilePath);

            // set release pattern from arrival style
            dmStation.ReleasePattern = ConvertArrivalStyleToReleaseType(paStationId.Use(p => p.ArrivalStyle));

            // set conveyor order repeat
            dmStation.IsReleaseScheduleRepeated = paStationId.Use(p => p.IsRepeatSchedule);

            // set output routing rules
            dmStation.OutputRoutingRule = paStationId.Use(p => p.Schedule);

            // These three values are copied straight across without conversion.
            dmStation.IgnoreRoutingRuleWhenUnavailable = paStationId.Use(p => p.IgnoreScheduleWhenUnavailable);

            dmStation.IsSequentialOperations = paStationId.Use(p => p.IsSequentialOperations);

            // Initialize assigned processors
            dmStation.AssignedProcessors = new List<string>();

            // Initialize release scheduling items
            dmStation.ReleaseSchedulingItems = new List<SchedulingItem>();

            // IsOn is read last.
            dmStation.IsOn = paStationId.Use(p => p.IsOn);
        }

        /// <summary>
        /// Collects each valid operation's input and output connections into
        /// OperationConnectionList once each, then links them to the model operations; a null
        /// processDomain is ignored.
        /// </summary>
        internal static void BuildDMOperationConnections(this Database database, FactoryProcessModel processDomain)
        {
            if (processDomain == null)
            {
                return;
            }

            var db = new FactoryDatabase(database);

            // loop thru all operations, to find out associated operation connections
            foreach (ObjectId<ProcessOperation> operationId in db.ResourceService.FactoryModel.ModelsContainer.ProcessOperationRootIds)
            {
                // Erased or invalid operations contribute no connections.
                if (operationId == null || operationId.IsErased || !operationId.IsValid)
                {
                    continue;
                }

                // get input side fdsConnections and convert to operation connection.
                ObjectId<ProcessOperationConnection>[] operationInputConnectionIds = operationId.Use(o => o.InputConnection.Items);
                // Input connections are gathered first, then output connections, with the same
                // checks for both.
                for (int i = 0; i < operationInputConnectionIds.Length; ++i)
                {
                    ObjectId<ProcessOperationConnection> connectionId = operationInputConnectionIds[i];
                    // Null, erased or invalid connection ids are skipped.
                    if (connectionId.IsNull || connectionId.IsErased || !connectionId.IsValid)
                    {
                        continue;
                    }

                    // A connection belongs to both the operation at its source and the one at its
                    // target, so the handle check keeps it from being added twice.
                    if (!processDomain.OperationConnectionList.Exists(op => op.CADEntityHandle == connectionId.Handle.Value))
                    {
                        // A null result means the connection could not be built against the
                        // stations and it is left out.
                        DMOperationConnection dmOperationConnection = BuildDMOperationConnection(connectionId, processDomain.StationList);
                        if (dmOperationConnection != null)
                        {
                            processDomain.OperationConnectionList.Add(dmOperationConnection);
                        }
                    }
                }

                // get output side connections
                ObjectId<ProcessOperationConnection>[] operationOutputConnectionIds = operationId.Use(o => o.OutputConnection.Items);
                for (int i = 0; i < operationOutputConnectionIds.Length; ++i)
                {
                    ObjectId<ProcessOperationConnection> connectionId = operationOutputConnectionIds[i];
                    if (connectionId.IsNull || connectionId.IsErased || !connectionId.IsValid)
                    {
                        continue;
                    }

                    if (!processDomain.OperationConnectionList.Exists(op => op.CADEntityHandle == connectionId.Handle.Value))
                    {
                        DMOperationConnection dmOperationConnection = BuildDMOperationConnection(connectionId, processDomain.StationList);
                        if (dmOperationConnection != null)
                        {
                            processDomain.OperationConnectionList.Add(dmOperationConnection);
                        }
                    }
                }
            }

            // Linking waits until every connection has been collected, so each operation sees its
            // full input and output lists.
            SetInputOutputConnectionsForDMOperation(processDomain.StationList, processDomain.OperationConnectionList);
        }

        /// <summary>
        /// Retrieve travel time matrix from operator stations
        /// </summary>
        internal static void SetTravalTimeMatirxForOperator(this Database database, FactoryProcessModel processDomain)
        {
            if (processDomain == null)
            {
                throw new ArgumentNullException("processDomain");
            }

            // Only operator stations get a matrix; with none, the method returns without opening
            // the factory database.
            List<DMStation> dmOperators = processDomain.StationList.FindAll(s => s.StationType == StationType.Operator);
            if (!dmOperators.Any())
            {
                return;
            }

            var db = new FactoryDatabase(database);
            ModelsContainer container = db.ResourceService.FactoryModel.ModelsContainer;

            // set travel time matrix
            foreach (DMStation dmOperator in dmOperators)
            {
                // The drawing station is found again by the handle stored during station building;
                // operators with no valid match are skipped.
                ObjectId<ProcessStation> paOperatorId =
                    container.ProcessStationRootIds.FirstOrDefault(p => p.Handle.Value == dmOperator.CADEntityHandle);
                if (paOperatorId == null || paOperatorId.IsNull || paOperatorId.IsErased || !paOperatorId.IsValid)
                {
                    continue;
                }

                // find corresponding travel stations.
                List<DMStation> paTravelStations = FindTravelStationsForOperator(paOperatorId, dmOperator, processDomain);

                dmOperator.TravelTimeUnit = ToFactoryCoreTimeUnit(paOperatorId.Use(p => p.OperatorTravelTimeUnit));

                // The matrix is square with one row and column per travel station; with 2 stations
                // the cells read are (0,0), (0,1), (1,0) and (1,1).
                dmOperator.TravelTimes = new double[paTravelStations.Count][];
                for (int i = 0; i < paTravelStations.Count; ++i)
                {
                    // Row i belongs to AssignedProcessors[i], because both follow the order of
                    // paTravelStations.
                    dmOperator.AssignedProcessors.Add(paTravelStations[i].EntityId);

                    dmOperator.TravelTimes[i] = new double[paTravelStations.Count];
                    for (int j = 0; j < paTravelStations.Count; ++j)
                    {
                        // Each cell is stored as a float on the drawing station and widened to
                        // double here.
                        float cell = paOperatorId.Use(p => p.GetOperatorTravelTimeCell(i, j));
                        dmOperator.TravelTimes[i][j] = cell;
                    }
                }
            }
        }

        /// <summary>
        /// Searches every station's operations in list order and returns the first operation with
        /// the id, or null.
        /// </summary>
        private static DMOperation GetOperationById(this FactoryProcessModel processModel, string id)
        {
            foreach (DMStation station in processModel.StationList)
            {
                DMOperation dmOperation = station.Operations.Find(op => op.Id == id);
                if (dmOperation != null)
                {
                    return dmOperation;
                }
            }

            return null;
        }

        /// <summary>
        /// Lists the stations reached through the output connections of the operator's first
        /// operation, each station once.
        /// </summary>
        private static List<DMStation> FindTravelStationsForOperator(ObjectId<ProcessStation> paOperatorId,
                                                                     DMStation dmOperator,
                                                                     FactoryProcessModel processDomain)
        {
            // An invalid operator id throws here instead of returning an empty list.
            if (paOperatorId == null || paOperatorId.IsNull || paOperatorId.IsErased || !paOperatorId.IsValid)
            {
                throw new InvalidOperationException("Operator is not valid");
            }

            var availableDestinationOps = new List<DMOperation>();
            var travelStations = new List<DMStation>();

            // Only support 1 operation right now
            DMOperation dmOperation = dmOperator.Operations[0];

            // The first operation must exist; a null entry throws.
            if (dmOperation == null)
            {
                throw new InvalidOperationException("Default operation is not exist");
            }

            // Each output connection id is mapped to its connection object in
            // OperationConnectionList by matching Id.
            foreach (DMOperationConnection connection in dmOperation.OutputConnections
                         .Select(c => processDomain.OperationConnectionList.Find(oc => oc.Id == c)))
            {
                // Destination operations that cannot be found are left out.
                DMOperation destOperation = processDomain.GetOperationById(connection.ToOperationId);
                if (destOperation != null)
                {
                    availableDestinationOps.Add(destOperation);
                }
            }

            // Repeated stations are dropped while keeping first-seen order, which sets the row
            // order of the travel time matrix.
            foreach (DMOperation dmOp in availableDestinationOps)
            {
                DMStation dmStation = dmOp.Station;
                if (!travelStations.Contains(dmStation))
                {
                    travelStations.Add(dmStation);
                }
            }

            // An operator whose operation has no resolvable destinations gets an empty list and
            // therefore a matrix with no rows.
            return travelStations;
        }
    }
}
