// The product's own content settings (missing from the sources), written from its callers.

namespace Autodesk.Factory.Core.Settings
{
    /// <summary>Where the asset libraries' Inventor project is.</summary>
    public class ContentSettings
    {
        public static ContentSettings CurrentSettings { get; set; } = new ContentSettings();
        /// <summary>The Inventor project the library documents use (its workspace holds the asset files).</summary>
        public string InventorDocumentProjectForLibraries { get; set; }
        public string InventorProjectForLibraries { get; set; }
    }
}
