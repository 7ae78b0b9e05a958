/*
 * Refreshes an asset folder's Family.xml with parameters read from its Inventor part or assembly.
 * It loads Family.xml, returns early unless the component is an .ipt or .iam, and then picks a
 * source. A component in the asset folder itself is preferred: it is read through
 * AssetFamilyReader and saved back. Failing that, copies must exist in both the Metric and
 * Imperial subfolders; each is read into its own per-unit file, and a combined family marked Both
 * is then saved. Exceptions are logged and swallowed, so callers get no failure signal.
 */
using System;
using System.IO;
using Autodesk.Factory.Core;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.AssetService.Utility;
using Autodesk.Factory.Core.Misc;
using Autodesk.Factory.Core.Utilities;
using Autodesk.Factory.Utils;
using Inventor;

namespace Autodesk.Factory.AssetUpdateAgent.FamilyUpdate
{
    internal class AssetFamilyUpdateUtil
    {
        public static void PopulateParametersInFamily(InventorServer inventorServer, string assetFolderPath)
        {
            // A null result means Family.xml could not be loaded, and the method returns silently
            // without touching any files.
            Family family = FamilySerializer.LoadFromFamilyXml(Path.Combine(assetFolderPath, "Family.xml"));
            if (family == null)
            {
                return;
            }

            string component = family.Component;
            FileInfo file = new FileInfo(component);
            // The comparisons ignore case, so "Bolt.IPT" continues while "Bolt.dwg" returns here.
            if (string.Compare(file.Extension, ".ipt", true) != 0
                && string.Compare(file.Extension, ".iam", true) != 0)
            {
                return;
            }

            String metricFolderPath = Path.Combine(assetFolderPath, "Metric");
            String imperialFolderPath = Path.Combine(assetFolderPath, "Imperial");

            string metricComponent = Path.Combine(metricFolderPath, component);
            string imperialComponent = Path.Combine(imperialFolderPath, component);
            string currentUnitComponent = Path.Combine(assetFolderPath, component);

            bool hasMetricComponent = File.Exists(metricComponent);
            bool hasImperialComponent = File.Exists(imperialComponent);
            bool hasCurrentUnitComponent = File.Exists(currentUnitComponent);

            try
            {
                // A component in the asset folder wins even when Metric and Imperial copies also
                // exist.
                if (hasCurrentUnitComponent)
                {
                    AssetFamilyReader reader = new AssetFamilyReader(inventorServer, assetFolderPath, currentUnitComponent);
                    Family newFamily = reader.Read();

                    // The family is saved to the FilePath carried by the reader's result, not to
                    // the Family.xml path combined above.
                    FileUtil.RemoveReadOnly(newFamily.FilePath);
                    FamilySerializer.SaveFamilyToXml(newFamily, newFamily.FilePath);
                }
                else if (hasMetricComponent && hasImperialComponent)
                {
                    AssetFamilyReader metricReader = new AssetFamilyReader(inventorServer, assetFolderPath, metricComponent);
                    Family metricFamily = metricReader.Read();
                    string metricfamilyxml = Path.Combine(metricFolderPath, "family.unit.metric.xml");
                    SaveUnitFamily(metricFamily, metricfamilyxml, UnitType.Metric);

                    AssetFamilyReader imperialReader = new AssetFamilyReader(inventorServer, assetFolderPath, imperialComponent);
                    Family imperialFamily = imperialReader.Read();
                    string imperialfamilyxml = Path.Combine(imperialFolderPath, "family.unit.imperial.xml");
                    SaveUnitFamily(imperialFamily, imperialfamilyxml, UnitType.Imperial);

                    //save to current family.xml
                    metricFamily.FamilyParameters = null;
                    // Parameters are cleared on the line above so the shared file holds none of
                    // the unit-specific values. This must happen after SaveUnitFamily, which was
                    // handed metricFamily.FamilyParameters; clearing first would write no
                    // parameters into the metric file.
                    metricFamily.Unit = UnitType.Both;
                    FileUtil.RemoveReadOnly(metricFamily.FilePath);
                    FamilySerializer.SaveFamilyToXml(metricFamily, metricFamily.FilePath);
                }
                else
                {
                    Logger.LogMessage("update Family.xml Error {0} ...", assetFolderPath);
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged, and the exception is not rethrown.
                Logger.LogMessage("update Family.xml exception: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Builds a fresh Family with the identity, version, directory and component fields and the
        /// parameters of realFamily, tagged with the given unit. LoadUnitSpecificParameters is set
        /// false, and the result is written with SerializableUtil rather than FamilySerializer.
        /// </summary>
        private static void SaveUnitFamily(Family realFamily, string targetDestination, UnitType unit)
        {
            Family family = new Family();
            family.Unit = unit;
            family.Id = realFamily.Id;
            family.SavedByVersion = realFamily.SavedByVersion;
            family.ConsumableByVersion = realFamily.ConsumableByVersion;
            family.DirectoryPath = realFamily.DirectoryPath;
            family.Component = realFamily.Component;
            family.LoadUnitSpecificParameters = false;
            family.FamilyParameters = realFamily.FamilyParameters;

            FileUtil.RemoveReadOnly(targetDestination);
            SerializableUtil.Save(family, targetDestination);
        }
    }
}
