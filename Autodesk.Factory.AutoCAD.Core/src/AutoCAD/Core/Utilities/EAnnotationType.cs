namespace Autodesk.Factory.AutoCAD.Core.Utilities
{
    /// <summary>
    /// The annotation attributes of an asset block, told apart by their tags.
    /// </summary>
    public enum EAnnotationType
    {
        eNone,
        eAssetTag,
        eAssetTagExtended,
        eDescriptor,
        eDescriptorExtended
    }
}
