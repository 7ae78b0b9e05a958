// The product's own WPF layout browser view (missing from the sources), in its plainest working form:
// the instances of its view model's layout by name, in the view model's font; the list is read again
// whenever the view is shown or the view model says its instances changed.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Autodesk.Factory.Core.AssetService.Browser.ViewModels;
using Autodesk.Factory.Core.Data.FactoryDataModel;

namespace Autodesk.Factory.Core.AssetService.Browser.Views
{
    public class LayoutBrowserView : UserControl
    {
        private readonly ListBox m_list = new ListBox { DisplayMemberPath = nameof(FactoryInstance.InstanceName) };

        public LayoutBrowserView()
        {
            m_list.SetBinding(Control.FontFamilyProperty, new Binding(nameof(LayoutBrowserViewModel.Font)));
            m_list.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(LayoutBrowserViewModel.Instances)));
            Content = m_list;
            IsVisibleChanged += (s, e) => { if (IsVisible) m_list.GetBindingExpression(ItemsControl.ItemsSourceProperty).UpdateTarget(); };
        }
    }
}
