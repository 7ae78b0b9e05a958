using System.Collections.ObjectModel;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    /// <summary>The members of the asset family that part 004 uses.</summary>
    public partial class Family
    {
        /// <summary>The variants the family is published with.</summary>
        public Collection<Variant> Variants { get; set; } = new Collection<Variant>();
    }
}
