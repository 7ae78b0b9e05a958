using System;
using System.IO;
using Autodesk.Factory.Core.AssetService.Adapters;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.AssetService.Utility;
using Autodesk.Factory.Core.Main;
using Xunit;

namespace Factory.Tests.Part005
{
    /// <summary>The rules the publish command rests on. The command itself holds a publish context whose
    /// thumbnail is a WPF image, and its dialogs host WPF, so under Mono it is followed through the code
    /// (README, part 005).</summary>
    public class PublishCommandTests : IDisposable
    {
        private readonly string m_dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Part005_" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose() => Directory.Delete(m_dir, true);

        private string Asset(string category, string name, Guid id)
        {
            string folder = Directory.CreateDirectory(Path.Combine(m_dir, "Library", category, name)).FullName;
            FamilySerializer.SaveFamilyToXml(new Family { Id = id, Name = name, Component = name + ".ipt" }, Path.Combine(folder, "Family.xml"));
            return folder;
        }

        /// <summary>Edit mode: the document's folder gives its family; the family found in a library by
        /// its id gives the category, the parent of its component folder; an unknown id finds none.</summary>
        [Fact]
        public void EditMode_FamilyOfTheDocumentFolderIsFoundInItsLibraryCategory()
        {
            Guid id = Guid.NewGuid();
            string folder = Asset("Conveyors", "BeltPump", id);
            AssetDataService.AddAssetLibrary(new LibraryInfo("Test", Path.Combine(m_dir, "Library")));

            FamilySerializer local = FamilySerializer.CreateFromDirectory(folder);
            Family found = FactoryCore.AssetDataService.SearchResult(local.Id);

            Assert.Equal(id, found.Id);
            Assert.Equal(Path.Combine(m_dir, "Library", "Conveyors"), Path.GetDirectoryName(found.ComponentDirectoryPath));
            Assert.Null(FactoryCore.AssetDataService.SearchResult(Guid.NewGuid()));
            Assert.Throws<FileNotFoundException>(() => FamilySerializer.CreateFromDirectory(Path.Combine(m_dir, "Library")));
        }

        /// <summary>ExecuteRequest's pre-check: the category must lie in the target library and the name
        /// must make a file name; only then does the publish start.</summary>
        [Fact]
        public void PreCheck_CategoryOutsideTheLibraryOrBadNameStopsThePublish()
        {
            var adapter = new LocalAssetDataAdapter(Path.Combine(m_dir, "Library"));
            string category = Path.Combine(m_dir, "Library", "Conveyors");

            Assert.Equal(PublishAssetCheckResult.IsGood, adapter.PreCheckPublishAsset(category, "BeltPump", null));
            Assert.Equal(PublishAssetCheckResult.InvalidCategory, adapter.PreCheckPublishAsset(Path.Combine(m_dir, "Elsewhere"), "BeltPump", null));
            Assert.Equal(PublishAssetCheckResult.InvalidCategory, adapter.PreCheckPublishAsset(Path.Combine(m_dir, "Library2"), "BeltPump", null));
            Assert.Equal(PublishAssetCheckResult.InvalidAssetName, adapter.PreCheckPublishAsset(category, "Belt/Pump", null));
            Assert.Equal(PublishAssetCheckResult.InvalidAssetName, adapter.PreCheckPublishAsset(category, " ", null));
        }
    }
}
