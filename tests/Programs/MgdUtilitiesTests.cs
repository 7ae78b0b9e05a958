/*
 * Tests for the managed publish and simplification utilities, run on an Inventor server against
 * the part that Pump saves. The publish test copies the model into a family folder, fills a Family
 * with variant and parameter data, and round-trips it through Family.xml. The property test saves
 * asset properties into the document and reads them back. The simplification test derives a part,
 * copies asset data and a sketch into it, and checks that only the derived file remains.
 * FactoryCore.InventorServerObject is static and is set by the simplification test, so Dispose
 * clears it before later tests run.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using Autodesk.Factory.Core.AssetPublish.Utilities;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.AssetService.Utility;
using Autodesk.Factory.Core.Data.AssetService.Objects;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Enumerations;
using Autodesk.Factory.Core.Main;
using Inventor;
using Xunit;

namespace Factory.Tests.Programs
{
    public class MgdUtilitiesTests : IDisposable
    {
        private readonly string m_dir = ProgramRunner.TempDir();
        public void Dispose() { FactoryCore.InventorServerObject = null; Directory.Delete(m_dir, true); }

        /// <summary>
        /// Each call saves the part again at the same path, overwriting any earlier file.
        /// </summary>
        private string Pump() => ProgramRunner.Model(Path.Combine(m_dir, "Pump.ipt"), fill: doc =>
        {
            var parameters = ((PartDocument)doc).ComponentDefinition.Parameters.UserParameters;
            parameters.AddByExpression("d0", "10 mm", "mm");
            // Only this parameter is marked as key; the Family.xml check later expects (true, "120
            // mm").
            parameters.AddByExpression("Length", "120 mm", "mm").IsKey = true;
            ((PartDocument)doc).ComponentDefinition.Sketches.Add(null).Name = "PlanView";
            // The simplification test expects this property set and its value to reach the derived
            // part.
            doc.PropertySets.Add("autodesk.factory.inventor.asset.connector").Add(@"Conveyors\Belt", "ConnectorClass");
        });

        [Fact]
        public void PublishSteps_CopyTheModelIntoTheFamilyWithItsRenamedParametersVariantsAndInfo()
        {
            var server = new InventorServerClass();
            Document document = server.Documents.Open(Pump());
            // The object is constructed and then discarded; the next line takes the utilities from
            // PublishUtilitiesWrapper.Implementation.
            new MgdPublishUtility();
            IPublishUtilities utilities = PublishUtilitiesWrapper.Implementation;
            utilities.AddInventorServerObject(server);
            // The variant Long overrides Length to 200 mm. Its Id is checked later to be
            // non-empty, so storing the variant gives this very object an id.
            var variants = new Collection<Variant> { new Variant { VariantName = "Long", Parameters = { ["Length"] = "200 mm" } } };
            utilities.SetVariants(document, variants);
            var family = new Family();

            // The copy takes the new name and keeps the extension, giving family\BeltPump.ipt.
            string copy = utilities.CopyAssetFiles(document, "BeltPump", Path.Combine(m_dir, "family"));
            // Variant and parameter data are read from the source document, not from the copy.
            utilities.AddVariantDataToFamily(document, family);
            utilities.AddRenamedParameterDataToFamily(document, family);
            // Opening the copy later should give back component type 3 and report variants.
            utilities.WriteDocumentInfo(document, copy, true, 3);

            Assert.Equal(Path.Combine(m_dir, "family", "BeltPump.ipt"), copy);
            Assert.Equal("Long", Assert.Single(family.Variants).VariantName);
            Assert.Equal("200 mm", family.Variants[0].Parameters["Length"]);
            // d0 is left out, so the family holds only Length.
            Assert.Equal("Length", Assert.Single(family.FamilyParameters).ParameterName);   // d0 is a generated name
            // Family.xml keeps the key mark, the value and the variant's id from the document's variant data.
            FamilySerializer.SaveFamilyToXml(family, Path.Combine(m_dir, "family", "Family.xml"));
            Family read = FamilySerializer.LoadFromFamilyXml(Path.Combine(m_dir, "family", "Family.xml"));
            Assert.Equal((true, "120 mm"), (read.FamilyParameters[0].IsKey, read.FamilyParameters[0].ParameterValue));
            Assert.NotEqual(Guid.Empty, variants[0].Id);
            Assert.Equal(variants[0].Id, read.Variants[0].Id);
            // A fresh server reads the copy from disk, so the checks see what was written to the
            // file.
            Document published = new InventorServerClass().Documents.Open(copy);
            Assert.Equal(3, utilities.GetComponentType(published));
            Assert.True(utilities.HasVariants(published));
        }

        /// <summary>The drawing-side publish stores the layer and simulation values with the instance
        /// properties; the saved document gives all of them back.</summary>
        [Fact]
        public void AssetProperties_KeepTheDefinitionPropertiesBesideTheInstanceProperties()
        {
            Document document = new InventorServerClass().Documents.Open(Pump());
            IPublishUtilities utilities = new MgdPublishUtility();
            var model = new AssetPropertiesDataModel();
            model.InstancePropertiesDataModel.InstancePropertyGroups.Add(new PropertyGroup { InvariantName = "Conveyor" });
            model.DefinitionPropertiesDataModel.LayerProperty = new FactoryLayer { Name = "Belts", ColorIndex = 3 };
            model.DefinitionPropertiesDataModel.HasSimulationProperties = true;
            // SimulationPropeties is spelled as in the data model.
            model.DefinitionPropertiesDataModel.SimulationPropeties.CurrentCategory = new SimulationCategoryData { Category = SimulationCategory.Buffer, Values = { ["Capacity"] = "12" } };

            utilities.SetAssetPropertiesDataModel(document, model);
            // The document is saved before it is reopened, so the read comes from the file.
            document.Save();
            var read = new AssetPropertiesDataModel();
            utilities.GetAssetPropertiesDataModel(new InventorServerClass().Documents.Open(document.FullFileName), read);

            Assert.Equal("Conveyor", Assert.Single(read.InstancePropertiesDataModel.InstancePropertyGroups).InvariantName);
            Assert.Equal("Belts", read.DefinitionPropertiesDataModel.LayerProperty.Name);
            Assert.Equal(3, read.DefinitionPropertiesDataModel.LayerProperty.ColorIndex);
            Assert.True(read.DefinitionPropertiesDataModel.HasSimulationProperties);
            Assert.Equal(SimulationCategory.Buffer, read.DefinitionPropertiesDataModel.SimulationPropeties.CurrentCategory.Category);
            Assert.Equal("12", read.DefinitionPropertiesDataModel.SimulationPropeties.CurrentCategory.Values["Capacity"]);
        }

        [Fact]
        public void SimplificationSteps_DeriveAPartCarryingTheBodiesAssetDataAndSketchLinesAndDropTheOriginals()
        {
            var server = new InventorServerClass();
            // The simplification code reads the server from this static field, which Dispose
            // resets.
            FactoryCore.InventorServerObject = server;
            string temp = Directory.CreateDirectory(Path.Combine(m_dir, "temp")).FullName;
            // The saved part is copied as Pump.iam into the temp folder. The last assertion
            // expects only the derived file to be left there, so this copy must be deleted by the
            // cleanup step.
            File.Copy(Pump(), Path.Combine(temp, "Pump.iam"));
            Document original = server.Documents.Open(Path.Combine(m_dir, "Pump.ipt"));
            PartComponentDefinition model = ((PartDocument)original).ComponentDefinition;   // PlanView: 10 x 4 cm, extruded 2 cm
            // Inventor's API uses centimetres. A 10 x 4 rectangle extruded 2 gives 10 × 4 × 2 = 80
            // cm³, the volume checked below.
            model.Sketches["PlanView"].SketchLines.AddAsTwoPointRectangle(server.TransientGeometry.CreatePoint2d(0, 0), server.TransientGeometry.CreatePoint2d(10, 4));
            ExtrudeDefinition extrusion = model.Features.ExtrudeFeatures.CreateExtrudeDefinition(model.Sketches["PlanView"].Profiles.AddForSolid(), PartFeatureOperationEnum.kJoinOperation);
            extrusion.SetDistanceExtent(2.0, PartFeatureExtentDirectionEnum.kPositiveExtentDirection);
            model.Features.ExtrudeFeatures.Add(extrusion);
            new MgdSimplificationUtility();
            var simplification = Autodesk.Factory.Common.Utility.SimplificationUtilitiesWrapper.Implementation;
            string derivedFile = Path.Combine(temp, "Pump_simplified.ipt");

            Assert.True(simplification.CreateDerivedPartForContentBuilderDocument(original, derivedFile, null));
            Document derived = server.Documents.Open(derivedFile);
            Assert.True(simplification.CopyAssetData(original, derived, true));
            Assert.True(simplification.CopySketch(original, derived, "PlanView"));
            // No sketch named Elevation exists, so copying it reports false.
            Assert.False(simplification.CopySketch(original, derived, "Elevation"));
            simplification.DeleteOriginalFilesInTempPublishDirectory(derivedFile);

            // The derived document is closed before it is reopened, so the checks below read what
            // is on disk.
            derived.Close(true);
            var reread = (PartDocument)new InventorServerClass().Documents.Open(derivedFile);
            Assert.Equal("120 mm", reread.ComponentDefinition.Parameters["Length"].Expression);
            // Inventor collections are 1-based, so index 1 is the first sketch.
            Assert.Equal("PlanView", reread.ComponentDefinition.Sketches[1].Name);
            Assert.NotNull(reread.ComponentDefinition.Sketches[1].Profiles.AddForSolid());   // the copied outline (an empty sketch throws)
            Assert.Equal(80, reread.ComponentDefinition.MassProperties.Volume, 6);
            Assert.Equal(@"Conveyors\Belt", reread.PropertySets["autodesk.factory.inventor.asset.connector"]["ConnectorClass"].Value);
            Assert.Equal(new[] { derivedFile }, Directory.GetFiles(temp));
        }
    }
}
