using System.Collections.ObjectModel;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    public partial class Family
    {
        /// <summary>The variants the family is published with.</summary>
        public Collection<Variant> Variants { get; set; } = new Collection<Variant>();
    }
}
