using System;
using System.IO;
using FDM_InventorAPI;
using Inventor;
using Xunit;

namespace Factory.Tests.Part010
{
    public class AssetChainConnectorTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "p010" + Guid.NewGuid().ToString("N"));

        public AssetChainConnectorTests()
        {
            // Each test gets its own folder, created here and removed in Dispose.
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        [Fact]
        public void A_connector_is_the_assets_coordinate_system_of_its_name_placed_with_the_occurrence()
        {
            var server = new InventorServerClass();
            TransientGeometry geometry = server.TransientGeometry;
            var asset = (PartDocument)server.Documents.Add(DocumentTypeEnum.kPartDocumentObject);
            UserCoordinateSystemDefinition definition = asset.ComponentDefinition.UserCoordinateSystems.CreateDefinition();
            Matrix frame = geometry.CreateMatrix();
            frame.SetTranslation(geometry.CreateVector(10, 0, 2));
            definition.Transformation = frame;
            // The connector name is the coordinate system's name.
            asset.ComponentDefinition.UserCoordinateSystems.Add(definition).Name = "End";
            string file = Path.Combine(m_dir, "conveyor.ipt");
            asset.SaveAs(file, false);
            // The part is closed so the occurrence loads it from the file.
            asset.Close(true);

            var layout = (AssemblyDocument)server.Documents.Add(DocumentTypeEnum.kAssemblyDocumentObject);
            Matrix placement = geometry.CreateMatrix();
            // Origin (100, 0, 0) with the local X along world Y, a quarter turn about Z. Local
            // (10, 0, 2) becomes (100, 10, 2), and local X becomes (0, 1, 0).
            placement.SetCoordinateSystem(geometry.CreatePoint(100, 0, 0), geometry.CreateVector(0, 1, 0),
                geometry.CreateVector(-1, 0, 0), geometry.CreateVector(0, 0, 1));
            ComponentOccurrence occurrence = layout.ComponentDefinition.Occurrences.Add(file, placement);

            Point origin;
            Vector x, y, z;
            FactoryData.GetConnectorTransform(occurrence, "End").GetCoordinateSystem(out origin, out x, out y, out z);
            Assert.Equal(new[] { 100.0, 10.0, 2.0 }, new[] { origin.X, origin.Y, origin.Z });
            Assert.Equal(new[] { 0.0, 1.0, 0.0 }, new[] { x.X, x.Y, x.Z });
            // The part has no coordinate system named "Start", so the result is null.
            Assert.Null(FactoryData.GetConnectorTransform(occurrence, "Start"));
        }
    }
}
