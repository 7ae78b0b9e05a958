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
        /// <summary>
        /// Every request has empty parameters and the DWG format; only the instance id and family
        /// id differ between requests.
        /// </summary>
        static AssetInstanceServiceOptions Ask(string instanceId, Guid familyId) =>
            new AssetInstanceServiceOptions(instanceId, familyId, new ReadOnlyDictionary<string, string>(new Dictionary<string, string>()), null, FactoryApiWellKnownFormats.DWGFormat, null, null);

        [Fact]
        public void TheLibraryGivesOneResultPerRequestInOrder()
        {
            string library = Dwg.TempFolder();
            string robotFolder = Directory.CreateDirectory(Path.Combine(library, "Robot")).FullName;
            var robot = new Family { Id = Guid.NewGuid(), Name = "Robot", Component = "Robot.iam" };
            FamilySerializer.SaveFamilyToXml(robot, Path.Combine(robotFolder, "Family.xml"));
            // Other.dwg sits beside Robot.dwg, so the robot-2 check shows that Robot.dwg is picked
            // rather than any drawing in the folder.
            File.WriteAllText(Path.Combine(robotFolder, "Other.dwg"), "");
            File.WriteAllText(Path.Combine(robotFolder, "Robot.dwg"), "");
            // A family whose folder holds no drawing.
            string pumpFolder = Directory.CreateDirectory(Path.Combine(library, "Pump")).FullName;
            var pump = new Family { Id = Guid.NewGuid(), Name = "Pump", Component = "Pump.iam" };
            FamilySerializer.SaveFamilyToXml(pump, Path.Combine(pumpFolder, "Family.xml"));

            // A new service is set, so only the library folder added here is searched.
            FactoryCore.AssetDataService = new AssetDataService();
            FactoryCore.AssetDataService.AssetDataSources.AddLibraryFolder(library);

            Assert.Equal("Robot", FactoryCore.AssetDataService.SearchResult(robot.Id).Name);
            // The requests cover a family without a drawing, two instances of the same family and
            // an unknown family id.
            var instances = Library.GetAssetInstances(new List<AssetInstanceServiceOptions> { Ask("pump-1", pump.Id), Ask("robot-1", robot.Id), Ask("robot-2", robot.Id), Ask("x", Guid.NewGuid()) });
            // Each request gets one result, keyed by its instance id and in request order, even
            // when nothing is found for it.
            Assert.Equal(new[] { "pump-1", "robot-1", "robot-2", "x" }, instances.Keys);
            // A family whose folder has no drawing gives a result with no root content piece, the
            // same as an unknown id.
            Assert.Null(instances["pump-1"].RootContentPiece);
            Assert.Null(instances["x"].RootContentPiece);
            Assert.Equal(Path.Combine(robotFolder, "Robot.dwg"), instances["robot-2"].RootContentPiece.AbsolutePath);
        }
    }
}
