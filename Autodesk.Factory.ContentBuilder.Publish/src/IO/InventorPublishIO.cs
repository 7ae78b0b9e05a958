using System.Threading.Tasks;

using Autodesk.Factory.Common.AssetPublish.IO;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Dwg;
using Autodesk.Factory.Core.Settings;

using Inventor;

namespace Autodesk.Factory.ContentBuilder.Publish.IO
{
    /// <summary>
    /// Publishes the active Inventor part or assembly as an asset (the publish command, and the
    /// AutoCAD-side publish through PublishFromACAD). Reading the document and the publish steps
    /// are in IInventorPublishIO; this class supplies the Inventor-side utilities they call.
    /// </summary>
    public sealed class InventorPublishIO : IInventorPublishIO
    {
        /// <summary>
        /// Annotation settings of the document being published, read on every access.
        /// </summary>
        public override AnnotationSettings AnnotationSettings
        {
            get { return Autodesk.Factory.Common.FactoryAnnotationUtils.GetAnnotationSettings(this.Document); }
        }

        /// <summary>
        /// The utility's LOD prefix followed by the LOD's enum name, e.g. "...DesignView".
        /// </summary>
        public override string GetLODName(LevelOfDetailRepresentation lod)
        {
            string strLODStr = new InventorFactoryUtility.OutputDWGUtility().LODEnumString;
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", strLODStr, lod.LevelOfDetail.ToString());
        }

        /// <summary>
        /// False only for an assembly whose simplify option file asks for a shrinkwrap; parts and
        /// other assemblies are simplified as a mesh.
        /// </summary>
        public override bool SimplifyAsMesh(Document document, string strSimplifyOptionFilePath)
        {
            if (document.DocumentType == DocumentTypeEnum.kAssemblyDocumentObject &&
                Autodesk.Factory.Common.DataObject.SimplifyOptions.IsShrinkwrapAssembly(strSimplifyOptionFilePath))
            {
                return false;
            }

            return true;
        }

        public override void Generate2DAsset(Publish2dDWGOptions options2d)
        {
            new InventorFactoryUtility.OutputDWGUtility().Generate2DAsset(options2d);
        }

        public override void Generate2DAsset(Publish2dDWGOptions options2d, Variant specifiedVariant)
        {
            new InventorFactoryUtility.OutputDWGUtility().Generate2DAsset(options2d, specifiedVariant);
        }

        public override bool GenerateNWCAsset(string inventorFullFileName, string targetFolder)
        {
            return new Autodesk.Factory.Common.Utility.OutputNWCUtility(inventorFullFileName, targetFolder).CreateNWCModel();
        }

        public override Task GenerateNWCAssetAsync(string inventorFullFileName, string targetFolder)
        {
            return new Autodesk.Factory.Common.Utility.OutputNWCUtility(inventorFullFileName, targetFolder).CreateNWCModelAsync();
        }
    }
}
