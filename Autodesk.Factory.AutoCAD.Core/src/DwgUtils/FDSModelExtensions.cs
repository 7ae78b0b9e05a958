/*
 * Reads factory data out of a drawing database and turns it into flat analysis records. These
 * cover asset instances taken from model-space block references, stations from resources,
 * products, operations with the connections between them, and serialized preference settings. Each
 * Build method starts from the database alone, but some depend on earlier results.
 * BuildMFAStationList needs the asset list from BuildAssetInstanceList to tie stations to assets.
 * BuildOperationsAndConnections needs the station and product lists to link operations to stations
 * and products. Records refer to each other through generated GUID ids and drawing handle values,
 * and positions and path vertices are scaled by the database's units conversion factor.
 */
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Factory.AutoCAD.Core;
using Autodesk.Factory.AutoCAD.Core.DwgResources;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Models;
using Autodesk.Factory.Common.Dwg;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Models.RealDWG.Core;
using Operation = Autodesk.Factory.AutoCAD.Models.Operation;

#pragma warning disable 1591
namespace Autodesk.Factory.DwgUtils
{
    public static partial class FDSModelExtensions
    {

        public const string Rep3dAppName = "FACT_3D_LAYOUT_REP";
        private const string FactoryModelDictionaryName = "FACT_FactoryModel";
        private const string FactoryModelXrecordName = "FactoryModel";


        /// <summary>
        /// Convert assets from current database into a list of asset instance models
        /// for the purpose of further inland analysis and validation.
        /// </summary>
        /// <param name="database">The current database.</param>
        /// <param name="factoryLayersSet">This is an optional parameter.</param>
        /// <returns></returns>
        internal static List<FactoryAssetInstanceModel> BuildAssetInstanceList(this Database database, HashSet<FactoryLayerModel> factoryLayersSet = null)
        {
            List<FactoryAssetInstanceModel> assetInstanceModels = new List<FactoryAssetInstanceModel>();
            // The untyped ObjectId.GetObject calls below open through this top transaction, so the
            // opened objects are only usable inside this block.
            using (var tr = database.TransactionManager.StartTransaction())
            {
                var blockTable = (BlockTable)database.BlockTableId.GetObject(OpenMode.ForRead);
                var modelSpaceBlock = blockTable[BlockTableRecord.ModelSpace];
                var modelSpaceBlockRecord = (BlockTableRecord)modelSpaceBlock.GetObject(OpenMode.ForRead);
                // Model-space references have no enclosing insert, so the identity matrix is what
                // is handed on as the outer transform for every asset.
                var insertTransform = Matrix3d.Identity;

                foreach (ObjectId id in modelSpaceBlockRecord)
                {
                    // The class is checked on the id before anything is opened, so other entities
                    // are never opened. The comparison is exact, so objects of classes derived
                    // from BlockReference are skipped as well.
                    if (id.ObjectClass != RXObject.GetClass(typeof(BlockReference)))
                        continue;
                    BlockReference acadObj = (BlockReference)id.GetObject(OpenMode.ForRead);

                    if (!DwgAssetIdentifier.IsAssetInstance(acadObj))
                        continue;

                    // The optional layer set is passed through as given, including null when the
                    // caller omits it.
                    assetInstanceModels.Add(BuildAssetInstanceModel(acadObj, insertTransform, tr, factoryLayersSet));
                }

                // Nothing was opened for write, so committing only ends the transaction.
                tr.Commit();
            }
            // Ordinal comparison gives an order that does not depend on culture. For example, an
            // id "B1" sorts before "a1" because uppercase letters have lower code points.
            assetInstanceModels.Sort((x, y) => string.Compare(x.EntityId, y.EntityId, StringComparison.Ordinal));
            return assetInstanceModels;
        }

        /// <summary>
        /// Build the station list
        /// </summary>
        /// <param name="database"></param>
        /// <param name="assetInstances"></param>
        /// <returns></returns>
        internal static List<MFAStation> BuildMFAStationList(this Database database, List<FactoryAssetInstanceModel> assetInstances)
        {
            List<MFAStation> stationModels = new List<MFAStation>();

            var dwgDb = new FactoryDatabase(database);

            var container = dwgDb.ResourceService.FactoryModel.ModelsContainer;
            // If the models container, its database or the resource root is missing, disposed,
            // being destroyed, erased or invalid, an empty list is returned instead of reading any
            // station data.
            if (container == null || container.Database == null || container.Database.IsDisposed)
            {
                return stationModels;
            }
            if(container.Database.IsBeingDestroyed)
            {
                return stationModels;
            }

            if (container.ResourceRootId.IsNull || container.ResourceRootId.IsErased || !container.ResourceRootId.IsValid)
            {
                return stationModels;
            }

            // Each child of the resource root becomes one station. Every Use call reads one value
            // from the resource behind the id.
            var resources = container.ResourceRootId.Use(r => r.Children);
            foreach (var resourceId in resources)
            {
                var station = new MFAStation();
                station.Name = resourceId.Use(s => s.DisplayName);
                station.Identifier = resourceId.Use(s => s.Identifier);
                // This handle value is what BuildOperationsAndConnections later compares with an
                // operation's primary resource handle to attach the operation to this station.
                station.CADEntityHandle = resourceId.Handle.Value;
                station.SetupCostRate = resourceId.Use(s => s.SetupCostRate);
                station.ProcessingCostRate = resourceId.Use(s => s.ProcessingCostRate);
                station.IdleCostRate = resourceId.Use(s => s.IdleCostRate);
                station.PercentageUptime = resourceId.Use(s => s.PercentUptime);
                station.EnergyConsumptionRate = resourceId.Use(s => s.EnergyConsumptionRate);

                var resourceEntityIds = resourceId.Use(s => s.Entities);

                // A station with no entities keeps its default Position; only the first entity is
                // read as the location point.
                if (resourceEntityIds.Any())
                {
                    // the first entityId is the position point for the station.
                    var entityId = resourceEntityIds[0];
                    if (!entityId.IsNull && entityId.IsValid && !entityId.IsErased)
                    {
                        double displayUnitRatio = DatabaseUtilities.GetUnitsConversionFactor(database);

                        // The id is read as a BasePoint, and its position is multiplied by the
                        // database's conversion factor. For example, with a factor of 25.4, a
                        // point at (1, 2, 0) becomes (25.4, 50.8, 0).
                        Point3d displayPosition = new ObjectId<BasePoint>(entityId).Use(r => r).Position.MultiplyBy(displayUnitRatio);
                        station.Position = new Point3D(displayPosition.X, displayPosition.Y, displayPosition.Z);
                    }
                }

                // The station is added before its association lists are filled, so the entries
                // added below show up in the returned station.
                stationModels.Add(station);

                // Every resource entity, including the first one used for the position, is
                // recorded as an associated handle and then matched against the whole asset list.
                foreach (var entityId in resourceEntityIds)
                {
                    station.AssociatedCADEntityHandles.Add(entityId.Handle.Value);
                    foreach (var assetInstance in assetInstances)
                    {
                        // NativeObject is unboxed to an ObjectId below, and unboxing null to a
                        // struct would throw, so assets without a native object are passed over.
                        if (assetInstance.NativeObject == null)
                        {
                            continue;
                        }
                        // Matching is by handle value. An asset whose native object has the same
                        // handle as this resource entity contributes its EntityId, and duplicates
                        // are not filtered.
                        if (((ObjectId)assetInstance.NativeObject).Handle.Value == entityId.Handle.Value)
                        {
                            station.AssociatedEntityIds.Add(assetInstance.EntityId);
                        }
                    }
                }
            }
            return stationModels;
        }


        /// <summary>
        /// Build product list
        /// </summary>
        /// <param name="database"></param>
        /// <returns></returns>
        internal static List<MFAProduct> BuildMFAProductList(this Database database)
        {
            List<MFAProduct> productDataModels = new List<MFAProduct>();

            var dwgDb = new FactoryDatabase(database);

            var productRoots = dwgDb.ResourceService.FactoryModel.ModelsContainer.ProductRoots;

            // Each product root is handed to CreateOrFindMFAProduct together with the list being
            // returned, and the method returns whatever that helper leaves in the list.
            foreach (ObjectId<Product> productRoot in productRoots)
            {
                CreateOrFindMFAProduct(productRoot, productDataModels);
            }
            return productDataModels;
        }


        /// <summary>
        /// Build operations and operation relations using in MFA model.
        /// </summary>
        /// <param name="database"></param>
        /// <param name="stationList"></param>
        /// <param name="operationList"></param>
        /// <param name="opConnectionList"></param>
        /// <param name="productList"></param>
        /// <param name="operationProductList"></param>
        internal static void BuildOperationsAndConnections(this Database database, List<MFAStation> stationList, List<MFAOperation> operationList, List<MFAOperationConnection> opConnectionList, List<MFAProduct> productList, List<MFAOperationProduct> operationProductList)
        {
            var dwgDb = new FactoryDatabase(database);
            var roots = dwgDb.ResourceService.FactoryModel.ModelsContainer.OperationRoots;

            foreach (var operationRoot in roots)
            {
                // Each operation root yields its own summary record with a fresh GUID. The walk
                // then follows the chain that starts at the root's RootOperation.
                var rootOperation = CreateRootOperation(operationRoot, operationList, productList, operationProductList);
                var nextOperation = operationRoot.Use(r => r.RootOperation);
                MFAOperation dataOperation = null;
                MFAOperation lastOp = null;
                // The chain ends when an id comes back null, or earlier when an operation has no
                // outgoing connection.
                while (!nextOperation.IsNull)
                {
                    // Operations are looked up by handle, so an operation reached from more than
                    // one root is recorded once and reused.
                    dataOperation = CreateOrFindOperation(nextOperation, operationList);
                    // The summary record is new for each root, so this check lets only the first
                    // operation in its chain become its RootOperationId.
                    if (String.IsNullOrEmpty(rootOperation.RootOperationId))
                    {
                        rootOperation.RootOperationId = dataOperation.Id;
                    }

                    //Link operation with station
                    var handleValueOfPrimiaryResouce = nextOperation.Use(op => op.PrimaryResource.Handle.Value);

                    // Only the first station whose handle equals the primary resource handle is
                    // linked. If none match, StationId is left as it is.
                    var stations = stationList.Where(s => s.CADEntityHandle == handleValueOfPrimiaryResouce);
                    if (stations.Any())
                    {
                        var station = stations.First();
                        station.OperatationIds.Add(dataOperation.Id);
                        dataOperation.StationId = station.EntityId;
                    }

                    var opConnection = nextOperation.Use(r => r.NextOperation);
                    if (opConnection == null)
                    {
                        break;
                    }
                    // Each connection gets a fresh GUID. ToOperationId and
                    // HandleValueOfToOperation stay unset here and are filled in during the next
                    // pass, once the target operation is known.
                    MFAOperationConnection dataOpConnection = new MFAOperationConnection()
                    {
                        Id = Guid.NewGuid().ToString(),
                        HandleValueOfFromOperation = dataOperation.CADEntityHandle,
                        Speed = opConnection.Speed,
                        CostRate = opConnection.CostRate,
                        LoadTime = opConnection.LoadTime,
                        UnloadTime = opConnection.UnloadTime,
                        TranspotationType = opConnection.TransportationType.ToString(),
                        FromOperationId = dataOperation.Id,
                        RoutingType = (int)opConnection.PathMode,
                        IsBidirectional = opConnection.IsBidirectional,
                        IsContinuous = opConnection.IsContinuous,
                        VerticesOfPolyline = new List<Point3D>()
                    };


                    // Sets all the polyline entities of the operation connection path
                    var polyline = opConnection.ExplicitPath;
                    // Vertices are copied only when the connection has a valid explicit path.
                    // Otherwise VerticesOfPolyline stays as an empty list.
                    if (!polyline.IsNull && polyline.IsValid)
                    {
                        double displayUnitRatio = DatabaseUtilities.GetUnitsConversionFactor(database);

                        for (var i = 0; i < polyline.Use(p => p.NumberOfVertices); i++)
                        {
                            // Each vertex is scaled like station positions. With a factor of 1000,
                            // a vertex at (0.5, 2, 0) becomes (500, 2000, 0).
                            Point3d vertex = polyline.Use(p => p.GetPoint3dAt(i)).MultiplyBy(displayUnitRatio);
                            Point3D point = new Point3D(vertex.X, vertex.Y, vertex.Z);
                            dataOpConnection.VerticesOfPolyline.Add(point);
                        }
                    }

                    opConnectionList.Add(dataOpConnection);
                    dataOperation.NextConnectionId = dataOpConnection.Id;
                    // The connection made in the previous pass, found as the first one whose
                    // FromOperationId is the previous operation, now gets the current operation as
                    // its target.
                    if (lastOp != null)
                    {
                        var conns = opConnectionList.Where(oc => oc.FromOperationId == lastOp.Id);
                        if (conns.Any())
                        {
                            conns.First().ToOperationId = dataOperation.Id;
                            conns.First().HandleValueOfToOperation = dataOperation.CADEntityHandle;
                        }
                    }

                    // The connection's NextOperation becomes the next id to process, and the
                    // current record becomes the source for back-linking.
                    nextOperation = opConnection.NextOperation;
                    lastOp = dataOperation;
                }
            }
        }

        /// <summary>
        /// Build settings of MFA
        /// </summary>
        /// <param name="database"></param>
        /// <returns></returns>
        internal static AnalysisSetting BuildMFASettings(this Database database)
        {
            var dwgDb = new FactoryDatabase(database);
            var container = dwgDb.ResourceService.FactoryModel.ModelsContainer;

            // Each preference set is stored as a serialized string rather than as an object, so
            // the settings record carries only text.
            string stationPreferencesJson = container.ResourcePreferences.SerializeToString();
            string operationPreferencesJson = container.OperationPreferences.SerializeToString();
            string meterUnitDefaultssPreferencesJson = FactoryPreferences.CreateInstance<MeterUnitDefaults>(database).SerializeToString();
            string meterPreferencesJson = FactoryPreferences.CreateInstance<MeterPreferences>(database).SerializeToString();

            AnalysisSetting analysisSetting = new AnalysisSetting()
            {
                StationPreferences = stationPreferencesJson,
                OperatationPreferences = operationPreferencesJson,
                MeterUnitDefaults = meterUnitDefaultssPreferencesJson,
                MeterPreferences = meterPreferencesJson
            };

            return analysisSetting;
        }

        /// <summary>
        /// Unlike CreateOrFindOperation, this always adds a new record, and it also copies the
        /// desired production rates and the input-product link.
        /// </summary>
        internal static MFAOperation CreateRootOperation(ObjectId<Operation> currentOperationId, List<MFAOperation> operationList, List<MFAProduct> productList, List<MFAOperationProduct> operationProductList)
        {
            MFAOperation operation = new MFAOperation()
            {
                Id = Guid.NewGuid().ToString(),
                Name = currentOperationId.Use(s => s.DisplayName),
                CADEntityHandle = currentOperationId.Handle.Value,
                ProcessingTime = currentOperationId.Use(s => s.ProcessingTime),
                SetupTime = currentOperationId.Use(s => s.SetupTime),
                DesiredProductionRateUnitPerMin = currentOperationId.Use(s => s.DesiredProductionRateUnitPerMin),
                DesiredProductionRateUnitPerDay = currentOperationId.Use(s => s.DesiredProductionRateUnitPerDay),
                OperationType = currentOperationId.Use(s => s.OperationType).ToString(),
                OperationProductId = CreateOrFindOperationProduct(currentOperationId, operationProductList, productList)?.Id
            };
            operationList.Add(operation);
            return operation;
        }

        internal static MFAOperation CreateOrFindOperation(ObjectId<Operation> currentOperationId, List<MFAOperation> operationList)
        {
            // The first record whose handle matches is reused. For example, if operationList
            // already holds a record with handle 0x2A1, an id with that handle returns that record
            // and nothing is added.
            var filterOps = operationList.Where(op => op.CADEntityHandle == currentOperationId.Handle.Value);
            MFAOperation dataOperation;
            if (filterOps.Any())
            {
                dataOperation = filterOps.First();
            }
            else
            {
                // Records created here hold only name, handle, times and type. The production
                // rates and product link are set only on the summary records that
                // CreateRootOperation makes.
                dataOperation = new MFAOperation()
                {
                    Id = Guid.NewGuid().ToString(),
                    Name = currentOperationId.Use(s => s.DisplayName),
                    CADEntityHandle = currentOperationId.Handle.Value,
                    ProcessingTime = currentOperationId.Use(s => s.ProcessingTime),
                    SetupTime = currentOperationId.Use(s => s.SetupTime),
                    OperationType = currentOperationId.Use(s => s.OperationType).ToString()
                };
                operationList.Add(dataOperation);
            }
            return dataOperation;
        }

        internal static MFAOperationProduct CreateOrFindOperationProduct(ObjectId<Operation> currentOperationId, List<MFAOperationProduct> operationProductList, List<MFAProduct> productList)
        {
            // An operation without an input product yields null and adds nothing to the list.
            var operationProduct = currentOperationId.Use(op => op.InputProduct);
            if (operationProduct != null)
            {
                // A new record with its own GUID is added on every call with an input product,
                // even if an equal one already exists. BatchSize is converted to double, and the
                // product link comes from CreateOrFindMFAProduct using the shared product list.
                MFAOperationProduct dataOperationProduct = new MFAOperationProduct()
                {
                    Id = Guid.NewGuid().ToString(),
                    BatchSize = (double)operationProduct.BatchSize,
                    Quantity = operationProduct.Quantity,
                    ProductId = CreateOrFindMFAProduct(operationProduct.Part, productList).Id
                };
                operationProductList.Add(dataOperationProduct);
                return dataOperationProduct;
            }
            return null;
        }

    }
}
