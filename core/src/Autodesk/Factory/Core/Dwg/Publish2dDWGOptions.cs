// The product's own 2D DWG publish options (missing from the sources), written from its callers.
using System;
using System.Collections.Generic;

namespace Autodesk.Factory.Core.Dwg
{
    public class Publish2dDWGOptions
    {
        public string AssetFamilyFolder { get; set; }
        public string AssetName { get; set; }
        public string AssetModelFileName { get; set; }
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
        public Dictionary<string, object> VariantParameters { get; set; }
    }
}
