// The product's own spreadsheet row models of the layout exchange (missing from the sources), written from their callers.
using System.Windows.Media.Media3D;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    public class ExcelAssetInstanceModel
    {
        public string InstanceID { get; set; }
        public bool Visible { get; set; }
        public string AssetID { get; set; }
        public string AssetVersion { get; set; }
        public string LayerName { get; set; }
        public Matrix3D Position { get; set; }
    }
}
