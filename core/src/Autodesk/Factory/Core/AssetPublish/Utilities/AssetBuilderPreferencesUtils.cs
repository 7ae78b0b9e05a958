// The product's own asset builder preferences (missing from the sources), written from its callers.

namespace Autodesk.Factory.Core.AssetPublish.Utilities
{
    /// <summary>The asset builder's publish preferences (the host's options dialog sets them).</summary>
    public static class AssetBuilderPreferencesUtils
    {
        public static MachineControl_Create2DRepresentation Publish2DFromPreferences { get; set; } = MachineControl_Create2DRepresentation.Yes;
        public static MachineControl_CreateNWCModel GenerateNWCModelPreferences { get; set; } = MachineControl_CreateNWCModel.Yes;
        public static MachineControl_UseSimplifiedFileStructure SimplifyFileStructurePreferences { get; set; } = MachineControl_UseSimplifiedFileStructure.No;
        public static MachineControl_DefaultView ThumbnailViewFromPreferences { get; set; } = MachineControl_DefaultView.Isometric;
        public static string SimplifyOptionFilePathPreferences { get; set; } = string.Empty;
    }
}
