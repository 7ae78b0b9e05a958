// The product's own WPF key parameter control (missing from the sources), in its plainest working form:
// its view model is its DataContext. A grid of the key parameters (key, name, factory name, tooltip,
// group), editable but the name; a committed row goes back through the view model's UpdateKeyParameter
// (post, then refresh), and "Key parameters only" sets ShowOnlyKeyParameters and refreshes.
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Autodesk.Factory.Core.Wpf.Controls
{
    public class KeyParameterControl : UserControl
    {
        private readonly DataGrid m_grid = new DataGrid { AutoGenerateColumns = false, CanUserAddRows = false, CanUserDeleteRows = false };
        private readonly CheckBox m_keysOnly = new CheckBox { Content = "Key parameters only", Margin = new Thickness(2) };

        public KeyParameterControl()
        {
            m_grid.Columns.Add(new DataGridCheckBoxColumn { Header = "Key", Binding = new Binding(nameof(KeyParameter.IsKey)) });
            m_grid.Columns.Add(new DataGridTextColumn { Header = "Parameter", Binding = new Binding(nameof(KeyParameter.ParameterName)), IsReadOnly = true });
            m_grid.Columns.Add(new DataGridTextColumn { Header = "Name", Binding = new Binding(nameof(KeyParameter.FactoryName)) });
            m_grid.Columns.Add(new DataGridTextColumn { Header = "Tooltip", Binding = new Binding(nameof(KeyParameter.FactoryTooltip)) });
            m_grid.Columns.Add(new DataGridTextColumn { Header = "Group", Binding = new Binding("ParameterGroup.GroupName") });
            // The row's values reach its KeyParameter when the row commits; the update runs after that.
            m_grid.RowEditEnding += (s, e) =>
            {
                if (e.EditAction == DataGridEditAction.Commit && e.Row.Item is KeyParameter row)
                    Dispatcher.BeginInvoke(new System.Action(() => { ViewModel?.UpdateKeyParameter(row); Fill(); }));
            };
            m_keysOnly.Click += (s, e) =>
            {
                if (ViewModel == null) return;
                ViewModel.ShowOnlyKeyParameters = m_keysOnly.IsChecked == true;
                ViewModel.RefreshPropertiesAction?.Invoke();
                Fill();
            };
            var panel = new DockPanel();
            DockPanel.SetDock(m_keysOnly, Dock.Top);
            panel.Children.Add(m_keysOnly);
            panel.Children.Add(m_grid);
            Content = panel;
            // The form fills the rows after setting the view model and ends with PopulateGroups, which tells of Groups.
            PropertyChangedEventHandler groupsChanged = (s, e) => Fill();
            DataContextChanged += (s, e) =>
            {
                if (e.OldValue is INotifyPropertyChanged oldModel) oldModel.PropertyChanged -= groupsChanged;
                if (e.NewValue is INotifyPropertyChanged newModel) newModel.PropertyChanged += groupsChanged;
                Fill();
            };
        }

        public KeyParameterPaletteViewModel ViewModel
        {
            get => DataContext as KeyParameterPaletteViewModel;
            set => DataContext = value;
        }

        /// <summary>Shows the view model's rows as they are now (its list does not tell of changes).</summary>
        private void Fill()
        {
            m_keysOnly.IsChecked = ViewModel?.ShowOnlyKeyParameters;
            m_grid.ItemsSource = null;
            m_grid.ItemsSource = ViewModel?.KeyParameters;
        }
    }
}
