// The product's own asset variant (missing from the sources). Part 007
// tests two variants for the same object first and then for Equals, so Equals compares values: the
// same name and the same parameter values.
using System.Linq;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    public partial class Variant
    {
        /// <summary>Whether this is the family's default variant.</summary>
        public bool IsDefault { get; set; }

        /// <summary>Whether the variant's values have been checked against the model.</summary>
        public bool IsVerified { get; set; }

        public override bool Equals(object obj) =>
            obj is Variant other && VariantName == other.VariantName && Parameters.Count == other.Parameters.Count &&
            Parameters.All(p => other.Parameters.TryGetValue(p.Key, out VariantParameterInfo v) && p.Value?.Value == v?.Value);

        public override int GetHashCode() => (VariantName ?? string.Empty).GetHashCode();
    }
}
