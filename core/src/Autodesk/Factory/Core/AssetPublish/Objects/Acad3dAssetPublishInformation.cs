// The product's own drawing-side publish information (missing from the sources), written from its
// reader (the 3D asset creator program): which drawing to build the asset from, how (copy the original
// 3D file, extrude the block's bounding box, or go through IGES), its units, properties and target.
// The drawing side writes it as XML (XmlSerializer form of this class).
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Autodesk.Factory.Core.Data.AssetService.Objects;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Utilities;

namespace Autodesk.Factory.Core.AssetPublish.Objects
{
    public class Acad3dAssetPublishInformation
    {
        public string AssetName { get; set; }
        public string FamilyId { get; set; }
        /// <summary>The folder the asset is published into (a local asset library); the exit status goes there too.</summary>
        public string WorkingDirectoryPath { get; set; }
        public string DwgFilePath { get; set; }
        /// <summary>The drawing the IGES translator reads.</summary>
        public string DwgFor3DFilePath { get; set; }
        public string ThumbnailPath { get; set; }
        public string AcTranslatorsPath { get; set; }
        public bool KeepOriginal3D { get; set; }
        public string OriginalAssetFoler { get; set; }
        public string OutputAssetFullPath { get; set; }
        public bool CreateExtrusion { get; set; }
        public double minX { get; set; }
        public double minY { get; set; }
        public double maxX { get; set; }
        public double maxY { get; set; }
        public double ExtrusionHeight { get; set; }
        public LengthUnit ExtrusionUnit { get; set; } = LengthUnit.Default;
        public LengthUnit DocumentUnit { get; set; } = LengthUnit.Default;
        public FactoryAssetInstancePropertyModel InstanceProperties { get; set; } = new FactoryAssetInstancePropertyModel();
        public List<SimulationCategoryData> SimulationProperty { get; set; } = new List<SimulationCategoryData>();
        public FactoryLayer LayerProperty { get; set; }

        public static Acad3dAssetPublishInformation LoadAcad3dAssetPublishInformationFromXml(string xmlFilePath)
        {
            var serializer = new XmlSerializer(typeof(Acad3dAssetPublishInformation));
            using (var stream = File.OpenRead(xmlFilePath))
                return (Acad3dAssetPublishInformation)serializer.Deserialize(stream);
        }

        public void SaveToXml(string xmlFilePath)
        {
            var serializer = new XmlSerializer(typeof(Acad3dAssetPublishInformation));
            using (var stream = File.Create(xmlFilePath))
                serializer.Serialize(stream, this);
        }
    }
}
