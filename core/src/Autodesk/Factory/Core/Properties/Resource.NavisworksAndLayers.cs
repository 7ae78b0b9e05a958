/*
 * Part of the partial Resource class: the Navisworks sync command text, its two warnings, and the
 * names of the layers that annotations and point clouds are put on. Each property returns a fixed
 * string on every read.
 */
namespace Autodesk.Factory.Core.Properties
{
    /// <summary>User-visible strings of the core (the Navisworks sync).</summary>
    public static partial class Resource
    {
        public static string SyncNavisworks => "Sync to Navisworks";
        public static string Confirm_Navisworks_Installed => "Navisworks is not installed. Install Navisworks to sync the layout.";
        public static string SyncNavisworks_AssetInitializingWarning => "The cloud assets are still initializing. Try again when they are ready.";
        /// <summary>
        /// These layer names all start with "Factory ", so they share one prefix in the host's
        /// layer list.
        /// </summary>
        public static string Annotation_Descriptor_Layer => "Factory Descriptor";
        public static string Annotation_AssetTag_Layer => "Factory Asset Tag";
        public static string Annotation_BIMConnector_Layer => "Factory BIM Connector";
        public static string Annotation_Properties_Layer => "Factory Properties";
        public static string PointCloud_Layer => "Factory Point Cloud";
    }
}
