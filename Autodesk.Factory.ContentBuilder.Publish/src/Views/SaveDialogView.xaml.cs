/*
 * Code-behind for a WPF user control; the constructor's InitializeComponent call loads the layout
 * and bindings declared in its XAML.
 */
using Autodesk.Factory.ContentBuilder.Publish.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Factory.ContentBuilder.Publish.Views
{
    /// <summary>
    /// Interaction logic for SaveDialogView.xaml
    /// </summary>
    public partial class SaveDialogView : UserControl
    {
        public SaveDialogView()
        {
            InitializeComponent();
        }
    }
}
