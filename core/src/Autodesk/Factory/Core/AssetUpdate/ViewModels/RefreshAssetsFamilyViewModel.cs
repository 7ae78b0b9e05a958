// The product's own refresh-assets view model (missing from the sources), written from its callers:
// the instances of one asset family and whether the user wants them refreshed.
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Factory.Utils.Wpf.MvvmFoundation;

namespace Autodesk.Factory.Core.AssetUpdate.ViewModels
{
    public class RefreshAssetsFamilyViewModel : ObservableObject
    {
        private bool m_toUpdate;

        public RefreshAssetsFamilyViewModel(string familyName, string latestVersion)
        {
            FamilyName = familyName;
            LatestVersion = latestVersion;
            Instances = new ObservableCollection<RefreshAssetsInstanceViewModel>();
        }

        public string FamilyName { get; }

        public string LatestVersion { get; }

        public ObservableCollection<RefreshAssetsInstanceViewModel> Instances { get; }

        public int OutOfDateCount => Instances.Count(i => i.IsOutOfDate);

        /// <summary>Whether the family's out-of-date instances are refreshed (set for each family that has some).</summary>
        public bool ToUpdate
        {
            get { return m_toUpdate; }
            set { m_toUpdate = value; RaisePropertyChanged(nameof(ToUpdate)); }
        }
    }
}
