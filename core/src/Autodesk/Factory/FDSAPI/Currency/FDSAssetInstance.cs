// The product's own layout exchange API (missing from the sources), written from its callers.
using System.Linq;
using System.Windows.Media.Media3D;
using System.Xml.Serialization;

namespace Autodesk.Factory.FDSAPI.Currency
{
    public class FDSAssetInstance : IFDSAssetInstance
    {
        public string InstanceID { get; set; }
        public bool Visible { get; set; }
        public string AssetID { get; set; }
        public string AssetVersion { get; set; }
        public string LayerName { get; set; }
        public Matrix3D Position { get; set; }

        [XmlIgnore]
        public IFDSAssetParameter[] ParameterList { get; set; }

        [XmlIgnore]
        public IFDSInstanceProperty[] InstancePropertyList { get; set; }

        [XmlArray("ParameterList")]
        public FDSAssetParameter[] Parameters
        {
            get { return ParameterList == null ? null : ParameterList.Cast<FDSAssetParameter>().ToArray(); }
            set { ParameterList = value; }
        }

        [XmlArray("InstancePropertyList")]
        public FDSAssetInstanceProperty[] InstanceProperties
        {
            get { return InstancePropertyList == null ? null : InstancePropertyList.Cast<FDSAssetInstanceProperty>().ToArray(); }
            set { InstancePropertyList = value; }
        }
    }
}
