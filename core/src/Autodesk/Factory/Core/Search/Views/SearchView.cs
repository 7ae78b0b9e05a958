// The product's own WPF search view (missing from the sources), in its plainest working form: the
// search text of its view model, a Search button (Enter in the text does the same) that runs the view
// model's search, and the list of its results.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Autodesk.Factory.Core.Search.ViewModels;

namespace Autodesk.Factory.Core.Search.Views
{
    public class SearchView : UserControl
    {
        public SearchView()
        {
            var text = new TextBox();
            text.SetBinding(TextBox.TextProperty, new Binding(nameof(SearchViewModel.SearchText)) { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            var search = new Button { Content = "Search", Margin = new Thickness(4, 0, 0, 0) };
            search.Click += (s, e) => (DataContext as SearchViewModel)?.Search();
            text.KeyDown += (s, e) => { if (e.Key == Key.Enter) (DataContext as SearchViewModel)?.Search(); };
            var results = new ListBox { DisplayMemberPath = "Name" };
            results.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(SearchViewModel.Results)));

            var bar = new DockPanel { Margin = new Thickness(0, 0, 0, 4) };
            DockPanel.SetDock(search, Dock.Right);
            bar.Children.Add(search);
            bar.Children.Add(text);
            var panel = new DockPanel();
            DockPanel.SetDock(bar, Dock.Top);
            panel.Children.Add(bar);
            panel.Children.Add(results);
            Content = panel;
        }
    }
}
