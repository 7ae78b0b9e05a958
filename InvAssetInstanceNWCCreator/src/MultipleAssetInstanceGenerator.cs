/*
 * Converts an explicit list of .iam/.ipt paths into NWC output through OutputNWCUtility.
 * PreConvert rejects a null or empty list, and DoConvert filters it down to distinct existing
 * files that still need output. The filtered list reaches the utility either as one path or as a
 * temporary text file with one path per line. The ForceGenerateNWC flag from the base class
 * decides whether files that already have a sibling .nwc are converted again.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

using Autodesk.Factory.Common.Utility;
using System;


namespace InvAssetInstanceNWCCreator
{
    public class MultipleAssetInstanceGenerator : NwcGeneratorBase
    {
        public MultipleAssetInstanceGenerator(IEnumerable<string> assetInstancesFilePaths)
        {
            AssetInstancesFilePaths = assetInstancesFilePaths;
        }

        /// <summary>
        /// The protected setter lets subclasses fill the list after construction, as the folder
        /// generator does in its PreConvert.
        /// </summary>
        public IEnumerable<string> AssetInstancesFilePaths { get; protected set; }

        protected override bool PreConvert()
        {
            // Count() enumerates a lazy sequence; a null list, as returned for a missing list
            // file, stops the run here.
            return (AssetInstancesFilePaths != null && (AssetInstancesFilePaths.Count() != 0));
        }

        protected override void DoConvert()
        {
            ProcessMultipleAssetInstances(FilterUniqueAssetInstance(AssetInstancesFilePaths, ForceGenerateNWC));
        }

        private IList<string> FilterUniqueAssetInstance(IEnumerable<string> assetInstances, bool bForceNwcGeneration)
        {
            List<string> uniqueAssetInstances = new List<string>();

            // Sorting by extension puts .iam ahead of .ipt, and GroupBy on the full path collapses
            // exact (case-sensitive) duplicates in first-seen order; e.g. [a.ipt, b.iam, a.ipt]
            // becomes [b.iam, a.ipt].
            var elements = assetInstances.OrderBy(element => Path.GetExtension(element))
                .GroupBy(element => element);

            // Each group key is one distinct path; missing files are skipped, and unless forcing,
            // so is any file whose same-named .nwc in the same folder (via Path.ChangeExtension)
            // already exists.
            foreach (var element in elements)
            {
                // key is file path for asset instance
                var assetInstanceFilePath = element.Key;

                // checking file path validation
                if (!File.Exists(assetInstanceFilePath))
                    continue;

                // checking asset instance's nwc is existing or not
                if (!bForceNwcGeneration && File.Exists(Path.ChangeExtension(assetInstanceFilePath, "nwc")))
                    continue;

                uniqueAssetInstances.Add(assetInstanceFilePath);
            }

            return uniqueAssetInstances;
        }

        /// <summary>
        /// Empty input is a no-op, so no utility call and no temporary file happen.
        /// </summary>
        private static void ProcessMultipleAssetInstances(IList<string> uniqueAssetInstances)
        {
            if (null == uniqueAssetInstances || uniqueAssetInstances.Count == 0)
                return;

            try
            {
                string strInputAssetInstanceStat = null;
                bool bNeedDeleteFile = false;
                // A single file is passed straight to the utility, so no temporary list is written
                // or deleted.
                if (1 == uniqueAssetInstances.Count)
                {
                    bNeedDeleteFile = false;
                    strInputAssetInstanceStat = uniqueAssetInstances[0];
                }
                else
                {
                    // The list goes into the FactoryAssetInstanceNWC folder under the temp path,
                    // which is created here when missing.
                    strInputAssetInstanceStat = Path.Combine(Path.GetTempPath(), "FactoryAssetInstanceNWC", Guid.NewGuid().ToString() + ".txt");
                    bNeedDeleteFile = true;
                    Directory.CreateDirectory(Path.GetDirectoryName(strInputAssetInstanceStat));
                    // A GUID file name keeps concurrent runs from sharing one list file; paths are
                    // written one per line.
                    using (StreamWriter file = new StreamWriter(strInputAssetInstanceStat))
                    {
                        foreach (string path in uniqueAssetInstances)
                            file.WriteLine(path);
                        file.Close();
                    }
                }
                // The same inputAssetInstancesPath argument receives either a single asset path or
                // the path of the text list, depending on the count above.
                new OutputNWCUtility(inputAssetInstancesPath: strInputAssetInstanceStat).CreateNWCModel();

                // The temporary list is removed only after CreateNWCModel returns.
                if (bNeedDeleteFile)
                    File.Delete(strInputAssetInstanceStat);
            }
            catch (Exception e)
            {
                // Failures are only traced, so callers never see an exception from this method.
                System.Diagnostics.Trace.WriteLine("ProcessMultipleAssetInstances throws " + e.Message);
            }
        }

    }
}
