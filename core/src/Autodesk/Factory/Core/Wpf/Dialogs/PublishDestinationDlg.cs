// The product's own publish destination dialog (missing from the sources), in its plainest working
// form: the category folder, typed in (a folder of a local library), and OK.
using System.Windows;
using System.Windows.Controls;
using Autodesk.Factory.Core.AssetPublish.ViewModels;

namespace Autodesk.Factory.Core.Wpf.Dialogs
{
    public class PublishDestinationDlg : Window
    {
        public PublishDestinationDlg(PublishDestinationViewModel viewModel)
        {
            DataContext = viewModel;
            Width = 420;
            SizeToContent = SizeToContent.Height;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            var panel = new StackPanel { Margin = new Thickness(10) };
            var path = new TextBox { Text = viewModel.TargetCategoryPath };
            var ok = new Button { Content = "OK", IsDefault = true, MinWidth = 75, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 8, 0, 0) };
            ok.Click += (s, e) =>
            {
                viewModel.TargetCategoryPath = path.Text;
                viewModel.PublishTarget = Autodesk.Factory.Core.AssetPublish.Objects.PublishTargetType.Local;
                viewModel.TargetDataSource = PublishDestinationViewModel.LocalLibraryOf(path.Text);
                DialogResult = true;
            };
            panel.Children.Add(path);
            panel.Children.Add(ok);
            Content = panel;
        }
    }
}
