// The product's own WPF asset property control (missing from the sources), in its plainest working form:
// its view model is its DataContext. Each asset instance of the view model, by name, with its property
// groups and their properties (name and value); a changed value is written to the property and sent
// back through the view model's UpdateProperty.
using System.Windows;
using System.Windows.Controls;
using Autodesk.Factory.Core.Data.FactoryDataModel;

namespace Autodesk.Factory.Core.Wpf.Controls
{
    public class AssetInstancePropertyControl : UserControl
    {
        public AssetInstancePropertyControl()
        {
            DataContextChanged += (s, e) => Fill();
        }

        public InstancePropertyPaletteViewModel ViewModel
        {
            get => DataContext as InstancePropertyPaletteViewModel;
            set => DataContext = value;
        }

        private void Fill()
        {
            var panel = new StackPanel { Margin = new Thickness(4) };
            InstancePropertyPaletteViewModel viewModel = ViewModel;
            foreach (FactoryAssetInstanceModel instance in viewModel.AssetInstances)
            {
                panel.Children.Add(new TextBlock { Text = instance.InstanceName, FontWeight = FontWeights.Bold, Margin = new Thickness(0, 4, 0, 2) });
                foreach (PropertyGroup group in instance.InstanceProperties.InstancePropertyGroups)
                {
                    panel.Children.Add(new TextBlock { Text = group.InvariantName, FontStyle = FontStyles.Italic, Margin = new Thickness(4, 2, 0, 2) });
                    foreach (Property property in group.Properties)
                        panel.Children.Add(Row(viewModel, instance, group.InvariantName, property));
                }
            }
            Content = new ScrollViewer { Content = panel, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        }

        private static UIElement Row(InstancePropertyPaletteViewModel viewModel, FactoryAssetInstanceModel instance, string groupName, Property property)
        {
            var row = new DockPanel { Margin = new Thickness(8, 1, 0, 1) };
            var name = new TextBlock { Text = property.InvariantName, Width = 140 };
            var value = new TextBox { Text = property.ValueInCurrentCulture };
            value.LostFocus += (s, e) =>
            {
                if (value.Text == property.ValueInCurrentCulture) return;
                property.Value = Property.ConvertToInvariantCultureRepresentation(value.Text, property.DataType);
                viewModel.UpdateProperty(instance, groupName, property);
            };
            row.Children.Add(name);
            row.Children.Add(value);
            return row;
        }
    }
}
