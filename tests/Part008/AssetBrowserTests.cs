using System.Collections.Generic;
using Autodesk.Factory.Core.AssetService.Browser.ViewModels;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Main;
using Xunit;

namespace Factory.Tests.Part008
{
    public class AssetBrowserTests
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
    }
}
