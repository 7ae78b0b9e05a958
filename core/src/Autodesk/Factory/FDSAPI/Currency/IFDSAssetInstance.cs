// The product's own layout exchange API (missing from the sources), written from its callers.
using System.Windows.Media.Media3D;

namespace Autodesk.Factory.FDSAPI.Currency
{
    public interface IFDSAssetInstance
    {
        string InstanceID { get; set; }
        bool Visible { get; set; }
        string AssetID { get; set; }
        string AssetVersion { get; set; }
        string LayerName { get; set; }
        Matrix3D Position { get; set; }
        IFDSAssetParameter[] ParameterList { get; set; }
        IFDSInstanceProperty[] InstancePropertyList { get; set; }
    }
}
