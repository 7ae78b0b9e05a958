// The product's own refresh-assets view model (missing from the sources), written from its callers:
// the layout's asset instances by family, those whose version is older than the family's latest
// one (as the asset data service knows it) marked out of date, and the refresh of the chosen ones.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.FactoryHost;
using Autodesk.Factory.Utils.Wpf.MvvmFoundation;

namespace Autodesk.Factory.Core.AssetUpdate.ViewModels
{
    public class RefreshAssetsViewModel : ObservableObject
    {
        public RefreshAssetsViewModel(object document)
        {
            AssetFamilies = new ObservableCollection<RefreshAssetsFamilyViewModel>();
            FactoryModel model = Host.FactoryDataModelHandler.GetFactoryModelFromCADLayout(document, DomainType.Layout);
            FactoryLayoutModel layout = model == null ? null : model.GetLayoutModel();
            if (layout == null)
                return;
            foreach (var group in layout.AssetInstanceList.GroupBy(i => i.Recipe.AssetID))
            {
                Guid id;
                Family latest = Guid.TryParse(group.Key, out id) ? FactoryCore.AssetDataService.SearchResult(id) : null;
                var family = new RefreshAssetsFamilyViewModel(latest != null ? latest.Name : group.First().Recipe.FamilyName,
                    latest == null ? null : latest.Version);
                foreach (FactoryAssetInstanceModel instance in group)
                    family.Instances.Add(new RefreshAssetsInstanceViewModel(instance, true,
                        latest != null && !string.Equals(instance.Recipe.Version, latest.Version, StringComparison.Ordinal)));
                family.ToUpdate = family.OutOfDateCount > 0;
                AssetFamilies.Add(family);
            }
        }

        /// <summary>True when the layout is an AutoCAD drawing, false for an Inventor layout.</summary>
        public bool IsAutoCAD { get; set; }

        /// <summary>Whether instances inside sublayouts are refreshed too.</summary>
        public bool IncludeSublayouts { get; set; }

        /// <summary>Highlights (true) or clears (false) the instances given by their occurrence paths.</summary>
        public Action<bool, IEnumerable<List<object>>> DoHighlight { get; set; }

        public ObservableCollection<RefreshAssetsFamilyViewModel> AssetFamilies { get; }

        public bool IsUpToDate()
        {
            return !AssetFamilies.Any(f => f.Instances.Any(i => i.IsOutOfDate));
        }

        /// <summary>Shows the family's instances highlighted in the layout, or clears the highlight.</summary>
        public void HighlightFamily(RefreshAssetsFamilyViewModel family, bool highlight)
        {
            if (DoHighlight != null)
                DoHighlight(highlight, family.Instances.Select(i => i.OccurrencePath).ToList());
        }

        /// <summary>Brings each out-of-date instance of the families to update to the latest version.</summary>
        public void OnExecute()
        {
            foreach (RefreshAssetsFamilyViewModel family in AssetFamilies.Where(f => f.ToUpdate))
            {
                foreach (RefreshAssetsInstanceViewModel instance in family.Instances.Where(i => i.IsOutOfDate && (i.IsInTopLayout || IncludeSublayouts)))
                {
                    if (Host.FactoryDataModelHandler.UpdateAssetInstanceToLatestVersion(instance.InstanceModel))
                        instance.IsOutOfDate = false;
                }
            }
        }
    }
}
