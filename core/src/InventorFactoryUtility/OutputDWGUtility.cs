using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Dwg;
using Inventor;
using Transaction = Autodesk.AutoCAD.DatabaseServices.Transaction;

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
        /// Makes a drawing of the asset model's top view (only the sketch named by ViewSketchName when one is given) with the
        /// variant's values (the options' VariantParameters, else the variant's) set on the model, and saves it as
        /// &lt;AssetVariantBaseFileName&gt;.dwg; with a VariantBlockName the view's lines go into a block of that name.
        /// A model that is already open (the user's, in-process) stays open and gets its values back. Gives the drawing's path.
        /// </summary>
        internal static string Generate2DAsset(Publish2dDWGOptions options2d, InventorServerObject server, Variant variant)
        {
            string modelFile = Path.GetFullPath(options2d.AssetModelFileName);
            _Document model = server.Documents.Cast<_Document>().FirstOrDefault(d => string.Equals(d.FullFileName, modelFile, StringComparison.OrdinalIgnoreCase));
            bool wasOpen = model != null;
            if (!wasOpen)
                model = server.Documents.Open(modelFile, false);
            var previous = new Dictionary<Parameter, object>();
            try
            {
                ComponentDefinition definition = model is PartDocument part ? (ComponentDefinition)part.ComponentDefinition : ((AssemblyDocument)model).ComponentDefinition;
                IDictionary<string, string> values = options2d.VariantParameters ?? variant?.Parameters.ToDictionary(p => p.Key, p => (string)p.Value);
                if (values != null)
                {
                    foreach (Parameter parameter in definition.Parameters)
                        if (values.ContainsKey(parameter.Name))
                        {
                            previous[parameter] = parameter.Value;
                            parameter.Expression = values[parameter.Name];
                        }
                }
                string dwgFile = Path.GetFullPath(options2d.AssetVariantBaseFileName + ".dwg");
                Directory.CreateDirectory(Path.GetDirectoryName(dwgFile));
                var drawing = (DrawingDocument)server.Documents.Add(DocumentTypeEnum.kDrawingDocumentObject, "", false);
                DrawingView view = drawing.ActiveSheet.DrawingViews.AddBaseView(model, server.TransientGeometry.CreatePoint2d(0, 0), 1.0,
                    ViewOrientationTypeEnum.kTopViewOrientation, DrawingViewStyleEnum.kHiddenLineRemovedDrawingViewStyle);
                if (!string.IsNullOrEmpty(options2d.ViewSketchName))
                    view.SetIncludeStatus(definition.Sketches[options2d.ViewSketchName], true);
                drawing.SaveAs(dwgFile, true);
                drawing.Close(true);
                if (!string.IsNullOrEmpty(options2d.VariantBlockName))
                    MoveIntoBlock(dwgFile, options2d.VariantBlockName);
                return dwgFile;
            }
            finally
            {
                foreach (KeyValuePair<Parameter, object> p in previous)
                    p.Key.Value = p.Value;
                if (!wasOpen)
                    model.Close(true);
            }
        }

        /// <summary>Moves the drawing's model space entities into a new block of that name, placed at the origin.</summary>
        private static void MoveIntoBlock(string dwgFile, string blockName)
        {
            using (var database = new Database(false, true))
            {
                database.ReadDwgFile(dwgFile, FileShare.Read, true, null);
                using (Transaction transaction = database.TransactionManager.StartTransaction())
                {
                    var blockTable = (BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForWrite);
                    var modelSpace = (BlockTableRecord)transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                    var entities = new ObjectIdCollection();
                    foreach (ObjectId id in modelSpace)
                        entities.Add(id);
                    var block = new BlockTableRecord { Name = blockName };
                    ObjectId blockId = blockTable.Add(block);
                    block.AssumeOwnershipOf(entities);
                    modelSpace.AppendEntity(new BlockReference(Autodesk.AutoCAD.Geometry.Point3d.Origin, blockId));
                    transaction.Commit();
                }
                database.SaveAs(dwgFile, DwgVersion.Current);
            }
        }
    }
}
