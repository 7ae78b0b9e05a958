// The product's own asset property tab view model base (missing from the sources), in its plainest
// form: the properties of one instance property group, loaded for editing and saved back, with the
// document's parameters offered as values.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Utils.Wpf.MvvmFoundation;

namespace Autodesk.Factory.Core.AssetPublish.ViewModels
{
    public abstract class PropertyGroupViewModel : ObservableObject
    {
        protected PropertyGroupViewModel(string groupName) { GroupName = groupName; }

        public string GroupName { get; }
        public ObservableCollection<Property> Properties { get; } = new ObservableCollection<Property>();
        public Dictionary<string, FactoryParameter> Parameters { get; private set; } = new Dictionary<string, FactoryParameter>();

        public void AddParameters(Dictionary<string, FactoryParameter> parameters) => Parameters = parameters;

        public void Load(FactoryAssetInstancePropertyModel model)
        {
            Properties.Clear();
            PropertyGroup group = model?.GetGroup(GroupName);
            if (group == null)
                return;
            foreach (Property p in group.Properties)
            {
                var copy = new Property();
                copy.CopyFrom(p, true);
                Properties.Add(copy);
            }
        }

        public void Save(FactoryAssetInstancePropertyModel model) => model.CopyEditablePropertiesFrom(Properties, GroupName);
    }
}
