/*
 * Code-behind for a WPF user control whose layout comes from its XAML, which the constructor
 * loads.
 */
using Autodesk.Factory.ContentBuilder.Publish.ViewModels;
using System.Windows.Controls;

namespace Autodesk.Factory.ContentBuilder.Publish.Views
{
    /// <summary>
    /// Interaction logic for Publish3DAssetVerticalView.xaml
    /// </summary>
    public partial class Publish3DAssetVerticalView : UserControl
    {
        public Publish3DAssetVerticalView()
        {
            InitializeComponent();
        }

        private Publish3DAssetViewModel ViewModel
        {
            get
            {
                // A null DataContext yields null, and a DataContext of any other type throws
                // InvalidCastException.
                return (Publish3DAssetViewModel)(DataContext);
            }
        }
    }
}
