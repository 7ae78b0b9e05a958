using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Autodesk.Factory.Collections;

namespace Autodesk.Factory.Core.Dwg
{
    /// <summary>What a 2D (DWG) asset drawing is made from and where it goes: the model, the view and
    /// annotation settings, and the variant's base file name (the drawing, trace and exit status are
    /// written beside it).</summary>
    public class Publish2dDWGOptions
    {
        public string AssetFamilyFolder { get; set; }
        public string AssetName { get; set; }
        public string AssetModelFileName { get; set; }
        public string AssetVariantName { get; set; }
        public string AssetVariantBaseFileName { get; set; }
        /// <summary>True for a publish, false for a preview.</summary>
        public bool AssetPublishing { get; set; }
        public Guid FamilyId { get; set; }
        public string FamilyThumbnailName { get; set; }
        public int ViewStyle { get; set; }
        public string ViewSketchName { get; set; }
        public string ViewDesignViewRepresentation { get; set; }
        public string ViewPositionalRepresentation { get; set; }
        public string ViewLODRepresentation { get; set; }
        public string AnnotationFontName { get; set; }
        public double AnnotationFontHeightValue { get; set; }
        public bool AnnotationDescriptorOnFloor { get; set; }
        public bool AnnotationAssetTagOnFloor { get; set; }
        public string OutputDwgFilePath { get; set; }
        public int VariantIndex { get; set; }
        public string VariantName { get; set; }
        public string VariantBlockName { get; set; }
        public SerializableDictionary<string, string> VariantParameters { get; set; }

        public static Publish2dDWGOptions Load2dDwgOptionsFromXml(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
                return (Publish2dDWGOptions)new XmlSerializer(typeof(Publish2dDWGOptions)).Deserialize(stream);
        }
    }
}
