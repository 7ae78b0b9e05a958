using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Factory.AutoCAD.Core.DwgResources;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Models;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.DwgUtils;
using Autodesk.Factory.Models;
using Xunit;
using Drawing = Factory.Tests.Part011.Drawing;

namespace Factory.Tests.Part002
{
    /// <summary>The drawing objects as the material-flow read and the translation back to the drawing take them.</summary>
    public class MfaModelTests
    {
        [Fact]
        public void AStationMadeFromTheModelKeepsItsPositionAsItsFirstEntity()
        {
            var container = Drawing.NewModel(out var db).ModelsContainer;
            var outline = Drawing.AddToModelSpace(db, Drawing.Rectangle(3, 1, 5, 3));
            var resources = new FactoryDatabase(db).ResourceService;

            var saw = resources.CreateResourceInstance(new DwgResourceEntityArgs(db, outline, new Point3d(4, 2, 0)), "Saw");

            Assert.Equal(new Point3d(4, 2, 0), saw.BasePoint);
            // The read takes the first entity as the station's position and the rest as its drawing.
            var entities = saw.ObjectId.Use(r => r.Entities);
            Assert.Equal(new Point3d(4, 2, 0), new ObjectId<BasePoint>(entities[0]).Use(p => p.Position));
            Assert.Equal(outline, entities.Skip(1));
            // Handing the entities back (as a block swap does) keeps one base point, moved.
            resources.UpdateResourceInstance(new DwgResourceEntityArgs(db, entities, new Point3d(6, 2, 0)), saw, "Saw");
            Assert.Equal(new[] { entities[0] }.Concat(outline), saw.ObjectId.Use(r => r.Entities));
            Assert.Equal(new Point3d(6, 2, 0), saw.BasePoint);
        }

        [Fact]
        public void OnlyAnOperationWithAnInputPartHasAnOperationProduct()
        {
            var container = Drawing.NewModel(out _).ModelsContainer;
            Drawing.Routing(container, out var cut, out var link);
            cut.AddInputPart(new ProductInstance(container, "Bracket"), 2);
            var products = new List<MFAProduct>();
            var operationProducts = new List<MFAOperationProduct>();

            var input = FDSModelExtensions.CreateOrFindOperationProduct(new ObjectId<Operation>(cut.ObjectId), operationProducts, products);
            var none = FDSModelExtensions.CreateOrFindOperationProduct(new ObjectId<Operation>(link.EndOperationInstance.ObjectId), operationProducts, products);

            Assert.Equal(("Bracket", 2.0), (products.Single(p => p.Id == input.ProductId).Name, input.Quantity));
            Assert.Null(none);
        }

        [Fact]
        public void AModelWithNoOperationsClearsTheDrawingsRoutings()
        {
            var container = Drawing.NewModel(out var db).ModelsContainer;
            Drawing.Routing(container, out _, out _);

            db.UpdateMFAOperations(new FactoryMFAModel(), new FactoryMFAModel());

            Assert.Empty(new FactoryDatabase(db).ResourceService.FactoryModel.ModelsContainer.RootOperationInstances);
        }

        [Fact]
        public void AnOperationAssignedToAStationIsListedByIt()
        {
            var container = Drawing.NewModel(out _).ModelsContainer;
            var press = ResourceInstance.CreateProcessStation(container.ObjectId, "Press");
            var pressing = OperationInstance.CreateProcessOperation(container.ObjectId, "Pressing");

            pressing.UseForWrite(o => o.AssignStation(press.Id));

            Assert.Equal(new[] { pressing }, press.Use(s => s.Operation.Operations.Select(o => o.Use(so => so.Op)).ToList()));
        }
    }
}
