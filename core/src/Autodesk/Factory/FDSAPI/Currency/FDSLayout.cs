// The product's own layout exchange API (missing from the sources), written from its callers.
using System.Linq;
using System.Xml.Serialization;

namespace Autodesk.Factory.FDSAPI.Currency
{
    /// <summary>The layout as saved to and read from XML (the serializer writes the concrete rows).</summary>
    public class FDSLayout : IFDSLayout
    {
        public string LayoutFilePath { get; set; }

        [XmlIgnore]
        public IFDSAssetInstance[] AssetInstanceList { get; set; }

        [XmlArray("AssetInstanceList")]
        public FDSAssetInstance[] AssetInstances
        {
            get { return AssetInstanceList == null ? null : AssetInstanceList.Cast<FDSAssetInstance>().ToArray(); }
            set { AssetInstanceList = value; }
        }
    }
}
