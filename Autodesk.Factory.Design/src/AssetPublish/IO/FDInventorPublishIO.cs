using System.Linq;
using System.Threading.Tasks;

using Inventor;

using InventorFactoryUtility;

using Autodesk.Factory.Core.Dwg;
using FactoryCommonDataObject = Autodesk.Factory.Common.DataObject;



namespace Autodesk.Factory.Design.AssetPublish.IO
{
    /// <summary>
    /// Publishes Inventor assets. Every method creates a new utility object for each call, so no
    /// state is kept between publishes.
    /// </summary>
    public sealed class FDInventorPublishIO : Autodesk.Factory.Common.AssetPublish.IO.IInventorPublishIO
    {
        #region Method
        /// <summary>
        /// Get annotation settings from current active document      
        /// </summary>
        public override Autodesk.Factory.Core.Settings.AnnotationSettings AnnotationSettings
        {
            get
            {
                // Settings are read from this.Document on every access, so a change of the active
                // document is picked up without caching.
                return Autodesk.Factory.Common.FactoryAnnotationUtils.GetAnnotationSettings(this.Document);
            }
        }

        /// <summary>
        /// Get the LOD name
        /// </summary>
        /// <param name="lod">Pass the inventor LOD</param>
        /// <returns>Return the LOD name Eg: LODDesignView</returns>
        public override string GetLODName(LevelOfDetailRepresentation lod)
        {
            // The name is the utility's LOD prefix followed by the enum name. It uses the
            // invariant culture so the result does not vary by locale; if the enum is DesignView,
            // the result ends in "DesignView".
            string strLODStr = new InventorFactoryUtility.OutputDWGUtility().LODEnumString;
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", strLODStr, lod.LevelOfDetail.ToString());
        }

        /// <summary>
        /// Simplify as Mesh or Brep by shrinkwrap settings
        /// </summary>
        /// <param name="strSimplifyOptionFilePath">simplify option file path</param>
        /// <returns>Return true if we need simplify otherwise return false</returns>
        public override bool SimplifyAsMesh(Document document, string strSimplifyOptionFilePath )
        {
            // Only an assembly whose option file asks for a shrinkwrap returns false. Parts, and
            // assemblies without shrinkwrap, always return true.
            if (document.DocumentType == DocumentTypeEnum.kAssemblyDocumentObject &&
                FactoryCommonDataObject.SimplifyOptions.IsShrinkwrapAssembly(strSimplifyOptionFilePath))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Generate the 2D DWG asset
        /// </summary>
        /// <param name="options2d">2D DWG publish options</param>
        public override void Generate2DAsset(Publish2dDWGOptions options2d)
        {
            new InventorFactoryUtility.OutputDWGUtility().Generate2DAsset(options2d);
        }
        /// <summary>
        /// Same as the overload above, but passes the given variant through to the utility.
        /// </summary>
        public override void Generate2DAsset(Publish2dDWGOptions options2d, Autodesk.Factory.Core.AssetService.Objects.Variant specifiedVariant)
        {
            new InventorFactoryUtility.OutputDWGUtility().Generate2DAsset(options2d, specifiedVariant);
        }

        /// <summary>
        /// Create NWC model from the Inventor file
        /// </summary>
        public override bool GenerateNWCAsset(string inventorFullFileName, string targetFolder)
        {
            return new Autodesk.Factory.Common.Utility.OutputNWCUtility(inventorFullFileName, targetFolder).CreateNWCModel();
        }

        /// <summary>
        /// Create NWC model from the Inventor file asynchronously
        /// </summary>
        public override Task GenerateNWCAssetAsync(string inventorFullFileName, string targetFolder)
        {
            // The task comes straight from the utility, so callers must await it to see any
            // failure.
            return new Autodesk.Factory.Common.Utility.OutputNWCUtility(inventorFullFileName, targetFolder).CreateNWCModelAsync();
        }
        #endregion
    }
}
