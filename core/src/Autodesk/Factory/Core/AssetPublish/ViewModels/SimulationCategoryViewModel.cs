// The product's own simulation category view model (missing from the sources), in its plainest form.
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Utils.Wpf.MvvmFoundation;

namespace Autodesk.Factory.Core.AssetPublish.ViewModels
{
    public class SimulationCategoryViewModel : ObservableObject
    {
        public SimulationCategoryData Data { get; set; } = new SimulationCategoryData();
    }
}
