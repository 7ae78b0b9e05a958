using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Factory.Core.AssetService.Browser.ViewModels;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.AssetService.Utility;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Core.Search.ViewModels;
using Autodesk.Factory.Core.Wpf.Controls;
using Xunit;

namespace Factory.Tests.Part008
{
    /// <summary>The rules of the view models behind the palettes and the asset browser (the WPF views do not run under Mono).</summary>
    public class ScreensTests
    {
        /// <summary>
        /// A data-source refresh sends the two messages AssetBrowserForm registers, before-update first
        /// (its handler makes the state that the updated handler disposes); a plain load sends none.
        /// </summary>
        [Fact]
        public void Refresh_SendsBeforeUpdateThenUpdated()
        {
            var sent = new List<string>();
            FactoryCore.Messenger.Register("DataSourceBeforeUpdate", () => sent.Add("before"));
            FactoryCore.Messenger.Register<AssetInfoViewModel>("DataSourceUpdated", asset => sent.Add(asset == null ? "updated" : "selected"));

            FactoryCore.AssetDataService.LoadDataSources(DataSourceType.LocalResource);
            Assert.Empty(sent);
            FactoryCore.AssetDataService.LoadDataSources(DataSourceType.LocalResource, refresh: true);
            Assert.Equal(new[] { "before", "updated" }, sent);
        }

        /// <summary>The search lists the registered libraries' families, in sub-categories too, by name or display name, case ignored.</summary>
        [Fact]
        public void Search_FindsFamiliesByNameOrDisplayName()
        {
            string tag = Guid.NewGuid().ToString("N");
            string library = Path.Combine(Path.GetTempPath(), "i19search" + tag);
            void Save(string folder, string name, string displayName)
            {
                Directory.CreateDirectory(folder);
                FamilySerializer.SaveFamilyToXml(new Family { Id = Guid.NewGuid(), Name = name, DisplayName = displayName }, Path.Combine(folder, "Family.xml"));
            }
            Save(Path.Combine(library, "Conveyors", "Belt"), "Belt " + tag, null);
            Save(Path.Combine(library, "Robot"), "Robot", "Arm " + tag);
            AssetDataService.AddAssetLibrary(new LibraryInfo("Search", library));
            try
            {
                var search = new SearchViewModel { SearchText = "BELT " + tag };
                search.Search();
                Assert.Equal(new[] { "Belt " + tag }, search.Results.Cast<Family>().Select(f => f.Name));
                search.SearchText = "arm " + tag;
                search.Search();
                Assert.Equal(new[] { "Robot" }, search.Results.Cast<Family>().Select(f => f.Name));
            }
            finally { Directory.Delete(library, true); }
        }

        /// <summary>An edited key parameter becomes the active one, is posted, and only then are the rows refreshed.</summary>
        [Fact]
        public void UpdateKeyParameter_PostsTheRowThenRefreshes()
        {
            var palette = new KeyParameterPaletteViewModel(false);
            var row = new KeyParameter { ParameterName = "Length" };
            var calls = new List<string>();
            palette.PostKeyParameterUpdateAction = () => calls.Add("post " + palette.ActiveKeyParameter.ParameterName);
            palette.RefreshPropertiesAction = () => calls.Add("refresh");

            palette.UpdateKeyParameter(row);

            Assert.Equal(new[] { "post Length", "refresh" }, calls);
        }
    }
}
