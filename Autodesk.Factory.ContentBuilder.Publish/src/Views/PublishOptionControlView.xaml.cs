/*
 * Code-behind for a WPF user control that only loads its XAML layout through InitializeComponent.
 */
using System.Windows.Controls;

namespace Autodesk.Factory.ContentBuilder.Publish.Views
{
    /// <summary>
    /// Interaction logic for PublishOptionControlView.xaml
    /// </summary>
    public partial class PublishOptionControlView : UserControl
    {
        public PublishOptionControlView()
        {
            InitializeComponent();
        }
    }
}
