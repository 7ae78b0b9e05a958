using System;
using System.IO;
using System.Linq;
using Autodesk.Factory.Core.AssetBrowser.ViewModels;
using Autodesk.Factory.Core.AssetPublish.ViewModels;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.AssetService.Utility;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Core.Settings;
using Autodesk.Factory.Design.AddIn;
using Inventor;
using Xunit;

namespace Factory.Tests.Part010
{
    public class AddInStartTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own folder.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "p010" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // A file still locked must not fail the test, so IOException is ignored.
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        [Fact]
        public void Libraries_of_the_settings_file_reach_the_picker_the_search_and_the_publish_target()
        {
            string library = Path.Combine(m_dir, "Plant library");
            var belt = new Family { Id = Guid.NewGuid(), Name = "Belt", Component = "Belt.ipt" };
            // The family sits two folders down: library/Conveyors/Belt/Family.xml.
            FamilySerializer.SaveFamilyToXml(belt, Path.Combine(Directory.CreateDirectory(Path.Combine(library, "Conveyors", "Belt")).FullName, "Family.xml"));
            // The settings file is shared, so its content is kept here and restored in finally.
            // null means the file did not exist and is deleted afterwards.
            string saved = System.IO.File.Exists(AssetLibrarySettings.SettingsFilePath) ? System.IO.File.ReadAllText(AssetLibrarySettings.SettingsFilePath) : null;
            try
            {
                var settings = new AssetLibrarySettings();
                settings.Libraries.Add(new AssetLibrarySetting { Name = "Plant", Path = library });
                settings.Save();

                // As the add-in's start registers them.
                foreach (AssetLibrarySetting setting in AssetLibrarySettings.Load().Libraries)
                    AssetDataService.AddAssetLibrary(new LibraryInfo(setting.Name, setting.Path));

                Assert.Contains(new SelectAssetViewModel().Families, f => f.Id == belt.Id);
                Assert.Equal("Belt", FactoryCore.AssetDataService.SearchResult(belt.Id).Name);
                // A subfolder of a library resolves to that library as the publish target.
                Assert.NotNull(PublishDestinationViewModel.LocalLibraryOf(Path.Combine(library, "Conveyors")));
            }
            finally
            {
                if (saved == null)
                    System.IO.File.Delete(AssetLibrarySettings.SettingsFilePath);
                else
                    System.IO.File.WriteAllText(AssetLibrarySettings.SettingsFilePath, saved);
            }
        }

        [Fact]
        public void A_new_sublayout_file_is_a_layout_assembly_stamped_with_the_schema()
        {
            var server = new InventorServerClass();
            string file = Path.Combine(Directory.CreateDirectory(m_dir).FullName, "Cell.iam");

            ((Document)new InventorHostApplicationUtility(server).CreateLayoutFile(file, null, false)).Close(true);

            // A new server opens the file from disk, so the check sees the saved state.
            Document layout = new InventorServerClass().Documents.Open(file);
            Assert.Equal(DocumentTypeEnum.kAssemblyDocumentObject, layout.DocumentType);
            // The test expects false for a newly created layout, which already carries the schema.
            Assert.False(FDM_InventorAPI.FactoryData.EnsureDocumentFactoryDataModelSchemaIsUpToDate(layout));
        }
    }
}
