// The product's own instance editor kinds (missing from the sources): the editor a family names in
// its InstanceEditor entry (a string in the family file).
namespace Autodesk.Factory.Core.AssetPublish.Objects
{
    public static class InstanceEditorType
    {
        /// <summary>The asset's instances are edited through its assembly form.</summary>
        public const string Assembly = "Assembly";
    }
}
