/*
 * Checks connector classes read from XML and the code built on them: condition matching,
 * validating a part's connector properties, saving those properties into a document, and finding a
 * class through a registered asset library. Each test instance makes its own temporary folder in
 * the constructor and deletes it, with its contents, in Dispose. Load writes the given XML to one
 * fixed file name in that folder and has a fresh ConnectorClass read it, so a later write to the
 * same path replaces the earlier text. The Inventor tests create their own server and documents
 * inside the test.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Factory.Common.Asset;
using Autodesk.Factory.Common.MachineKit;
using Autodesk.Factory.Common.Utility.Inv;
using Autodesk.Factory.Core.AssetService.Objects;
using Inventor;
using Xunit;

namespace Factory.Tests.Part008
{
    public class ConnectorClassTests : IDisposable
    {
        /// <summary>
        /// Four mappings. Both Inlet ones need only connector_name, and both Outlet ones also need
        /// belt_side. The first test expects belt_side as the only condition name, so
        /// connector_name, value_source and value are not reported as conditions.
        /// </summary>
        const string Xml =
@"<connector_class>
  <length connector_name=""Inlet"" value_source=""Parameter"">Length</length>
  <width connector_name=""Inlet"">Width</width>
  <width connector_name=""Outlet"" belt_side=""Left"">Width</width>
  <speed connector_name=""Outlet"" belt_side=""Right"" value_source=""Constant"" value=""2.5"">Speed</speed>
</connector_class>";

        /// <summary>
        /// A GUID without dashes gives each test instance a folder of its own, so runs do not share
        /// files.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "p008cc" + Guid.NewGuid().ToString("N"));

        public ConnectorClassTests() { Directory.CreateDirectory(m_dir); }
        public void Dispose() { Directory.Delete(m_dir, true); }

        private ConnectorClass Load(string xml)
        {
            string path = Path.Combine(m_dir, "c.xml");
            System.IO.File.WriteAllText(path, xml);
            var cc = new ConnectorClass();
            cc.Load(path);
            return cc;
        }

        [Fact]
        public void Parsing_gives_condition_names_and_candidate_values()
        {
            var cc = Load(Xml);
            // Only belt_side is listed as a condition property.
            Assert.Equal(new[] { "belt_side" }, cc.GetAllConditionPropertyNames());
            // Inlet and Outlet each appear in two elements but are listed once each.
            Assert.Equal(new[] { "Inlet", "Outlet" }, cc.GetAllCandidatePropertyValues("connector_name"));
            // An attribute that no mapping uses gives an empty sequence, not an exception.
            Assert.Empty(cc.GetAllCandidatePropertyValues("nothing"));
        }

        [Fact]
        public void Bad_xml_leaves_no_mappings()
        {
            var cc = Load(Xml);
            // Overwrites the loaded file with unclosed XML, so the reload fails part way.
            System.IO.File.WriteAllText(Path.Combine(m_dir, "c.xml"), "<connector_class><a>");
            Assert.ThrowsAny<System.Xml.XmlException>(() => cc.Load(Path.Combine(m_dir, "c.xml")));
            // The failed load must not keep the mappings from the earlier successful load.
            Assert.False(cc.HasParameterMappings);
        }

        [Fact]
        public void Conditions_match_the_mappings_whose_conditions_all_hold()
        {
            var context = new ConditionContext(Load(Xml));
            context.SetCondition("connector_name", "Outlet");
            context.SetCondition("belt_side", "Right");
            // Speed matches because both of its conditions hold; the Length mapping needs
            // connector_name Inlet, so it is left out.
            var matching = context.GetMatchingParameterMappings().ToList();
            Assert.Contains(matching, m => m.AssetParameter == "Speed" && m.ValueSource == ValueSource.Constant && m.Value == "2.5");
            Assert.DoesNotContain(matching, m => m.AssetParameter == "Length");
            // With both properties set, nothing is left unspecified.
            Assert.Empty(context.GetUnspecifiedConnectorClassProperties());

            var partial = new ConditionContext(Load(Xml));
            partial.SetCondition("connector_name", "Outlet");
            // With only connector_name set, belt_side, which the Outlet mappings use, is reported
            // as unspecified.
            Assert.Contains("belt_side", partial.GetUnspecifiedConnectorClassProperties());
        }

        [Fact]
        public void The_stronger_mapping_of_the_same_parameters_wins_and_a_condition_set_twice_keeps_one_value()
        {
            // Two Width mappings for Outlet; the second adds a belt_side condition and a constant
            // value.
            var context = new ConditionContext(Load(
@"<connector_class>
  <width connector_name=""Outlet"">Width</width>
  <width connector_name=""Outlet"" belt_side=""Left"" value_source=""Constant"" value=""0.8"">Width</width>
</connector_class>"));
            context.SetCondition("connector_name", "Inlet");
            // Setting the same condition again replaces Inlet, as the ConnectorName check shows.
            context.SetCondition("connector_name", "Outlet");
            context.SetCondition("belt_side", "Left");
            Assert.Equal("Outlet", context.ConnectorName);
            // Both Width mappings hold, yet Single proves only one is returned; its value of 0.8
            // shows that the mapping with more conditions wins over the plain one.
            Assert.Equal("0.8", context.GetMatchingParameterMappings().Single().Value);
        }

        [Fact]
        public void Validator_reports_missing_asset_parameters()
        {
            var server = new InventorServerClass();
            var part = (PartDocument)server.Documents.Add(DocumentTypeEnum.kPartDocumentObject);
            // The part has only Length, so the Inlet mapping for Width finds no parameter.
            part.ComponentDefinition.Parameters.UserParameters.AddByValue("Length", 1.0, "mm");
            var info = new AssetConnectorInformation(part) { ConnectorClassName = "Conveyor" };
            info.SetProperty("connector_name", "Inlet");
            var validator = new AssetConnectorPropertyValidator(info, Load(Xml));
            validator.Validate();
            var issues = validator.Result.AssetConnectorPropertyValidatingIssues.ToList();
            // Two issues: belt_side not set and Width missing; Speed needs Outlet, so it adds
            // none.
            Assert.Equal(2, issues.Count);
            Assert.Contains(issues, i => i.IssueType == IssueType.UnspecifiedConnectorClass && i.IssueMessage.Contains("belt_side"));
            Assert.Contains(issues, i => i.IssueType == IssueType.MissingAssetParameter && i.IssueMessage.Contains("Width"));
        }

        [Fact]
        public void Connector_information_saves_into_one_property_set_and_clears_it()
        {
            var server = new InventorServerClass();
            var part = server.Documents.Add(DocumentTypeEnum.kPartDocumentObject);
            var info = new AssetConnectorInformation(part) { ConnectorClassName = "Conveyor" };
            info.SetProperty("connector_name", "Inlet");
            // Save writes the properties into the document before SaveAs stores it in the file.
            info.Save();
            string file = Path.Combine(m_dir, "a.ipt");
            part.SaveAs(file, false);
            part.Close(true);

            var reopened = server.Documents.Open(file);
            // The class name and each set property go into one property set with this fixed name.
            Assert.True(PropertyUtils.TryGetProperty(reopened, "autodesk.factory.inventor.asset.connector", "ConnectorClass", out var cls));
            Assert.Equal("Conveyor", cls.Value);
            Assert.True(PropertyUtils.TryGetProperty(reopened, "autodesk.factory.inventor.asset.connector", "connector_name", out var name));
            Assert.Equal("Inlet", name.Value);

            // A new object with no class name or properties set saves by removing the whole
            // property set.
            var empty = new AssetConnectorInformation(reopened);
            empty.Save();
            Assert.False(PropertyUtils.TryGetPropertySet(reopened, "autodesk.factory.inventor.asset.connector", out _));
            // The name the class is stored under is refused as a property name.
            Assert.Throws<ArgumentException>(() => empty.SetProperty("ConnectorClass", "x"));
        }

        [Fact]
        public void Library_finds_classes_by_name()
        {
            Directory.CreateDirectory(Path.Combine(m_dir, AssetDataService.ConnectorClassFolderName));
            // The class file path is built from the library folder and the class name.
            System.IO.File.WriteAllText(AssetDataService.GetConnectorClassFilePath(m_dir, "Conveyor"), Xml);
            AssetDataService.AddAssetLibrary(new LibraryInfo("T", m_dir));
            Assert.True(ConnectorClassUtil.ValidateConnectorClassExistence("Conveyor", m_dir, false));
            // A name with no file in the folder is reported as missing.
            Assert.False(ConnectorClassUtil.ValidateConnectorClassExistence("Nope", m_dir, true));
            // Once the library is registered, FindConnectorClass finds the class by name alone.
            Assert.True(AssetDataService.FindConnectorClass("Conveyor").IsValid);
        }
    }
}
