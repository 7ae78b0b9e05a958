using System.IO;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Dwg;
using Inventor;

namespace InventorFactoryUtility
{
    /// <summary>Writes the 2D (DWG) drawing of an asset model.</summary>
    public class OutputDWGUtility
    {
        /// <summary>Prefix of level-of-detail representation names (e.g. LODDesignView).</summary>
        public string LODEnumString => "LOD";

        /// <summary>Writes the drawing in the host's own server (in-process use).</summary>
        public string Generate2DAsset(Publish2dDWGOptions options2d)
        {
            return Generate2DAsset(options2d, Autodesk.Factory.Core.Main.FactoryCore.InventorServerObject, null);
        }

        /// <summary>Writes the drawing of one variant: its parameter values are set on the model first.</summary>
        public string Generate2DAsset(Publish2dDWGOptions options2d, Variant specifiedVariant)
        {
            return Generate2DAsset(options2d, Autodesk.Factory.Core.Main.FactoryCore.InventorServerObject, specifiedVariant);
        }

        public string Generate2DAsset(Publish2dDWGOptions options2d, InventorServer server)
        {
            return Generate2DAsset(options2d, server, null);
        }

        /// <summary>
        /// Opens the asset model in the given server, makes a drawing document of it and saves that
        /// as &lt;AssetVariantBaseFileName&gt;.dwg. Gives the drawing's path.
        /// </summary>
        private static string Generate2DAsset(Publish2dDWGOptions options2d, InventorServerObject server, Variant variant)
        {
            _Document model = server.Documents.Open(options2d.AssetModelFileName, false);
            try
            {
                if (variant != null)
                {
                    ComponentDefinition definition = model is PartDocument part ? (ComponentDefinition)part.ComponentDefinition : ((AssemblyDocument)model).ComponentDefinition;
                    foreach (Parameter parameter in definition.Parameters)
                        if (variant.Parameters.ContainsKey(parameter.Name))
                            parameter.Expression = variant.Parameters[parameter.Name];
                }
                string dwgFile = options2d.AssetVariantBaseFileName + ".dwg";
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(dwgFile)));
                _Document drawing = server.Documents.Add(DocumentTypeEnum.kDrawingDocumentObject, "", false);
                drawing.ReferencedOLEFileDescriptors.Add(model.FullFileName, OLEDocumentTypeEnum.kOLEDocumentLinkObject);
                drawing.SaveAs(dwgFile, false);
                drawing.Close(true);
                return Path.GetFullPath(dwgFile);
            }
            finally
            {
                model.Close(true);
            }
        }
    }
}
