using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Autodesk.Factory.AssetLibrary;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.AssetService.Utility;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.FactoryApiCurrency;
using Xunit;

namespace Factory.Tests.Part002
{
    public class AssetLibraryTests
    {
        static AssetInstanceServiceOptions Ask(string instanceId, Guid familyId) =>
            new AssetInstanceServiceOptions(instanceId, familyId, new ReadOnlyDictionary<string, string>(new Dictionary<string, string>()), null, FactoryApiWellKnownFormats.DWGFormat, null, null);

        [Fact]
        public void TheLibraryFolderGivesEachFamilysDrawingAndLeavesOutUnknownFamilies()
        {
            string library = Dwg.TempFolder();
            string robotFolder = Directory.CreateDirectory(Path.Combine(library, "Robot")).FullName;
            var robot = new Family { Id = Guid.NewGuid(), Name = "Robot", Component = "Robot.iam" };
            FamilySerializer.SaveFamilyToXml(robot, Path.Combine(robotFolder, "Family.xml"));
            File.WriteAllText(Path.Combine(robotFolder, "Other.dwg"), "");
            File.WriteAllText(Path.Combine(robotFolder, "Robot.dwg"), "");

            FactoryCore.AssetDataService = new AssetDataService();
            FactoryCore.AssetDataService.AssetDataSources.AddLibraryFolder(library);

            Assert.Equal("Robot", FactoryCore.AssetDataService.SearchResult(robot.Id).Name);
            var instances = Library.GetAssetInstances(new List<AssetInstanceServiceOptions> { Ask("i1", robot.Id), Ask("i2", Guid.NewGuid()) });
            Assert.Equal(new[] { "i1" }, instances.Keys);
            Assert.Equal(Path.Combine(robotFolder, "Robot.dwg"), instances["i1"].RootContentPiece.AbsolutePath);
        }
    }
}
