using System.IO;
using Autodesk.Factory.Core.Dwg;
using Inventor;

namespace InventorFactoryUtility
{
    /// <summary>Writes the 2D (DWG) drawing of an asset model.</summary>
    public class OutputDWGUtility
    {
        /// <summary>
        /// Opens the asset model in the given server, makes a drawing document of it and saves that
        /// as &lt;AssetVariantBaseFileName&gt;.dwg. Gives the drawing's path.
        /// </summary>
        public string Generate2DAsset(Publish2dDWGOptions options2d, InventorServer server)
        {
            _Document model = server.Documents.Open(options2d.AssetModelFileName, false);
            try
            {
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
