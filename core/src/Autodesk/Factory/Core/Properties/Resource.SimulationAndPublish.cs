/*
 * Part of the partial Resource class: the display names of the simulation categories an asset's
 * properties fall under, then the messages shown while an asset is published and the error for
 * each step. Progress and error strings pair by step: permissions, thumbnail, simplification, file
 * copy, DWF, DWG, document information, NWC and publishing. One extra error covers closing the
 * simplified document.
 */
namespace Autodesk.Factory.Core.Properties
{
    /// <summary>User-visible strings of the core: simulation categories, publish progress and errors.</summary>
    public static partial class Resource
    {
        /// <summary>
        /// Six category names, from Processor through Undefined; only End Product holds a space.
        /// </summary>
        public static string AssetProperties_Simulation_Category_Processor => "Processor";
        public static string AssetProperties_Simulation_Category_Source => "Source";
        public static string AssetProperties_Simulation_Category_Buffer => "Buffer";
        public static string AssetProperties_Simulation_Category_Operator => "Operator";
        public static string AssetProperties_Simulation_Category_EndProduct => "End Product";
        public static string AssetProperties_Simulation_Category_Undefined => "Undefined";
        /// <summary>
        /// Every progress message ends in an ellipsis, marking a step under way. The errors below
        /// are full sentences instead.
        /// </summary>
        public static string PublishProgress_CheckPermissionMessage => "Checking permissions...";
        public static string PublishProgress_GenerateThumbnailMessage => "Generating thumbnail...";
        public static string PublishProgress_SimplifyMessage => "Simplifying model...";
        public static string PublishProgress_CopyFilesMessage => "Copying files...";
        public static string PublishProgress_GenerateDWFMessage => "Generating DWF...";
        public static string PublishProgress_GenerateDWGMessage => "Generating 2D DWG...";
        public static string PublishProgress_WriteInfoMessage => "Writing document information...";
        public static string PublishProgress_GenerateNWCMessage => "Generating NWC...";
        public static string PublishProgress_PublishMessage => "Publishing...";
        /// <summary>
        /// Each error names what could not be done, in the same terms as its progress step, so a
        /// failed step can be matched to the message that preceded it.
        /// </summary>
        public static string PublishAsset_PermissionError => "The publish folder cannot be written.";
        public static string PublishAsset_GenerateThumbnailError => "The thumbnail could not be generated.";
        public static string PublishAsset_SimplificationError => "The model could not be simplified.";
        public static string PublishAsset_CopyFilesError => "The asset files could not be copied.";
        public static string PublishAsset_GenerateNWCError => "The NWC model could not be generated.";
        public static string PublishAsset_GenerateDWFError => "The DWF could not be generated.";
        public static string PublishAsset_GenerateDWGError => "The 2D DWG could not be generated.";
        public static string PublishAsset_WriteInfoError => "The document information could not be written.";
        public static string PublishAsset_CloseSimplifiedDocumentError => "The simplified document could not be closed.";
        public static string PublishAsset_PublishError => "The asset could not be published.";
    }
}
