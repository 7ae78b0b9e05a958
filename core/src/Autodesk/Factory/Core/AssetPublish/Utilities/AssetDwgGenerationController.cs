// The product's own 2D DWG generation of an asset and its variants (missing from the sources), written from its callers.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Autodesk.Factory.Collections;
using Autodesk.Factory.Core.AssetPublish.IO;
using Autodesk.Factory.Core.AssetPublish.Objects;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Dwg;
using Autodesk.Factory.Core.Misc;

namespace Autodesk.Factory.Core.AssetPublish.Utilities
{
    /// <summary>
    /// Generates the 2D DWG of an asset, one per variant, through a generation action (the publish IO's
    /// Generate2DAsset) or the out-of-process generator; the options carry one variant's details at a time,
    /// the drawing's file named through PublishUtilitiesWrapper.Implementation.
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
                m_options.AssetVariantBaseFileName = BaseFileName(PublishUtilitiesWrapper.Implementation.Get2dAssetOutputDwgFilePath(m_options.AssetFamilyFolder, m_options.AssetName));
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
        /// Generates the variants all at once, each in its own run of the out-of-process generator
        /// (Autodesk.Factory.DwgAssetCreator.exe) on an options file beside the variant's drawing; a run
        /// succeeded when its exit status file says 5. Each finished variant is reported to the context;
        /// the failed ones are raised together, and a handler that cancels ends the publish.
        /// </summary>
        public void ParallelAssetDwgGeneration()
        {
            List<VariantParallelProcessData> failed = RunGenerator(() => Context.UpdateVariantProgress?.Invoke());
            if (failed.Count > 0)
            {
                var args = new VariantGenerationErrorArgs(failed);
                Context.OnVariantGenerationErrors(args);
                if (args.CancelPublish)
                    throw new OperationCanceledException();
            }
        }

        /// <summary>Runs the generator for every variant at once and gives the variants whose run failed.</summary>
        private List<VariantParallelProcessData> RunGenerator(Action variantDone)
        {
            var runs = new List<Tuple<Variant, string, Process>>();
            var options = m_options;
            for (int i = 0; i < m_variants.Count; i++)
            {
                AddVariantInformationToPublishOptions(i + 1, m_variants[i], ref options, true, false);
                string baseFileName = Path.GetFullPath(options.AssetVariantBaseFileName);
                Directory.CreateDirectory(Path.GetDirectoryName(baseFileName));
                File.Delete(baseFileName + ".exitStatus");
                using (FileStream stream = File.Create(baseFileName + ".xml"))
                    new XmlSerializer(typeof(Publish2dDWGOptions)).Serialize(stream, options);
                ClearVariantSpecificInformationFromPublishOptions(ref options);
                var startInfo = new ProcessStartInfo(InventorServerUtil.DwgAssetCreatorExecutable, "\"" + baseFileName + ".xml\"") { UseShellExecute = false, CreateNoWindow = true };
                runs.Add(Tuple.Create(m_variants[i], baseFileName, Process.Start(startInfo)));
            }

            var failed = new List<VariantParallelProcessData>();
            foreach (Tuple<Variant, string, Process> run in runs)
            {
                using (run.Item3)
                    run.Item3.WaitForExit();
                string statusFile = run.Item2 + ".exitStatus";
                bool succeeded = File.Exists(statusFile) && File.ReadAllText(statusFile).Trim() == "5";
                if (!succeeded)
                    failed.Add(new VariantParallelProcessData { VariantName = run.Item1.VariantName });
                // The run's own files are not part of the asset (a failed run keeps its trace).
                File.Delete(run.Item2 + ".xml");
                File.Delete(statusFile);
                if (succeeded)
                    File.Delete(run.Item2 + ".trace");
                variantDone();
            }
            return failed;
        }

        /// <summary>The drawing's path without its extension.</summary>
        private static string BaseFileName(string dwgFile) => Path.Combine(Path.GetDirectoryName(dwgFile), Path.GetFileNameWithoutExtension(dwgFile));

        public static void AddVariantInformationToPublishOptions(int index, Variant variant, ref Publish2dDWGOptions options, bool isParallel, bool isPreview)
        {
            options.VariantIndex = index;
            options.VariantName = variant?.VariantName;
            options.VariantBlockName = variant?.BlockName;
            options.VariantParameters = variant == null ? null : new SerializableDictionary<string, string>(variant.Parameters.ToDictionary(p => p.Key, p => (string)p.Value));
            options.AssetVariantName = variant?.VariantName;
            options.AssetVariantBaseFileName = variant == null ? null
                : BaseFileName(PublishUtilitiesWrapper.Implementation.Get2dAssetVariantOutputDwgFilePath(options.AssetFamilyFolder, options.AssetName, variant.VariantName));
        }

        public static void ClearVariantSpecificInformationFromPublishOptions(ref Publish2dDWGOptions options)
        {
            options.VariantIndex = 0;
            options.VariantName = null;
            options.VariantBlockName = null;
            options.VariantParameters = null;
            options.AssetVariantName = null;
            options.AssetVariantBaseFileName = null;
        }
    }
}
