/*
 * Reads factory process-analysis data stored in a drawing database and turns process operation
 * connections and station schedules into data-model objects. RetrieveProcessDomainSettings copies
 * settings from the models container and from xrecords under a named-objects sub-dictionary into a
 * process model, keeping binary payloads as Base64 strings and the underlay payload as plain text.
 * LoadProcessDomain deserializes the stored factory model and relinks each operation to its owning
 * station. BuildDMOperationConnection fills a connection's properties and path points and resolves
 * its endpoint operations by CAD handle against a station list that must already hold the
 * operations. SetInputOutputConnectionsForDMOperation then matches on those resolved ids, so it
 * only finds connections built beforehand.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Core;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Models;
using Autodesk.Factory.Common.Dwg;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Media = System.Windows.Media.Media3D;

namespace Autodesk.Factory.DwgUtils
{
    public static partial class FDSModelExtensions
    {
        /// <summary>
        /// Move ProcessDomainSettings from Database and ModelsContainer to ProcessDomain
        /// ModelsContainer is to be retrievd from ResourceService
        /// </summary>
        internal static void RetrieveProcessDomainSettings(this Database database, FactoryProcessModel processDomain)
        {
            if (processDomain == null)
            {
                throw new ArgumentNullException(nameof(processDomain));
            }

            FactoryDatabase fDatabase = new FactoryDatabase(database);
            var container = fDatabase.ResourceService.FactoryModel.ModelsContainer;

            // The container's XML settings are copied before the dictionary lookups, so this value
            // is set even when every later step is skipped.
            processDomain.PADocumentSettingsString = container.ObjectId.Use((Container p) => p.XmlDocumentSettings);

            //retrieve other ProcessDomainSettings from the Dictionary
            ObjectId processAnalysisDictionaryId = DatabaseUtilities.GetSubDictionaryInDictionary(database.NamedObjectsDictionaryId, "FactoryProcessAnalysis", false);
            // A null id means the process-analysis dictionary is absent; the remaining settings on
            // processDomain are then left as they were.
            if (!processAnalysisDictionaryId.IsNull)
            {
                ObjectId processAnalysisSubDictionaryId = DatabaseUtilities.GetSubDictionaryInDictionary(processAnalysisDictionaryId, "FactoryProcessAnalysisSubDict", false);
                if (!processAnalysisSubDictionaryId.IsNull)
                {
                    // Each xrecord is read on its own, and a null stream means that xrecord is
                    // missing, so only the matching property is left untouched.
                    using (MemoryStream msOptions = processAnalysisSubDictionaryId.GetStreamFromXrecord("FactoryProcessAnalysisDocumentOptions"))
                    {
                        if (msOptions != null)
                        {
                            // The whole stream is read as raw bytes and kept Base64-encoded rather
                            // than interpreted, e.g. three bytes become a four-character string.
                            byte[] byteArrayOptions = new BinaryReader(msOptions).ReadBytes((int)msOptions.Length);
                            string base64StringOptions = Convert.ToBase64String(byteArrayOptions, 0, byteArrayOptions.Length);
                            processDomain.PADocumentOptionsString = base64StringOptions;
                        }
                    }

                    // The sequence number is stored as bytes and passed on as a Base64 string, not
                    // parsed into a number.
                    using (MemoryStream msSerial = processAnalysisSubDictionaryId.GetStreamFromXrecord("FactoryProcessAnalysisSequenceNumber"))
                    {
                        if (msSerial != null)
                        {
                            byte[] byteArraySerial = new BinaryReader(msSerial).ReadBytes((int)msSerial.Length);
                            string base64StringSerial = Convert.ToBase64String(byteArraySerial, 0, byteArraySerial.Length);
                            processDomain.CurrentSequenceNumber = base64StringSerial;
                        }
                    }

                    // Unlike the other three payloads, the underlay settings are read as text
                    // rather than Base64-encoded.
                    using (MemoryStream ms = processAnalysisSubDictionaryId.GetStreamFromXrecord("FactoryProcessAnalysisDWGUnderlayModel"))
                    {
                        if (ms != null)
                        {
                            StreamReader reader = new StreamReader(ms);
                            processDomain.DWGUnderlaySettingsString = reader.ReadToEnd();
                        }
                    }

                    // The background image bytes are carried as Base64 text so they fit a string
                    // property.
                    using (MemoryStream ms = processAnalysisSubDictionaryId.GetStreamFromXrecord("FactoryProcessAnalysisBackgroundImage"))
                    {
                        if (ms != null)
                        {
                            byte[] byteArray = new BinaryReader(ms).ReadBytes((int)ms.Length);
                            string base64String = Convert.ToBase64String(byteArray, 0, byteArray.Length);
                            processDomain.BackgroundImage = base64String;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Load FactoryDataModel from database
        /// </summary>
        public static FactoryModel LoadProcessDomain(this Database database)
        {
            // Stays null when either the dictionary or its xrecord is missing, so callers must
            // handle a null model.
            FactoryModel fdsModel = null;

            // Verify whether Dictionary with the master key exists
            ObjectId dictId = DatabaseUtilities.GetSubDictionaryInDictionary(database.NamedObjectsDictionaryId, FactoryModelDictionaryName, false);

            if (!dictId.IsNull)
            {
                using (MemoryStream ms = dictId.GetStreamFromXrecord(FactoryModelXrecordName))
                {
                    if (ms != null)
                    {
                        StreamReader reader = new StreamReader(ms);
                        string serialized = reader.ReadToEnd();
                        // The xrecord holds the whole model as serialized text.
                        fdsModel = SerializableUtil.DeserializeFromString<FactoryModel>(serialized);
                        //assign parent to child  member
                        var pm = fdsModel.GetProcessModel();
                        // A model without a process model is returned as deserialized, with no
                        // relinking.
                        if (pm != null)
                        {
                            foreach(var station in pm.StationList)
                            {
                                foreach(var dmOp in station.Operations)
                                {
                                    // Each operation's Station is pointed at the station whose
                                    // Operations list contains it, so code that goes from an
                                    // operation to its station works on the loaded model.
                                    dmOp.Station = station;
                                }
                            }
                        }
                    }
                }
            }

            return fdsModel;
        }

        /// <summary>
        /// Build DMOperationConnection
        /// </summary>
        internal static DMOperationConnection BuildDMOperationConnection(ObjectId<ProcessOperationConnection> connectionId, List<DMStation> dmStationList)
        {
            if (connectionId == null)
            {
                throw new ArgumentNullException(nameof(connectionId));
            }

            if (dmStationList == null)
            {
                throw new ArgumentNullException(nameof(dmStationList));
            }

            // An erased or invalid connection yields null instead of an exception, so callers
            // collecting results must skip nulls.
            if (connectionId.IsErased || !connectionId.IsValid)
            {
                return null;
            }

            DMOperationConnection dmOpConnection = new DMOperationConnection();

            // Basic properties come first because that step also gives VerticesOfPolyline a fresh
            // empty list, which the path-point step appends to.
            SetDMOperationConnectionBasicProperties(dmOpConnection, connectionId);

            var fromOpId = connectionId.Use((ProcessOperationConnection op) => op.FromOperation);
            // Without a valid from-operation, the handle and id keep their default values.
            if (fromOpId != null && fromOpId.IsValid)
            {
                dmOpConnection.HandleValueOfFromOperation = fromOpId.Handle.Value;
                foreach (DMStation dmStation in dmStationList)
                {
                    // Operations are matched by the handle value of their CAD operation; the loop
                    // does not stop at the first hit, so if two stations hold a match, the last
                    // station in the list wins.
                    DMOperation dmOp = dmStation.Operations.FirstOrDefault(o => o.HandleOfFactOperation == fromOpId.Handle.Value);
                    if (dmOp != null)
                    {
                        dmOpConnection.FromOperationId = dmOp.Id;
                    }
                }
            }

            var toOpId = connectionId.Use((ProcessOperationConnection op) => op.ToOperation);
            // The to-operation is resolved the same way as the from-operation, by handle across
            // every station.
            if (toOpId != null && toOpId.IsValid)
            {
                dmOpConnection.HandleValueOfToOperation = toOpId.Handle.Value;
                foreach (DMStation dmStation in dmStationList)
                {
                    DMOperation dmOp = dmStation.Operations.FirstOrDefault(o => o.HandleOfFactOperation == toOpId.Handle.Value);
                    if (dmOp != null)
                    {
                        dmOpConnection.ToOperationId = dmOp.Id;
                    }
                }
            }

            SetDMOperationConnectionPathPoints(dmOpConnection, connectionId);

            return dmOpConnection;
        }

        /// <summary>
        /// Set Basic properties of DMOperationConnection
        /// </summary>
        private static void SetDMOperationConnectionBasicProperties(DMOperationConnection dmOpConnection, ObjectId<ProcessOperationConnection> connectionId)
        {
            // A new GUID is made on every build, so EntityId differs each time a model is rebuilt;
            // it is the value later recorded in operations' input and output lists.
            dmOpConnection.EntityId = Guid.NewGuid().ToString();
            dmOpConnection.Name = connectionId.Use((ProcessOperationConnection op) => op.DisplayName);
            // The CAD handle is kept so the connection can be traced back to its drawing object.
            dmOpConnection.CADEntityHandle = connectionId.Handle.Value;
            dmOpConnection.TransportationTime = connectionId.Use((ProcessOperationConnection op) => op.TransportationTime);

            dmOpConnection.TransportationTimeUnit = ToFactoryCoreTimeUnit(connectionId.Use((ProcessOperationConnection op) => op.TransportationTimeUnit));
            dmOpConnection.TransportationTimeDistributionVariability = connectionId.Use((ProcessOperationConnection op) => op.TransportationTimeDistributionVariability);
            // The distribution enum is stored by its name string.
            dmOpConnection.TransportationTimeDistribution = connectionId.Use((ProcessOperationConnection op) => op.TransportationTimeDistribution).ToString();

            dmOpConnection.LoadTime = connectionId.Use((ProcessOperationConnection op) => op.LoadTime);
            dmOpConnection.LoadTimeUnit = ToFactoryCoreTimeUnit(connectionId.Use((ProcessOperationConnection op) => op.LoadTimeUnit));
            dmOpConnection.LoadTimeDistributionVariability = connectionId.Use((ProcessOperationConnection op) => op.LoadTimeDistributionVariability);
            dmOpConnection.LoadTimeDistribution = connectionId.Use((ProcessOperationConnection op) => op.LoadTimeDistribution).ToString();

            dmOpConnection.UnloadTime = connectionId.Use((ProcessOperationConnection op) => op.UnloadTime);
            dmOpConnection.UnloadTimeUnit = ToFactoryCoreTimeUnit(connectionId.Use((ProcessOperationConnection op) => op.UnloadTimeUnit));
            dmOpConnection.UnloadTimeDistributionVariability = connectionId.Use((ProcessOperationConnection op) => op.UnloadTimeDistributionVariability);
            dmOpConnection.UnloadTimeDistribution = connectionId.Use((ProcessOperationConnection op) => op.UnloadTimeDistribution).ToString();

            dmOpConnection.BatchSize = connectionId.Use((ProcessOperationConnection op) => op.BatchSize);
            dmOpConnection.Capacity = connectionId.Use((ProcessOperationConnection op) => op.Capacity);

            // The shape enum is stored as its integer value.
            dmOpConnection.FlowItemShape = (int)connectionId.Use((ProcessOperationConnection oc) => oc.FlowItemShape);
            // The flow item colour is read once per channel and rebuilt as a media colour in ARGB
            // order.
            dmOpConnection.FlowItemColor = System.Windows.Media.Color.FromArgb(connectionId.Use((ProcessOperationConnection oc) => oc.FlowItemColor).Alpha,
                                                                                connectionId.Use((ProcessOperationConnection oc) => oc.FlowItemColor).Red,
                                                                                connectionId.Use((ProcessOperationConnection oc) => oc.FlowItemColor).Green,
                                                                                connectionId.Use((ProcessOperationConnection oc) => oc.FlowItemColor).Blue);

            dmOpConnection.VerticesOfPolyline = new List<Media.Point3D>();

            // Variability is clamped to the range 0 to 100; for example 150 becomes 100 and -5
            // becomes 0. Load and unload variability below are clamped the same way.
            if (dmOpConnection.TransportationTimeDistributionVariability < 0)
            {
                dmOpConnection.TransportationTimeDistributionVariability = 0;
            }
            else if (dmOpConnection.TransportationTimeDistributionVariability > 100)
            {
                dmOpConnection.TransportationTimeDistributionVariability = 100;
            }

            if (dmOpConnection.LoadTimeDistributionVariability < 0)
            {
                dmOpConnection.LoadTimeDistributionVariability = 0;
            }
            else if (dmOpConnection.LoadTimeDistributionVariability > 100)
            {
                dmOpConnection.LoadTimeDistributionVariability = 100;
            }

            if (dmOpConnection.UnloadTimeDistributionVariability < 0)
            {
                dmOpConnection.UnloadTimeDistributionVariability = 0;
            }
            else if (dmOpConnection.UnloadTimeDistributionVariability > 100)
            {
                dmOpConnection.UnloadTimeDistributionVariability = 100;
            }
        }

        /// <summary>
        /// Set the PathPoints of DMOperationConnection
        /// PolylinePoint is stored in ProcessOperationConnection as 3 arrays: PathPointXs, PathPointYs, PathPointZs
        /// </summary>
        private static void SetDMOperationConnectionPathPoints(DMOperationConnection dmOpConnection, ObjectId<ProcessOperationConnection> connectionId)
        {
            if (dmOpConnection == null)
            {
                throw new ArgumentNullException(nameof(dmOpConnection));
            }

            // Guards the case where this method runs without the basic-property step having
            // created the list.
            if (dmOpConnection.VerticesOfPolyline == null)
            {
                dmOpConnection.VerticesOfPolyline = new List<Media.Point3D>();
            }

            float[] listX = connectionId.Use((ProcessOperationConnection op) => op.PathPointXs);
            float[] listY = connectionId.Use((ProcessOperationConnection op) => op.PathPointYs);
            float[] listZ = connectionId.Use((ProcessOperationConnection op) => op.PathPointZs);
            // The X array sets the point count, so the Y and Z arrays must have at least as many
            // items or indexing throws; for example Xs {0,10}, Ys {0,0}, Zs {0,0} give the points
            // (0,0,0) and (10,0,0).
            for (int i = 0; i < listX.Length; i++)
            {
                dmOpConnection.VerticesOfPolyline.Add(new Media.Point3D(listX[i], listY[i], listZ[i]));
            }
        }

        /// <summary>
        /// Ref Operations with Connections
        /// </summary>
        private static void SetInputOutputConnectionsForDMOperation(List<DMStation> dmStations, List<DMOperationConnection> dmOpConnections)
        {
            if (dmStations == null)
            {
                throw new ArgumentNullException(nameof(dmStations));
            }

            if (dmOpConnections == null)
            {
                throw new ArgumentNullException(nameof(dmOpConnections));
            }

            // Every operation is checked against the whole connection list, so the cost grows with
            // operations times connections.
            foreach (DMStation dmStation in dmStations)
            {
                foreach (DMOperation dmOp in dmStation.Operations)
                {
                    // A connection is an input when its ToOperationId equals this operation's Id
                    // and an output when its FromOperationId does. Entries are appended, so
                    // running this twice on the same operations adds duplicates.
                    dmOp.InputConnections.AddRange(dmOpConnections.FindAll(op => op.ToOperationId == dmOp.Id).Select(op => op.EntityId));
                    dmOp.OutputConnections.AddRange(dmOpConnections.FindAll(op => op.FromOperationId == dmOp.Id).Select(op => op.EntityId));
                }
            }
        }

        /// <summary>
        /// Set SourceScheduleTimes & SourceScheduleQuantities of DMStation, in which the 2 arrays have same number of items
        /// </summary>
        private static void SetDMStationSourceReleaseSchedule(DMStation dmStation, ObjectId<ProcessStation> paStationId)
        {
            // Missing or erased stations are skipped silently, leaving the station's schedule as
            // it was.
            if (dmStation == null || paStationId == null || paStationId.IsNull || paStationId.IsErased)
            {
                return;
            }

            float[] listTimes = paStationId.Use((ProcessStation p) => p.SourceScheduleTimes);
            float[] listQty = paStationId.Use((ProcessStation p) => p.SourceScheduleQuantities);
            // The schedule is built only when both arrays exist and have equal length; otherwise
            // neither the unit nor the items are changed.
            if (listTimes != null && listQty != null && listTimes.Count() == listQty.Count())
            {
                dmStation.SchedulingItemsUnit = ToFactoryCoreTimeUnit(paStationId.Use((ProcessStation p) => p.SourceScheduleTimeUnit));
                for (int i = 0; i < listTimes.Count(); i++)
                {
                    float aTime = listTimes[i];
                    float aQty = listQty[i];
                    // Items are appended to any already in the list, and the float quantity is
                    // truncated toward zero, so 2.9 becomes 2.
                    dmStation.ReleaseSchedulingItems.Add(new SchedulingItem() { Time = aTime, Quantity = (long)aQty });
                }
            }
        }
    }
}
