/*
 * Generates Inventor-derived asset instances inside the current process and returns them keyed by
 * each request's InstanceID. CreateInstance wraps one request and delegates to CreateInstances.
 * CreateInstances validates every request against the asset library, builds one
 * AssetInstanceOptions per request, and hands the whole list to
 * InstanceUtils.CreateAssetInstanceParallel with CreateInstancesInProcess as the worker. Results
 * come back as a list and are matched to requests by position. Any exception stops the batch and
 * returns the dictionary as filled so far, which is empty unless the failure happens during that
 * matching.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

using Autodesk.Factory.Collections;
using Autodesk.Factory.Common;
using Autodesk.Factory.AssetLibrary;
using Autodesk.Factory.Core.AssetInstance;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Dwg;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.FactoryApiCurrency;
using Autodesk.Factory.FactoryApiCurrency.AssetLibrary;

namespace Autodesk.Factory.Design.AssetInstance
{
    /// <summary>
    /// Inprocess instance generator
    /// This class should only be instantiated in the process of the current application.
    /// Also note the process will be blocked until an instance is generated
    /// </summary>
    public class InProcessInstanceGenerator : IInstanceGenerator
    {
        #region Properties
        /// <summary>
        /// Gets or sets the LibraryPaths
        /// </summary>
        public string[] LibraryPaths { get; set; }

        /// <summary>
        /// Gets or sets the lowest required release number
        /// </summary>
        public int LowestRequiredRelease { get; set; }
        #endregion // Properties

        #region IInstanceGenerator members
        /// <summary>
        /// Main method for generating instance
        /// </summary>
        /// <param name="instanceServiceOptions">options used for generating the instance</param>
        /// <returns>an instance representing the generated Inventor instance, or null if failed</returns>
        public IRepresentationInstance CreateInstance(AssetInstanceServiceOptions instanceServiceOptions)
        {
            // Wraps the single request in a one-item list so it takes the same validation and
            // generation path as a batch.
            List<AssetInstanceServiceOptions> instanceServices = new List<AssetInstanceServiceOptions>();
            instanceServices.Add(instanceServiceOptions);

            IDictionary<string, IRepresentationInstance> instances = CreateInstances(instanceServices);

            // A failed batch returns an empty dictionary rather than throwing, so a missing key is
            // the only failure signal here and yields null.
            if (instances != null && instances.ContainsKey(instanceServiceOptions.InstanceID))
            {
                return instances[instanceServiceOptions.InstanceID];
            }
            return null;
        }

        public IDictionary<string, IRepresentationInstance> CreateInstances(IList<AssetInstanceServiceOptions> instanceServiceOptions)
        {
            // Created before the try so the catch can return it; it is filled only after
            // generation has produced results.
            IDictionary<string, IRepresentationInstance> result = new Dictionary<string, IRepresentationInstance>();
            try
            {
                // All work runs inside this helper's using scope, so its Dispose runs whether
                // generation finishes or throws.
                using (Autodesk.Factory.DwgUtils.ResetWorkingDatabaseHelper resetWorkingDb = new Autodesk.Factory.DwgUtils.ResetWorkingDatabaseHelper())
                {
                    // 1) create a set of instance options to be passed to the API
                    List<AssetInstanceOptions> instanceOpts = new List<AssetInstanceOptions>();
                    foreach (AssetInstanceServiceOptions consumeOptions in instanceServiceOptions)
                    {
                        // Any invalid request throws, and the catch below turns that into an empty
                        // result for the whole batch, not a skipped item.
                        if (consumeOptions == null)
                        {
                            throw new ArgumentNullException("instanceGeneratorOptions");
                        }
                        if (consumeOptions.AssetID == Guid.Empty)
                        {
                            throw new ArgumentNullException("assetID");
                        }
                        if (consumeOptions.Format == null)
                        {
                            throw new ArgumentNullException("format");
                        }
                        // Only Inventor-derived formats pass; whatever format was requested, the
                        // source file is the asset's Inventor representation fetched next.
                        if (!Library.IsInventorDerivedFormat(consumeOptions.Format))
                        {
                            throw new InvalidOperationException(Autodesk.Factory.Design.Properties.Resources.CREATE_INSTANCE_INVALID_FORMAT);
                        }

                        IRepresentationDefinition assetRep = Library.GetAssetRepresentationDefinition(consumeOptions.AssetID, FactoryApiWellKnownFormats.InventorFormat);
                        if (assetRep == null)
                        {
                            throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Could not get asset representation for asset {0}!", consumeOptions.AssetID));
                        }

                        string assetRepPath = assetRep.RootContentPiece.AbsolutePath;
                        // The representation must exist on disk, not just in the library record; a
                        // missing file fails the batch.
                        if (!System.IO.File.Exists(assetRepPath))
                        {
                            throw new System.IO.FileNotFoundException(string.Format(CultureInfo.CurrentCulture, "Inventor asset file {0} doesn't exist!", assetRepPath));
                        }

                        // Fills in the library's default folder for the format, writing it back
                        // into the caller's options object.
                        if (string.IsNullOrEmpty(consumeOptions.InstanceFileTargetFolder))
                        {
                            consumeOptions.InstanceFileTargetFolder = Library.GetDefaultInstanceFolder(consumeOptions.Format);
                        }

                        // For the DWG format, use the asset's DWG representation as instantiator file if it exists
                        string dwgInstantiatorFile = null;
                        // Only for DWG output is the asset's own DWG file passed as the
                        // instantiator, and only when it exists on disk; otherwise null is passed.
                        if (consumeOptions.Format == FactoryApiWellKnownFormats.DWGFormat)
                        {
                            IRepresentationDefinition instantiatorRep = Library.GetAssetRepresentationDefinition(consumeOptions.AssetID, FactoryApiWellKnownFormats.DWGFormat);
                            if (instantiatorRep != null && System.IO.File.Exists(instantiatorRep.RootContentPiece.AbsolutePath))
                            {
                                dwgInstantiatorFile = instantiatorRep.RootContentPiece.AbsolutePath;
                            }
                        }

                        // Compose the parameters from the consumeOptions
                        SerializableDictionary<string, string> sDict = new SerializableDictionary<string, string>();
                        if (consumeOptions.Parameters != null)
                        {
                            // Copies parameters into a new dictionary; a later entry with an
                            // existing key overwrites the earlier value instead of throwing.
                            consumeOptions.Parameters.ToList().ForEach(p => sDict[p.Key] = p.Value);
                        }

                        // In order to properly handle "specialzed" formats, we need the family meta as well
                        Family family = FactoryCore.AssetDataService.SearchResult(consumeOptions.AssetID);
                        AssetInstanceOptions instanceOption = Autodesk.Factory.AssetLibrary.Utilities.InstanceUtils.ConstructInstanceOptions(family, consumeOptions.AssetID, consumeOptions.Format, assetRepPath, dwgInstantiatorFile, consumeOptions.InstanceFileTargetFolder, sDict, consumeOptions.Properties, null/*Publish2dDWGOptions*/, consumeOptions.NPLSModel);
                        // Requests a new instance when the family's version, as an integer, is
                        // below LowestRequiredRelease. For example, a family value of 3 with
                        // LowestRequiredRelease 5 gives 3 < 5, which is true; with the default of
                        // 0, any non-negative value gives false.
                        instanceOption.GenerateNewInstance = (int)family.ConsumableByVersionEnum < LowestRequiredRelease;

                        // Generate nwc for this instance
                        instanceOption.NWCOption.GenerateNWC = true;
                        // Every instance also requests NWC output, generated asynchronously and
                        // without forcing regeneration.
                        instanceOption.NWCOption.IsSynchronous = false;
                        instanceOption.NWCOption.ForceRegenerate = false;
                        instanceOpts.Add(instanceOption);
                    }

                    // The matching loop below relies on the results coming back in the same order
                    // and count as instanceOpts.
                    IList<IRepresentationInstance> results = Autodesk.Factory.AssetLibrary.Utilities.InstanceUtils.CreateAssetInstanceParallel(instanceOpts, CreateInstancesInProcess);

                    // match outputs to their corresponding inputs
                    int index = 0;
                    foreach (AssetInstanceServiceOptions opts in instanceServiceOptions)
                    {
                        // Pairs by position, so the n-th request gets the n-th result. A repeated
                        // InstanceID makes Add throw, and too few results throw on the index; both
                        // end in the catch with the pairs added so far.
                        result.Add(opts.InstanceID, results[index]);
                        ++index;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is traced; callers see the failure as missing keys.
                Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Some error happens when create instance inside InProcessInstanceGenerator: {0}.", ex.Message));
                return result;
            }

            return result;
        }

        /// <summary>
        /// Worker passed to CreateAssetInstanceParallel: it generates each option in turn with one
        /// shared InstanceUtility and returns the results in input order.
        /// </summary>
        private static List<IRepresentationInstance> CreateInstancesInProcess(List<AssetInstanceOptions> instanceOpts)
        {
            List<IRepresentationInstance> result = new List<IRepresentationInstance>();

            InventorFactoryUtility.InstanceUtility InventorUtil = new InventorFactoryUtility.InstanceUtility();

            foreach (AssetInstanceOptions InstanceOption in instanceOpts)
            {
                //Process the instance generation
                List<string> otherFiles = null;
                // Returns the instance file path and fills otherFiles through the ref argument,
                // which starts as null.
                string instanceFilePath = InventorUtil.GenerateAssetInstance(InstanceOption, ref otherFiles);

                // Compose an IRepresentationInstance and add it to the result list
                IRepresentationInstance repInstance = Autodesk.Factory.AssetLibrary.Utilities.InstanceUtils.ConstructAssetInstance(InstanceOption.FamilyId, new ReadOnlyDictionary<string, string>(InstanceOption.Parameters.ToDictionary(p => p.Name, p => p.Value)), instanceFilePath, otherFiles);
                result.Add(repInstance);
            }

            return result;
        }
        #endregion // IInstanceGenerator members
    }
}
