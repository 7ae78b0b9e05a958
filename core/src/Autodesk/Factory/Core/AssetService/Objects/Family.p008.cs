// The product's own asset family: members part 008 uses (missing from the sources).
namespace Autodesk.Factory.Core.AssetService.Objects
{
    public partial class Family
    {
        /// <summary>The family's published version; a placed instance with another version needs an update.</summary>
        public string Version { get; set; }
    }
}
