using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Models;
using Autodesk.Factory.Models.API;
using Xunit;

namespace Factory.Tests.Part011
{
    /// <summary>
    /// Each test starts from its own Drawing.NewModel call and shares no model with the others.
    /// </summary>
    public class ModelTests
    {
        [Fact]
        public void SaveModel_WritesStationsProductsAndRoutings()
        {
            var model = Drawing.NewModel(out var db);
            var container = model.ModelsContainer;
            var saw = new ResourceInstance(container.DefaultRootResource, "Saw", container.RootResourceInstance) { Identifier = "ST-1" };
            var outline = Drawing.AddToModelSpace(db, Drawing.Rectangle(10, 5, 12, 6));
            // The station is tied to its geometry only by entity handles. The corners (10,5) and
            // (12,6) give the 2 by 1 size asserted below.
            saw.Representation2DData.EntityHandles = outline.Select(id => id.Handle.Value).ToArray();
            var bracket = new ProductInstance(container, "Bracket");
            Drawing.Routing(container, out var cut, out var link);
            cut.AddInputPart(bracket, 2);
            cut.PrimaryResourceInstance = saw;
            link.TransportationTypeName = "Conveyor";

            // GetTempFileName creates an empty file, which SaveModel overwrites. The finally block
            // deletes it even when an assert fails.
            var file = Path.GetTempFileName();
            try
            {
                model.SaveModel(file);
                // The saved XML is in the DataContract namespace, so every element lookup must be
                // qualified with ns or it finds nothing.
                XNamespace ns = "http://schemas.datacontract.org/2004/07/Autodesk.Factory.Models";
                var root = XDocument.Load(file).Root;
                Assert.Equal("Factory", root.Name.LocalName);
                var station = root.Element(ns + "Stations").Element(ns + "Station");
                Assert.Equal("Saw", station.Element(ns + "Name").Value);
                // The size spans the outline only (the extents fold no longer pulls in the origin).
                Assert.Equal("2.00x1.00x0.00", station.Element(ns + "Size").Value);
                Assert.Equal("Bracket", root.Element(ns + "Products").Element(ns + "Product").Element(ns + "Name").Value);
                var ops = root.Element(ns + "Routings").Elements(ns + "Operation").ToList();
                // Operations are written in chain order: the routing first, then its children.
                Assert.Equal(new[] { "Routing", "Cut", "Weld" }, ops.Select(o => o.Element(ns + "Name").Value));
                // ops[1] is Cut. Its station is written as the resource's Identifier, not its
                // name.
                Assert.Equal("ST-1", ops[1].Element(ns + "Station").Value);
                Assert.Equal("Bracket", ops[1].Descendants(ns + "Part").Single().Value);
                Assert.Equal("Conveyor", ops[1].Descendants(ns + "TransportationType").Single().Value);
            }
            finally { File.Delete(file); }
            // The container created by the first ModelsContainer access is still in the drawing
            // after SaveModel.
            Assert.True(FactoryDWGModel.HasModelsContainer(db));
        }

        [Fact]
        public void SavedDrawing_OpensWithItsModel()
        {
            var model = Drawing.NewModel(out var db);
            Drawing.Routing(model.ModelsContainer, out var cut, out _);
            cut.ProcessingTime = 12;
            var file = Path.GetTempFileName();
            try
            {
                // The model data must survive a real SaveAs and ReadDwgFile round trip, not just
                // live in memory.
                db.SaveAs(file, DwgVersion.Current);
                // This builds an empty database with no default drawing and no document, for
                // ReadDwgFile to fill.
                var opened = new Database(false, true);
                opened.ReadDwgFile(file, FileShare.Read, true, null);
                Assert.True(FactoryDWGModel.HasModelsContainer(opened));
                // A second FactoryDWGModel over the opened database must read the container back
                // from the file.
                var ops = new FactoryDWGModel(opened, null).ModelsContainer.OperationInstanceList.ToList();
                Assert.Equal(new[] { "Routing", "Cut", "Weld" }, ops.Select(o => o.DisplayName));
                Assert.Equal(12, ops[1].ProcessingTime);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void ModelsContainer_IsFoundAgain_AndRecreatedWhenErased()
        {
            var model = Drawing.NewModel(out var db);
            // A new model has no container until something asks for it.
            Assert.False(FactoryDWGModel.HasModelsContainer(db));
            // GetContainerId only looks the container up and gives null here. ContainerId below is
            // what creates it.
            Assert.Null(model.GetContainerId());
            var first = model.ContainerId;
            // A second wrapper over the same database finds the existing container instead of
            // making another.
            Assert.Equal(first, new FactoryDWGModel(db, null).ContainerId);

            // After the container is erased, ModelsContainer must make a new one with a new
            // ObjectId rather than hand back the erased one.
            first.UseForWrite(c => c.Erase());
            Assert.False(FactoryDWGModel.HasModelsContainer(db));
            var again = model.ModelsContainer;
            Assert.NotEqual(first, again.ObjectId);
            Assert.True(FactoryDWGModel.HasModelsContainer(db));
        }

        [Fact]
        public void RemoveRootOperation_ErasesTheChain_AndRaisesDeletingThenDeleted()
        {
            var container = Drawing.NewModel(out _).ModelsContainer;
            var routing = Drawing.Routing(container, out var cut, out var link);
            var weld = link.EndOperationInstance;
            var codes = new List<ModifyCode>();
            // Change codes are recorded in order, so the test can check that Deleting comes before
            // Deleted.
            container.OperationInstanceContainerModified += (s, e) => codes.Add(e.ChangeCode);

            // Removing the root erases the whole chain: the routing and both child operations.
            Assert.True(container.RemoveRootOperation(routing));
            Assert.Equal(new List<ModifyCode> { ModifyCode.Deleting, ModifyCode.Deleted }, codes);
            Assert.True(routing.ObjectId.IsErased && cut.ObjectId.IsErased && weld.ObjectId.IsErased);
            Assert.Empty(container.RootOperationInstances);
            // Removing the same root a second time returns false rather than throwing.
            Assert.False(container.RemoveRootOperation(routing));
        }

        [Fact]
        public void RemoveRootProductInstance_RemovesRootsOnly()
        {
            var container = Drawing.NewModel(out _).ModelsContainer;
            var bracket = new ProductInstance(container, "Bracket");
            // bolt is created under bracket, so its PathName joins both names with a comma.
            var bolt = new ProductInstance(container, "Bolt", true, bracket);
            Assert.Equal("Bracket,Bolt", bolt.PathName);
            Assert.Equal(bracket, container.FindRootProductInstance(bracket.ObjectId.Handle.Value));

            // Only root products can be removed from the container. A child gives false and stays
            // in place.
            Assert.False(container.RemoveRootProductInstance(bolt));
            Assert.True(container.RemoveRootProductInstance(bracket));
            Assert.Empty(container.ProductRoots);
            Assert.Null(container.FindRootProductInstance(bracket.ObjectId.Handle.Value));
        }

        [Fact]
        public void RoutingChart_ConnectAndRemoveChild_RelinksTheChain()
        {
            var container = Drawing.NewModel(out _).ModelsContainer;
            var routing = Drawing.Routing(container, out var cut, out var link);
            var weld = link.EndOperationInstance;
            // The chain under the routing is now Cut -> Weld -> Pack.
            var pack = weld.ConnectTo("Pack").EndOperationInstance;
            Assert.Equal(weld, routing.GetNextOperationInstance(cut));
            Assert.Equal(cut, routing.GetPreviousOperationInstance(weld));
            // The first child has no incoming link.
            Assert.Null(cut.PreviousOperation);

            // The link's values live on the start operation and read back through the drawing.
            link.Speed = 3;
            link.TransportationTypeName = "Fork-Truck";
            Assert.Equal(3, cut.NextOperation.Speed);
            Assert.Equal("Fork-Truck", cut.NextOperation.TransportationTypeName);

            // Removing a middle operation erases it and joins its neighbours, so Cut links
            // straight to Pack.
            routing.RemoveChildOperation(weld);
            Assert.True(weld.ObjectId.IsErased);
            Assert.Equal(pack, routing.GetNextOperationInstance(cut));
            Assert.Equal(cut, pack.PreviousOperation.StartOperationInstance);

            // Removing the first child makes the next one the routing's root operation instance.
            routing.RemoveChildOperation(cut);
            Assert.Equal(pack, routing.RootOperationInstance);
        }

        [Fact]
        public void ResourceTree_TakesPreferenceDefaults_AndRemovesChildren()
        {
            var container = Drawing.NewModel(out _).ModelsContainer;
            var saw = new ResourceInstance(container.DefaultRootResource, "Saw", container.RootResourceInstance);
            // Defaults: 30 per hour -> 0.5 per minute; 5 kW -> 5000 W.
            Assert.Equal(0.5, saw.SetupCostRate, 9);
            Assert.Equal(5000, saw.EnergyConsumptionRate, 9);
            Assert.Equal(16, container.ResourcePreferences.HoursPerDay, 9);
            saw.IdleCostRate = 7;
            // The copy constructor carries over values set after creation, such as IdleCostRate.
            var copy = new ResourceInstance(container, saw, "Saw 2");
            Assert.Equal(7, copy.IdleCostRate);
            // The copy is found by the container lookup, unlike the nested Blade below.
            Assert.Equal(copy, container.FindResourceInstance(copy.Id));

            var blade = new ResourceInstance(container.DefaultRootResource, "Blade", saw);
            Assert.Equal(saw, blade.ParentInstance);
            Assert.Null(container.FindResourceInstance(blade.ObjectId)); // only direct children of the root
            // RemoveChild clears the child's parent link as well as the parent's list.
            Assert.True(saw.RemoveChild(blade));
            Assert.Null(blade.ParentInstance);
            Assert.Empty(saw.ChildInstances);
        }

        [Fact]
        public void ProcessObjects_DuplicateNames_AndConnectionRemovalIsKept()
        {
            var container = Drawing.NewModel(out _).ModelsContainer;
            var press = ResourceInstance.CreateProcessStation(container.ObjectId, "Press");
            var copy = ResourceInstance.DuplicateProcessStation(container.ObjectId, press);
            // A duplicate is named "Duplicate of " plus the source name.
            Assert.Equal("Duplicate of Press", copy.Use(s => s.DisplayName));
            // The duplicate is a second root station, not a child of the first.
            Assert.Equal(2, container.ProcessStationRootIds.Count);

            var op = OperationInstance.CreateProcessOperation(container.ObjectId, "Stamp");
            Assert.Equal("Duplicate of Stamp", OperationInstance.DuplicateProcessOperation(container.ObjectId, op).Use(o => o.DisplayName));

            var conn = ResourceInstance.CreateProcessStationConnection(container.ObjectId, "Belt");
            Assert.Equal("Duplicate of Belt", ResourceInstance.DuplicateProcessStationConnection(container.ObjectId, conn).Use(c => c.DisplayName));
            // Removing a connection returns true only once. Removing the same one again gives
            // false.
            Assert.True(ResourceInstance.RemoveProcessStationConnection(container.ObjectId, conn));
            Assert.False(ResourceInstance.RemoveProcessStationConnection(container.ObjectId, conn));

            var task = ResourceInstance.CreateProcessTask(container.ObjectId, press, "Load");
            Assert.Contains(task, press.Use(s => s.Tasks));
            // Operator.Create sets the Identifier to "Operator" whatever name is passed.
            Assert.Equal("Operator", Operator.Create(container.ObjectId, "Ann").Use(o => o.Identifier));
        }

        [Fact]
        public void SetBasicProperties_CopiesDataModelValues()
        {
            var container = Drawing.NewModel(out _).ModelsContainer;
            var saw = new ResourceInstance(container.DefaultRootResource, "Saw", container.RootResourceInstance);
            var bracket = new ProductInstance(container, "Bracket");
            Drawing.Routing(container, out var cut, out var link);
            // The data model refers to operation and transportation types by ID string, so the IDs
            // are looked up here by name.
            var drill = container.OperationPreferences.Operations.Single(o => o.Name == "Drill").OperationID;
            var forkTruck = container.OperationPreferences.Transportations.Single(t => t.Name == "Fork-Truck").TransportationID;
            var domain = new FactoryMFAModel();
            domain.StationList.Add(new MFAStation { EntityId = "s1", CADEntityHandle = saw.ObjectId.Handle.Value, Identifier = "ST-9", SetupCostRate = 2, PercentageUptime = 80 });
            domain.ProductList.Add(new MFAProduct { Id = "p1", CADEntityHandle = bracket.ObjectId.Handle.Value });
            // OperationType carries the ID as a string. SetBasicProperties must map it back to the
            // name "Drill".
            var dmOp = new MFAOperation { OperationType = drill.ToString(), ProcessingTime = 4, SetupTime = 1, StationId = "s1", DesiredProductionRateUnitPerDay = 50, DesiredProductionRateUnitPerMin = 0.1 };

            saw.SetBasicProperties(domain.StationList[0]);
            cut.SetBasicProperties(dmOp);
            // StationId "s1" resolves through the domain's station list to a CADEntityHandle,
            // which is saw's handle.
            cut.SetPrimaryResource(container, dmOp, domain);
            // In the same way, ProductId "p1" resolves through the domain's product list to
            // bracket.
            cut.SetOperationProduct(container, new MFAOperationProduct { ProductId = "p1", Quantity = 3, BatchSize = 6 }, domain);
            // RoutingType 1 must read back as ConnectionPathMode 1.
            link.SetBasicProperties(new MFAOperationConnection { Speed = 9, TranspotationType = forkTruck.ToString(), IsContinuous = true, RoutingType = 1 });

            Assert.Equal(("ST-9", 2.0, 80.0), (saw.Identifier, saw.SetupCostRate, saw.PercentUptime));
            Assert.Equal(("Drill", 4.0, 50.0), (cut.OperationTypeName, cut.ProcessingTime, cut.DesiredProductionRateUnitPerDay.Value));
            Assert.Equal(saw, cut.PrimaryResourceInstance);
            Assert.Equal(("Bracket", 3.0, 6), (cut.InputPart.Part.DisplayName, cut.InputPart.Quantity, cut.InputPart.BatchSize));
            Assert.Equal(("Fork-Truck", 9.0, true, 1), (link.TransportationTypeName, link.Speed, link.IsContinuous, link.ConnectionPathMode));
        }
    }
}
