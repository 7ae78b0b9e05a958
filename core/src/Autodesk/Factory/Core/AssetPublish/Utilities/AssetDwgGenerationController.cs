// The product's own 2D DWG generation of an asset and its variants (missing from the sources), written from its callers.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Factory.Core.AssetPublish.IO;
using Autodesk.Factory.Core.AssetPublish.Objects;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Dwg;

namespace Autodesk.Factory.Core.AssetPublish.Utilities
{
    /// <summary>
    /// Generates the 2D DWG of an asset, one per variant, through a generation action (the publish IO's
    /// Generate2DAsset); the options carry one variant's details at a time.
    /// </summary>
    public class AssetDwgGenerationController
    {
        private readonly IList<Variant> m_variants;
        private readonly Publish2dDWGOptions m_options;

        public AssetDwgGenerationController(IList<Variant> variants, Publish2dDWGOptions options, PublishContext context)
        {
            m_variants = variants ?? new List<Variant>();
            m_options = options;
            Context = context;
        }

        public PublishContext Context { get; }

        /// <summary>Runs the generation for each variant in turn (or once without variants).</summary>
        public void Generate(Action<Publish2dDWGOptions, Variant> generate)
        {
            if (m_variants.Count == 0)
            {
                generate(m_options, null);
                return;
            }
            var options = m_options;
            for (int i = 0; i < m_variants.Count; i++)
            {
                AddVariantInformationToPublishOptions(i + 1, m_variants[i], ref options, false, false);
                generate(options, m_variants[i]);
                ClearVariantSpecificInformationFromPublishOptions(ref options);
            }
        }

        /// <summary>Generates the variants one after another through the publish IO's Generate2DAsset(options, variant).</summary>
        public void SerialAssetDwgGeneration(IPublishIO publishIO)
        {
            var method = publishIO.GetType().GetMethod("Generate2DAsset", new[] { typeof(Publish2dDWGOptions), typeof(Variant) });
            if (method == null)
                throw new ArgumentException("The publish IO cannot generate 2D assets", nameof(publishIO));
            Generate((options, variant) => method.Invoke(publishIO, new object[] { options, variant }));
        }

        /// <summary>
        /// Generating variants in parallel runs them in separate generator processes, which this
        /// installation does not have.
        /// </summary>
        public void ParallelAssetDwgGeneration()
        {
            throw new NotSupportedException("Parallel variant DWG generation needs the out-of-process generator.");
        }

        public static void AddVariantInformationToPublishOptions(int index, Variant variant, ref Publish2dDWGOptions options, bool isParallel, bool isPreview)
        {
            options.VariantIndex = index;
            options.VariantName = variant?.VariantName;
            options.VariantBlockName = variant?.BlockName;
            options.VariantParameters = variant == null ? null : variant.Parameters.ToDictionary(p => p.Key, p => (object)p.Value);
        }

        public static void ClearVariantSpecificInformationFromPublishOptions(ref Publish2dDWGOptions options)
        {
            options.VariantIndex = 0;
            options.VariantName = null;
            options.VariantBlockName = null;
            options.VariantParameters = null;
        }
    }
}
