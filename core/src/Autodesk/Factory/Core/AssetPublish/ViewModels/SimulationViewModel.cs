// The product's own simulation tab view model (missing from the sources), in its plainest form.
using Autodesk.Factory.Utils.Wpf.MvvmFoundation;

namespace Autodesk.Factory.Core.AssetPublish.ViewModels
{
    public class SimulationViewModel : ObservableObject
    {
        public SimulationViewModel(bool editable) { Editable = editable; }

        public bool Editable { get; }
        public bool HasSimulationProperties { get; set; }
        public string CategoryType { get; set; }
        public string CategoryDefaultName { get; private set; }
        public SimulationCategoryViewModel CurrentSimulationVieModel { get; set; } = new SimulationCategoryViewModel();

        public void SetCategoryDefaultName(string name) => CategoryDefaultName = name;
    }
}
