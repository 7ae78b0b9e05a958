/*
 * Holds the settings for one placed asset instance: its family, the chosen variant, parameter
 * values, layer name and handle, and whether it has a non-parallel landing surface. The variant's
 * block name is derived on demand from the family's variant list rather than stored.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Autodesk.Factory.Core.AssetService;
using Autodesk.Factory.Core.AssetService.Objects;


namespace Autodesk.Factory.AutoCAD.Core.DwgResources
{
    public class AssetInstanceContext
    {
        public Family AssetFamily { get; set; }

        public bool HasNonParallelLandingSurface { get; set; }

        public string NonParallelInstanceIdentifier { get; set; }

        public string ActiveAssetVariant { get; set; }

        public string ActiveAssetVariantBlockName
        {
            get
            {
                // Returns null if no variant is set, the family has no variants, or no name
                // matches. A non-null AssetFamily is required once ActiveAssetVariant is set.
                if (!string.IsNullOrEmpty(ActiveAssetVariant) && AssetFamily.HasVariants)
                {
                    // The match uses exact, case-sensitive name equality, so with duplicate names
                    // the first variant wins.
                    var variant = AssetFamily.Variants.FirstOrDefault(v => v.VariantName == ActiveAssetVariant);
                    if (variant != null)
                    {
                        return variant.BlockName;
                    }
                    return null;
                }
                return null;
            }
        }

        public IDictionary<string, string> AssetParameters { get; set; }

        public string AssetLayerName { get; set; }

        public string AssetLayerHandle { get; set; }
    }
}
