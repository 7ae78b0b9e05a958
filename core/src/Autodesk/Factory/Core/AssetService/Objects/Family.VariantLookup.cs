using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    public partial class Family
    {
        /// <summary>The version of the family's files in the library folder.</summary>
        public string VersionOnDisk { get; set; }

        /// <summary>The named variant with its parameter values, or null when the family has none of that name.</summary>
        public VariantInfo GetVariantWithName(string variantName)
        {
            var variant = Variants?.FirstOrDefault(v => string.Equals(v.VariantName, variantName, StringComparison.OrdinalIgnoreCase));
            if (variant == null) return null;
            var info = new VariantInfo { Name = variant.VariantName };
            foreach (var p in variant.Parameters) info.Parameters[p.Key] = new VariantParameterInfo { Name = p.Key, Value = p.Value };
            return info;
        }

        /// <summary>
        /// The first variant whose every parameter has the given value (case-insensitive when asked);
        /// empty when none matches.
        /// </summary>
        public string GetMatchedVariantName(IDictionary<string, string> parameters, bool ignoreCase)
        {
            var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            foreach (var variant in Variants ?? Enumerable.Empty<Variant>())
                if (variant.Parameters.All(p => parameters.TryGetValue(p.Key, out var v) && string.Equals(v, p.Value, comparison)))
                    return variant.VariantName;
            return string.Empty;
        }
    }
}
