/*
 * Exercises the asset update agent's family-parameter step on a temporary folder holding a
 * Family.xml and part models with a key Length parameter. The models sit either in the folder
 * itself or in Metric and Imperial subfolders. Family writes the family file, and Part builds a
 * part through ProgramRunner.Model. Update loads the agent executable from the test output folder
 * and calls PopulateParametersInFamily by reflection with a new server and the folder. Each test
 * then reloads the family files to see which unit files were written and what the main family
 * holds.
 */
using System;
using System.IO;
using System.Reflection;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.AssetService.Utility;
using Inventor;
using Xunit;

namespace Factory.Tests.Programs
{
    public class AssetUpdateAgentTests : IDisposable
    {
        private readonly string m_dir = ProgramRunner.TempDir();
        public void Dispose() => Directory.Delete(m_dir, true);

        private string Family(string component)
        {
            // The family starts as Metric with both version fields set, so any change to Unit or
            // FamilyParameters after Update comes from the agent.
            var family = new Family { Id = new Guid("8f2a3c1e-0000-4000-8000-000000000002"), Component = component, SavedByVersion = "24", ConsumableByVersion = "23", Unit = UnitType.Metric };
            FamilySerializer.SaveFamilyToXml(family, Path.Combine(m_dir, "Family.xml"));
            return Path.Combine(m_dir, "Family.xml");
        }

        private string Part(string relativePath, string length) => ProgramRunner.Model(Path.Combine(m_dir, relativePath), fill: doc =>
        {
            // The subfolder is created before the model is saved into it; Length is marked as a
            // key parameter, which the single-model case expects to see carried over with IsKey
            // set.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(m_dir, relativePath)));
            ((PartDocument)doc).ComponentDefinition.Parameters.UserParameters.AddByExpression("Length", length, "mm").IsKey = true;
        });

        /// <summary>The agent's job on one folder, behind the licence handshake (Main's next step).</summary>
        private void Update() =>
            Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Autodesk.Factory.AssetUpdateAgent.exe"))
                .GetType("Autodesk.Factory.AssetUpdateAgent.FamilyUpdate.AssetFamilyUpdateUtil", true).GetMethod("PopulateParametersInFamily").Invoke(null, new object[] { new InventorServerClass(), m_dir });

        [Fact]
        public void MetricAndImperialModels_GiveOneFamilyFilePerUnitAndABothFamily()
        {
            string familyXml = Family("Pump.ipt");
            Part(Path.Combine("Metric", "Pump.ipt"), "100 mm");
            Part(Path.Combine("Imperial", "Pump.ipt"), "4 in");

            Update();

            Family metric = FamilySerializer.LoadFromFamilyXml(Path.Combine(m_dir, "Metric", "family.unit.metric.xml"));
            Family imperial = FamilySerializer.LoadFromFamilyXml(Path.Combine(m_dir, "Imperial", "family.unit.imperial.xml"));
            Family both = FamilySerializer.LoadFromFamilyXml(familyXml);
            // With both unit models present, each subfolder gets its own unit file with its
            // model's expression, both files share the family Id, and the main family becomes Both
            // with no parameters.
            Assert.Equal((UnitType.Metric, "100 mm", false), (metric.Unit, metric.FamilyParameters[0].ParameterExpression, metric.LoadUnitSpecificParameters));
            Assert.Equal((UnitType.Imperial, "4 in"), (imperial.Unit, imperial.FamilyParameters[0].ParameterExpression));
            Assert.Equal(metric.Id, imperial.Id);
            Assert.Equal(UnitType.Both, both.Unit);
            Assert.Empty(both.FamilyParameters);
        }

        [Fact]
        public void AModelInTheFolderItself_WinsOverUnitModels()
        {
            string familyXml = Family("Pump.ipt");
            Part("Pump.ipt", "250 mm");
            Part(Path.Combine("Metric", "Pump.ipt"), "100 mm");
            Part(Path.Combine("Imperial", "Pump.ipt"), "4 in");

            Update();

            Family family = FamilySerializer.LoadFromFamilyXml(familyXml);
            // A model beside Family.xml takes precedence: its 250 mm value lands in the main
            // family as expression and value, the family stays Metric, and no Metric unit file is
            // written.
            Assert.Equal((UnitType.Metric, "250 mm", true, "250 mm"), (family.Unit, family.FamilyParameters[0].ParameterExpression, family.FamilyParameters[0].IsKey, family.FamilyParameters[0].ParameterValue));
            Assert.False(File.Exists(Path.Combine(m_dir, "Metric", "family.unit.metric.xml")));
        }

        [Theory]
        [InlineData("Pump.dwg", true)]   // not a part or assembly: skipped
        [InlineData("Pump.ipt", false)]  // only a metric model: neither branch, logged
        public void FoldersWithoutAUsableModelPair_AreLeftAsTheyAre(string component, bool folderModel)
        {
            string familyXml = Family(component);
            // True writes an empty .dwg beside the family, which is neither part nor assembly;
            // false gives only a Metric model with no Imperial one. In both cases Family.xml must
            // stay identical, text for text.
            if (folderModel)
                File.WriteAllText(Path.Combine(m_dir, component), "");
            else
                Part(Path.Combine("Metric", component), "100 mm");
            string before = File.ReadAllText(familyXml);

            Update();

            Assert.Equal(before, File.ReadAllText(familyXml));
            Assert.False(File.Exists(Path.Combine(m_dir, "Metric", "family.unit.metric.xml")));
        }
    }
}
