using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Autodesk.Factory.AssetLibrary;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.AssetService.Utility;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Design.AssetInstance;
using Autodesk.Factory.FactoryApiCurrency;
using Inventor;
using Xunit;

namespace Factory.Tests.Part010
{
    public class InstanceGeneratorTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "p010" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        private static AssetInstanceServiceOptions Ask(string id, Guid asset, string length, FactoryApiFormat format, string folder) =>
            new AssetInstanceServiceOptions(id, asset, new ReadOnlyDictionary<string, string>(new Dictionary<string, string> { { "Length", length } }),
                null, format, folder, null);

        [Fact]
        public void Instances_are_made_from_the_library_model_one_file_per_parameter_values()
        {
            string library = Path.Combine(m_dir, "Library");
            string robotFolder = Directory.CreateDirectory(Path.Combine(library, "Robot")).FullName;
            var robot = new Family { Id = Guid.NewGuid(), Name = "Robot", Component = "Robot.ipt" };
            FamilySerializer.SaveFamilyToXml(robot, Path.Combine(robotFolder, "Family.xml"));
            var server = new InventorServerClass();
            var model = server.Documents.Add(DocumentTypeEnum.kPartDocumentObject);
            model.SaveAs(Path.Combine(robotFolder, "Robot.ipt"), false);
            model.Close(true);
            AssetDataService.AddAssetLibrary(new LibraryInfo("p010", library));
            FactoryCore.InventorApplication = server;

            string instances = Path.Combine(m_dir, "Instances");
            var generator = new InProcessInstanceGenerator();
            IDictionary<string, Autodesk.Factory.FactoryApiCurrency.AssetLibrary.IRepresentationInstance> made = generator.CreateInstances(new[]
            {
                Ask("a", robot.Id, "2 m", FactoryApiWellKnownFormats.InventorFormat, instances),
                Ask("b", robot.Id, "3 m", FactoryApiWellKnownFormats.InventorFormat, instances),
                Ask("c", robot.Id, "2 m", FactoryApiWellKnownFormats.InventorFormat, instances)
            });

            Assert.Equal(new[] { "a", "b", "c" }, made.Keys);
            string a = made["a"].RootContentPiece.AbsolutePath;
            Assert.True(System.IO.File.Exists(a));
            Assert.Equal(instances, Path.GetDirectoryName(a));
            Assert.NotEqual(a, made["b"].RootContentPiece.AbsolutePath);
            Assert.Equal(a, made["c"].RootContentPiece.AbsolutePath);
            var instance = server.Documents.Open(a);
            Assert.Contains(instance.PropertySets.Cast<PropertySet>().SelectMany(s => s.Cast<Property>()), p => p.Name == "Length" && (string)p.Value == "2 m");

            // Core's library asks the host's generator for instances with parameter values (the add-in hands
            // it in at start); without values it gives the family's own model.
            Library.InstanceGenerator = generator;
            try
            {
                Assert.Equal(a, Library.GetAssetInstance(Ask("e", robot.Id, "2 m", FactoryApiWellKnownFormats.InventorFormat, instances)).RootContentPiece.AbsolutePath);
            }
            finally
            {
                Library.InstanceGenerator = null;
            }

            // A request the generator refuses (no asset id) leaves the whole batch without results.
            Assert.Null(generator.CreateInstance(Ask("d", Guid.Empty, "1 m", FactoryApiWellKnownFormats.InventorFormat, instances)));
        }
    }
}
