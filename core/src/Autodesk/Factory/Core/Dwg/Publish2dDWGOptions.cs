using System.IO;
using System.Xml.Serialization;

namespace Autodesk.Factory.Core.Dwg
{
    /// <summary>What a 2D (DWG) asset drawing is made from and where it goes: the model, and the
    /// variant's base file name (the drawing, trace and exit status are written beside it).</summary>
    public class Publish2dDWGOptions
    {
        public string AssetName { get; set; }
        public string AssetModelFileName { get; set; }
        public string AssetVariantName { get; set; }
        public string AssetVariantBaseFileName { get; set; }

        public static Publish2dDWGOptions Load2dDwgOptionsFromXml(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
                return (Publish2dDWGOptions)new XmlSerializer(typeof(Publish2dDWGOptions)).Deserialize(stream);
        }
    }
}
