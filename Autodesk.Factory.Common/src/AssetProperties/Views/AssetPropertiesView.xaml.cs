using System.Windows.Controls;

namespace Autodesk.Factory.Common.AssetProperties.Views
{
    /// <summary>
    /// Hosted by AssetPropertiesDialog's ElementHost; the dialog sets the DataContext.
    /// </summary>
    public partial class AssetPropertiesView : UserControl
    {
        public AssetPropertiesView()
        {
            InitializeComponent();
        }
    }
}
