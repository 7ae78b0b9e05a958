/*
 * Copies records from a factory data model (DMOperation, DMStation, DMOperationConnection inside a
 * FactoryProcessModel) into process-area objects in the AutoCAD database held by a
 * ModelsContainer. A DM record is tied to its process-area object by a handle value, which is
 * matched against the container's root id lists. BuildPAOperationConnection links two existing
 * process operations and relies on ConnectTo leaving a matching output connection, which it then
 * finds. It then creates a station connection, links it both ways, copies the connection
 * properties and registers the connection as a container root. The remaining helpers copy
 * operation and station properties, remove an operation, or find a root by handle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Models;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Autodesk.Factory.Models;
using ObjectId = Autodesk.AutoCAD.DatabaseServices.ObjectId;
using OpenMode = Autodesk.AutoCAD.DatabaseServices.OpenMode;

namespace Autodesk.Factory.DwgUtils
{
    public static partial class FDSModelExtensions
    {
        #region ProcessAreaChangingWithConnections

        /// <summary>
        /// Build ProcessAreaOperation Connection from FDS Model.
        /// </summary>
        /// <param name="dmOperationConnection"></param>
        private static void BuildPAOperationConnection(
            ModelsContainer parentContainer,
            DMOperationConnection dmOperationConnection,
            FactoryProcessModel sourceDomain, FactoryProcessModel targetDomain)
        {
            // A null container, connection or source domain makes the method return before
            // anything is created or changed.
            if (parentContainer == null || dmOperationConnection == null || sourceDomain == null) return;

            // Get the operation 
            var fromDMOperation = targetDomain.GetOperationById(dmOperationConnection.FromOperationId);
            // Both endpoint operations are looked up in the target domain by the ids stored on the
            // connection, and a missing one is reported by throwing rather than by skipping.
            var toDMOperation = targetDomain.GetOperationById(dmOperationConnection.ToOperationId);
            if (fromDMOperation == null || toDMOperation == null)
            {
                throw new InvalidOperationException("DMOperations in the connection are not found");
            }

            // A DM operation is mapped to its process-area operation by comparing its
            // HandleOfFactOperation with the handle value of each root operation id in the
            // container; the first match wins.
            var fromPAOperationId = parentContainer.ProcessOperationRootIds
                    .FirstOrDefault(o => o.Handle.Value == fromDMOperation.HandleOfFactOperation);
            var toPAOperationId = parentContainer.ProcessOperationRootIds
                    .FirstOrDefault(o => o.Handle.Value == toDMOperation.HandleOfFactOperation);
            if (fromPAOperationId == null || toPAOperationId == null)
            {
                throw new InvalidOperationException("PAOperations in the connection are not found");
            }
            // This must run before the output connection search below, which expects ConnectTo to
            // have produced a connection from this operation to the target.
            fromPAOperationId.UseForWrite(o => o.ConnectTo(toPAOperationId));

            // Unlike the station lookups further down, this check reads the source domain; only
            // when the from-operation's station there is a Parent station does the to-operation
            // get the from-operation as an operator.
            var sourceStationForFromOp = sourceDomain.StationList
                .FirstOrDefault(p => p.EntityId == fromDMOperation.Station.EntityId);
            if (sourceStationForFromOp != null && sourceStationForFromOp.StationType == StationType.Parent)
            {
                toPAOperationId.UseForWrite(op => op.AddOperator(fromPAOperationId));
            }

            // connect up/down links directly in AutoCAD
            toPAOperationId[OpenMode.ForWrite].Parent = fromPAOperationId;

            var connectionIds = fromPAOperationId.Use(c => c.OutputConnection.Items);
            // IsMatchingConnection checks direction, so only a connection going from this
            // operation to the target counts; First throws InvalidOperationException if ConnectTo
            // left no such connection.
            var connectionId = connectionIds.First(ocId => IsMatchingConnection(ocId, fromPAOperationId, toPAOperationId));

            // Create ProcessStationConnection
            var pscId = ResourceInstance.CreateProcessStationConnection(
                parentContainer.ObjectId,
                Guid.NewGuid().ToString());

            // Get the related DMStation
            var sourceStation = targetDomain.StationList
                .FirstOrDefault(p => p.EntityId == fromDMOperation.Station.EntityId);
            // The station is matched by its CAD handle among the container's station roots, and
            // the result is Null when absent; a station missing from the target domain gives a
            // null sourceStation, so reading CADEntityHandle throws.
            var fromStationId = FindPAStationByHandle(parentContainer, sourceStation.CADEntityHandle);
            var destStation = targetDomain.StationList
                .FirstOrDefault(p => p.EntityId == toDMOperation.Station.EntityId);
            var toStationId = FindPAStationByHandle(parentContainer, destStation.CADEntityHandle);

            // connect station connection to operations
            pscId.UseForWrite(sc => sc.FromStation = fromStationId);
            // Each endpoint is written in its own write scope; the from-station and to-station
            // come from the two handle lookups above.
            pscId.UseForWrite(sc => sc.ToStation = toStationId);

            // Even though the operationconnection knows its station connections, it can't set them until 
            // the station connection itself knows what operations they connect. When the station connection
            // is created, it alerts the operation connection to the relationship.
            pscId.UseForWrite(sc => sc.OperationConnection = connectionId);
            
            // The reverse link is added only after the station connection knows its operation
            // connection.
            connectionId[OpenMode.ForWrite].StationConnections.Add(pscId);

            var opProducts = fromPAOperationId.Use(o => o.OutputProducts);
            // Only when the from-operation has output products is the connection given a part, and
            // it is always the last one; with outputs A then B, Part becomes B.
            if (opProducts.Any())
            {
                // Assign the last product on to the connection
                connectionId[OpenMode.ForWrite].Part = new ObjectId<ProcessProduct>(opProducts.Last());
            }

            // Set other properties
            SetPAOperationConnectionBasicProperties(connectionId, dmOperationConnection);

            // The connection is opened for read only after all its properties are set, and that
            // object is what the container registers as a root.
            var connection = connectionId[OpenMode.ForRead];

            // hook this up to the graph
            parentContainer.ObjectId.UseForWrite(c => c.AddProcessOperationConnectionRoot(connection));
        }

        /// <summary>
        /// True only when the connection's FromOperation is the source and its ToOperation is the
        /// target; a connection in the opposite direction does not match.
        /// </summary>
        private static bool IsMatchingConnection(ObjectId<ProcessOperationConnection> ocId, ObjectId<ProcessOperation> sourceOperationId,
            ObjectId<ProcessOperation> targetOperationId)
        {
            return ocId.Use(oc => oc.FromOperation == sourceOperationId && oc.ToOperation == targetOperationId);
        }

        /// <summary>
        /// Set PA Operation Connection basic properties from FDS model.
        /// </summary>
        /// <param name="connectionId"></param>
        /// <param name="sourceDMOpConnection"></param>
        private static void SetPAOperationConnectionBasicProperties(
            ObjectId<ProcessOperationConnection> connectionId,
            DMOperationConnection sourceDMOpConnection)
        {
            connectionId.UseForWrite(
                oc =>
                {
                    // A null name is stored as an empty string so DisplayName is never null.
                    oc.DisplayName = sourceDMOpConnection.Name == null ? "" : sourceDMOpConnection.Name;
                    oc.TransportationTime = sourceDMOpConnection.TransportationTime;
                    oc.TransportationTimeDistributionVariability =
                        sourceDMOpConnection.TransportationTimeDistributionVariability;
                    oc.LoadTime = sourceDMOpConnection.LoadTime;
                    oc.LoadTimeDistributionVariability = sourceDMOpConnection.LoadTimeDistributionVariability;
                    oc.UnloadTime = sourceDMOpConnection.UnloadTime;
                    oc.UnloadTimeDistributionVariability = sourceDMOpConnection.UnloadTimeDistributionVariability;
                    oc.BatchSize = sourceDMOpConnection.BatchSize;
                    oc.Capacity = sourceDMOpConnection.Capacity;

                    // The shape is converted by its numeric value, and the color is rebuilt from
                    // its R, G, B and A parts.
                    oc.FlowItemShape = (ShapeType)sourceDMOpConnection.FlowItemShape;
                    oc.FlowItemColor = new Autodesk.AutoCAD.GraphicsInterface.ColorRGBA(
                        sourceDMOpConnection.FlowItemColor.R, sourceDMOpConnection.FlowItemColor.G,
                        sourceDMOpConnection.FlowItemColor.B, sourceDMOpConnection.FlowItemColor.A);

                    // Each polyline vertex is passed to AddPathPoint in list order, with every
                    // coordinate cast to float.
                    for (int i = 0; i < sourceDMOpConnection.VerticesOfPolyline.Count; i++)
                    {
                        var p = sourceDMOpConnection.VerticesOfPolyline[i];
                        oc.AddPathPoint((float)p.X, (float)p.Y, (float)p.Z);
                    }
                }
            );
        }

        /// <summary>
        /// Detaches an operation from its station and from the container's root list, then erases
        /// it; the references are removed before Erase is called.
        /// </summary>
        private static void RemovePAOperation(ModelsContainer parentContainer,
            ObjectId<ProcessOperation> paOpToRemove,
            ObjectId<ProcessStation> paStationId)
        {
            if (parentContainer == null || paOpToRemove == null || paStationId == null) return;

            // The station's operations are scanned by handle value, and only the first station
            // operation whose Op has the same handle as the operation being removed is taken out.
            var stationOperations = paStationId.Use(p => p.Operation.Operations);
            var stationOperationToRemove = ObjectId<ProcessStationOperation>.Null;
            foreach (var so in stationOperations)
            {
                if (so.Use(s => s.Op).Handle.Value == paOpToRemove.Handle.Value)
                {
                    stationOperationToRemove = so;
                    break;
                }
            }
            // When no station operation matches, the station is left as it is, but the operation
            // is still removed from the container and erased.
            if (stationOperationToRemove != ObjectId<ProcessStationOperation>.Null)
            {
                paStationId.UseForWrite(p => p.Operation.Remove(stationOperationToRemove));
            }
            parentContainer.ObjectId.UseForWrite(c => c.RemoveProcessOperationRoot(paOpToRemove));

            paOpToRemove[OpenMode.ForWrite].Erase();
        }

        /// <summary>
        /// Find ProcessAreaStation by handle in parent container
        /// </summary>
        /// <param name="parentContainer"></param>
        /// <param name="handle"></param>
        /// <returns></returns>
        private static ObjectId<ProcessStation> FindPAStationByHandle(ModelsContainer parentContainer, long handle)
        {
            // Linear scan of the container's station roots that returns the first id with the
            // given handle value, or ObjectId<ProcessStation>.Null when none matches.
            foreach (var processStationRootId in parentContainer.ObjectId.Use(c => c.ProcessStationRoots))
            {
                if (processStationRootId.Handle.Value == handle)
                {
                    return processStationRootId;
                }
            }

            // Not found
            return ObjectId<ProcessStation>.Null;
        }

        /// <summary>
        /// Find ProcessAreaOperation by handle in parent container
        /// </summary>
        /// <param name="parentContainer"></param>
        /// <param name="handle"></param>
        /// <returns></returns>
        private static ObjectId<ProcessOperation> FindPAOperationByHandle(ModelsContainer parentContainer, long handle)
        {
            // Same scan over the container's operation roots, returning
            // ObjectId<ProcessOperation>.Null when no handle matches.
            foreach (var processOperationRootId in parentContainer.ObjectId.Use(c => c.ProcessOperationRoots))
            {
                if (processOperationRootId.Handle.Value == handle)
                {
                    return processOperationRootId;
                }
            }

            // Not found
            return ObjectId<ProcessOperation>.Null;
        }
        #endregion

        /// <summary>
        /// Set PA Operation basic properties from FDS model.
        /// </summary>
        /// <param name="paOperationId"></param>
        private static void SetPAOperationBasicProperties(ObjectId<ProcessOperation> paOperationId, DMOperation sourceOperation, DMStation sourceStation)
        {
            // A null operation id, station or source operation leaves the operation unchanged.
            if (paOperationId == null || sourceStation == null || sourceOperation == null) return;

            // Name, timing, availability, shape and color are set together in one write scope
            // before inputs and outputs are added.
            paOperationId.UseForWrite(op =>
            {
                op.DisplayName = sourceOperation.Name;

                op.ProcessTime = sourceOperation.ProcessTime;
                op.PercentOperational = sourceOperation.PercentOperational;
                op.Shape = (ShapeType)sourceOperation.Shape;
                op.Color = new Autodesk.AutoCAD.GraphicsInterface.ColorRGBA(sourceOperation.RgbaColor.R,
                    sourceOperation.RgbaColor.G, sourceOperation.RgbaColor.B,
                    sourceOperation.RgbaColor.A);
            });

            // Input
            for (int i = 0; i < sourceOperation.InputConnectionQuantities.Count; i++)
            {
                // For each input index i, a new product is created in the operation's database;
                // its name and id come from InputConnectionPartNames and InputConnectionPartIds at
                // the same index, so both must have at least as many entries as the quantity list.
                paOperationId.UseForWrite(op =>
                {
                    var productName = sourceOperation.InputConnectionPartNames[i];
                    var product = new ObjectId<ProcessProduct>(ProductInstance.CreateProcessProduct(op.Database.Use(c => c.ObjectId), ObjectId<ProcessProduct>.Null, productName, sourceOperation.InputConnectionPartIds[i]));

                    // Set Product Color
                    var pd = sourceStation.ProductDefinitions
                        .FirstOrDefault(p =>
                            p.OuterId == sourceOperation.InputConnectionPartIds[i]);
                    // The product color comes from the station's product definition whose OuterId
                    // equals the part id, or FDSModelUtils.DefaultFlowItemColor when the station
                    // defines no such product.
                    var prColor = pd == null
                        ? FDSModelUtils.DefaultFlowItemColor
                        : new Autodesk.AutoCAD.GraphicsInterface.ColorRGBA(pd.Color.R, pd.Color.G, pd.Color.B,
                            pd.Color.A);
                    product.UseForWrite(pr =>
                    {
                        pr.DisplayName = productName;
                        pr.Color = prColor;
                    });

                    // The product is linked as an input with the quantity at the same index, after
                    // its name and color are set.
                    op.AddInput(product, sourceOperation.InputConnectionQuantities[i]);
                });
            }

            // Output
            for (int i = 0; i < sourceOperation.OutputConnectionQuantities.Count; i++)
            {
                // Outputs follow the same steps as inputs, using the output name, id and quantity
                // lists at the same index.
                paOperationId.UseForWrite(op =>
                {
                    var productName = sourceOperation.OutputConnectionPartNames[i];
                    var product = new ObjectId<ProcessProduct>(ProductInstance.CreateProcessProduct(op.Database.Use(c => c.ObjectId), ObjectId<ProcessProduct>.Null, productName, sourceOperation.OutputConnectionPartIds[i]));

                    // Set Product Color
                    var pd = sourceStation.ProductDefinitions
                        .FirstOrDefault(p =>
                            p.OuterId == sourceOperation.OutputConnectionPartIds[i]);
                    var prColor = pd == null
                        ? FDSModelUtils.DefaultFlowItemColor
                        : new Autodesk.AutoCAD.GraphicsInterface.ColorRGBA(pd.Color.R, pd.Color.G, pd.Color.B,
                            pd.Color.A);
                    product.UseForWrite(pr =>
                    {
                        pr.DisplayName = productName;
                        pr.Color = prColor;
                    });

                    // The new product becomes an output of the operation with its matching
                    // quantity.
                    op.AddOutput(product, sourceOperation.OutputConnectionQuantities[i]);
                });
            }
        }

        /// <summary>
        /// Set PA Station basic properties
        /// </summary>
        /// <param name="paStationId"></param>
        /// <param name="sourceStation"></param>
        private static void SetPAStationBasicProperties(ObjectId<ProcessStation> paStationId, DMStation sourceStation)
        {
            // A null station id or source station leaves the station unchanged.
            if (paStationId == null || sourceStation == null) return;

            paStationId.UseForWrite(st =>
            {
                // The station's own operation is named after the station with an "_IO" suffix, so
                // a station named Press gives Press_IO; the operation and the station both get
                // DefaultContainerColor, copied component by component.
                st.Operation.DisplayName = sourceStation.Name + "_IO";
                st.Operation.Color = new Autodesk.AutoCAD.GraphicsInterface.ColorRGBA(
                    FDSModelUtils.DefaultContainerColor.R, FDSModelUtils.DefaultContainerColor.G,
                    FDSModelUtils.DefaultContainerColor.B, FDSModelUtils.DefaultContainerColor.A);

                st.DisplayName = sourceStation.Name;
                st.Color = new Autodesk.AutoCAD.GraphicsInterface.ColorRGBA(FDSModelUtils.DefaultContainerColor.R,
                    FDSModelUtils.DefaultContainerColor.G, FDSModelUtils.DefaultContainerColor.B,
                    FDSModelUtils.DefaultContainerColor.A);
            });
        }
    }
}
