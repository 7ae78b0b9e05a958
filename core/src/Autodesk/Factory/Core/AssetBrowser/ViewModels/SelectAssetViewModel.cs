// The product's own asset picker view model (missing from the sources), written from its callers: the
// families of the asset libraries to pick one from, and whether the picked family takes over the
// replaced instances' parameter values.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Utils.Wpf.MvvmFoundation;

namespace Autodesk.Factory.Core.AssetBrowser.ViewModels
{
    public class SelectAssetViewModel : ObservableObject
    {
        private Family m_selectedFamily;

        /// <summary>True when the picker serves an AutoCAD drawing, false for an Inventor layout.</summary>
        public bool IsAutoCAD { get; set; }

        /// <summary>Whether the copy option is offered (some replaced object is an asset with values to copy).</summary>
        public bool IsCopyParameterValuesSupported { get; set; }

        public bool CopyParameterValues { get; set; }

        /// <summary>The families of the asset libraries, by display name.</summary>
        public IEnumerable<Family> Families =>
            AssetDataService.GetAllAssetLibraries()
                .SelectMany(l => new Category(l.Path).Families.Concat(AllBelow(new Category(l.Path))))
                .GroupBy(f => f.Id).Select(g => g.First())
                .OrderBy(f => f.DisplayName ?? f.Name, System.StringComparer.CurrentCultureIgnoreCase);

        /// <summary>The picked family; null until the user picks one (or after Cancel).</summary>
        public Family SelectedFamily
        {
            get { return m_selectedFamily; }
            set { m_selectedFamily = value; RaisePropertyChanged(nameof(SelectedFamily)); }
        }

        private static IEnumerable<Family> AllBelow(Category category) =>
            category.SubCategories.SelectMany(c => c.Families.Concat(AllBelow(c)));
    }
}
