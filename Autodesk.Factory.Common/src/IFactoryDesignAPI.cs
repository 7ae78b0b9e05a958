using Inventor;
using System;

namespace Autodesk.Factory.Common
{
   /// <summary>
   /// Layout design operations on Inventor documents: creating and opening layouts, placing,
   /// resizing and importing assets, and making views, sketches and thumbnails.
   /// </summary>
   public interface IFactoryDesignApi
   {
      /// <summary>
      /// Create a new design layout
      /// </summary>
      Document NewLayout();

      /// <summary>
      /// Open layout from file
      /// </summary>
      bool OpenLayout(string layoutFilePath);

      /// <summary>
      /// Insert component to existing assembly
      /// </summary>
      ComponentOccurrence InsertAsset(string fullDocumentName, Matrix transform);

      /// <summary>
      /// Place asset to a document, family ID and variant ID are used to identify asset, customAssetFileName is the full file name of custom asset.
      /// </summary>
      /// <param name="document">document containing base asset.</param>
      /// <param name="familyId">asset family ID</param>
      /// <param name="variantId">asset variant ID</param>
      /// <param name="customAssetFileName">Full file name of custom asset</param>
      /// <returns>Placed base asset component.</returns>
      ComponentOccurrence PlaceAsset(Document document, Guid familyId, Guid variantId, string customAssetFileName, Matrix transform);

      /// <summary>
      /// Resize asset occurrence
      /// </summary>
      int ResizeComponent(ComponentOccurrence componentOccurrence, NameValueMap parameters, bool isDatabaseValue);

      /// <summary>
      /// Generate 2D view of layout
      /// </summary>
      void Generate2DView(Document document, string targetFile);

      /// <summary>
      /// Create sketch geometry under layout file.
      /// </summary>
      PlanarSketch CreateSketch(Document document);

      /// <summary>
      /// Import dwg solids file
      /// </summary>
      void ImportDwgSolidsAsset(string fullDocumentName, bool solidsToSinglePart);

      /// <summary>
      /// Import dwg solids file to 2D graphic Asset
      /// </summary>
      void ImportAsset(string fullDocumentName);

      /// <summary>
      /// Change IAsset Member
      /// </summary>
      void ChangeIAssetMember(ComponentOccurrence componentOccurrence, string variantName);

      /// <summary>
      /// Generate thumbnail image
      /// </summary>
      /// <param name="document">Asset document</param>
      /// <param name="targetFile">Target image filename</param>
      void GenerateThumbnail(Document document, string targetFile);

      /// <summary>
      /// Edit Inventor's asset
      /// </summary>
      /// <param name="assetDirectory">Path of the directory of an Inventor asset.</param>
      void EditInvAsset(string assetDirectory);
   }
}
