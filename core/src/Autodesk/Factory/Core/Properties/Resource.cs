/*
 * Part of the partial Resource class: the descriptor annotation tag and the extended descriptor's
 * display name, as fixed strings written with full getter bodies.
 */
namespace Autodesk.Factory.Core.Properties
{
    /// <summary>User-visible strings of the core.</summary>
    public static partial class Resource
    {
        public static string Annotation_Descriptor_Tag
        {
            get { return "Descriptor"; }
        }

        public static string Descriptor_Ext_DisplayName
        {
            get { return "Extended Descriptor"; }
        }
    }
}
