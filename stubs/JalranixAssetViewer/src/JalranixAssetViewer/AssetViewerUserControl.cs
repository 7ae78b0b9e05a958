// Stand-in for the DWF asset viewer control (the viewer and its renderer cannot be had here).
// It keeps the path of the DWF file to show and shows that file's name in place of the rendering.
using System.IO;
using System.Windows.Controls;

namespace JalranixAssetViewer
{
    public class AssetViewerUserControl : UserControl
    {
        private string m_dwfFilePath;

        public string DwfFilePath
        {
            get { return m_dwfFilePath; }
            set
            {
                m_dwfFilePath = value;
                Content = new TextBlock { Text = Path.GetFileName(value) };
            }
        }
    }
}
