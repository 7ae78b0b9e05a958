using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Core.DwgResources;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Utils;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;

namespace Autodesk.Factory.DwgUtils
{
    /// <summary>
    /// Bridges asset instances in the drawing database and their managed property model, including
    /// the process station stored on that model.
    /// </summary>
    internal static class FDSAssetInstancePropertyExtensions
    {
        /// <summary>
        /// Converts an AutoCAD asset instance (innerBlockReference) object to a managed asset instance property model (FactoryAssetInstancePropertyModel).
        /// </summary>
        /// <param name="instanceObjectId">The object ID of the AutoCAD asset instance object.</param>
        /// <returns>If successful, a managed asset instance model. Otherwise, null.</returns>
        internal static FactoryAssetInstancePropertyModel BuildAssetInstancePropertyModel(this ObjectId instanceObjectId)
        {
            // The transaction is opened before the asset check, so a non-asset id returns null and
            // the transaction is disposed without a commit.
            using (Transaction tr = instanceObjectId.Database.TransactionManager.StartTransaction())
            {
                if (!instanceObjectId.IsAssetInstance())
                {
                    return null;
                }

                AutoCADFactoryDataModelUtility.EnsureAssetInstanceFactoryDataModelSchemaIsUpToDate((BlockReference)tr.GetObject(instanceObjectId, OpenMode.ForRead));

                // The schema upgrade runs before this read, so the stored property text is read in
                // the current schema form.
                string instancePropertyInfo = instanceObjectId.GetAssetInstancePropertyInfo(tr);
                FactoryAssetInstancePropertyModel fpropertyModel = null;
                if (!string.IsNullOrWhiteSpace(instancePropertyInfo))
                {
                    // Empty or whitespace-only property text yields null rather than a failed
                    // deserialization.
                    fpropertyModel = SerializableUtil.DeserializeFromString<FactoryAssetInstancePropertyModel>(instancePropertyInfo);
                }
                // Commit runs even on a plain read, so any change made by the schema upgrade is
                // kept.
                tr.Commit();

                return fpropertyModel;
            }
        }

        /// <summary>
        /// Updates the asset instance property model in AutoCAD DWG file.
        /// </summary>
        /// <param name="instanceObjectId">The object Id of the asset instance in AutoCAD DWG file</param>
        /// <param name="instancePropertyModel">The asset instance property model in managed code</param>
        /// <remarks>AutoCAD and Factory Design Suite uses a DWG file to store the asset instance property information.</remarks>
        internal static bool UpdateAssetInstancePropertyModel(this ObjectId instanceObjectId, FactoryAssetInstancePropertyModel instancePropertyModel)
        {
            if (instancePropertyModel == null)
            {
                // A null model is rejected before any database layers are unlocked or a
                // transaction is started.
                throw new System.ArgumentNullException("instancePropertyModel");
            }

            bool success = true;

            // Layers stay unlocked for the whole transaction and are restored on dispose, so
            // writing to an entity on a locked layer does not fail.
            using (new DwgUtils.UnlockDatabaseLayersUtility(instanceObjectId.Database))
            {
                using (Transaction tr = instanceObjectId.Database.TransactionManager.StartTransaction())
                {
                    if (!instanceObjectId.IsAssetInstance())
                    {
                        success = false;
                        // Returns false without committing, so nothing is written for an id that
                        // is not an asset instance.
                        return success;
                    }

                    AutoCADFactoryDataModelUtility.EnsureAssetInstanceFactoryDataModelSchemaIsUpToDate((BlockReference)tr.GetObject(instanceObjectId, OpenMode.ForRead));

                    // The whole model is written back as one string, replacing the stored property
                    // text.
                    instanceObjectId.SetAssetInstancePropertyInfo(tr, instancePropertyModel.SaveToString());

                    tr.Commit();
                }
            }
            return success;
        }

        #region Save / Load Process Data (not Metadata)

        public static void SaveProcessDataOnAssetInstance(this FactoryAssetInstancePropertyModel assetInstanceProperties,DMStation station)
        {
            // Passing true lets the process group be created if absent, so the station can be
            // stored on a fresh instance.
            var processPropGroup = assetInstanceProperties.ProcessPropertiesGroup(true);
            if (processPropGroup != null)
            {
                var sStation = SerializableUtil.SerializeToString(station);
                // The station is kept as a single serialized string under the "Station" key.
                processPropGroup.AddProperty("Station", sStation, string.Empty, PropertyDataType.String);
            }
        }

        public static DMStation LoadProcessDataFromAssetInstance(this FactoryAssetInstancePropertyModel assetInstanceProperties)
        {
            var processPropGroup = assetInstanceProperties.ProcessPropertiesGroup(false);
            if (processPropGroup != null)
            {
                var prop = processPropGroup.GetProperty("Station");
                // A missing or empty "Station" property means no process data, and null is
                // returned.
                if (prop != null && !string.IsNullOrEmpty(prop.Value))
                {
                    var station = SerializableUtil.DeserializeFromString<DMStation>(prop.Value);

                    // fixup station relationship
                    foreach (var op in station.Operations)
                    {
                        // Each operation's back-reference to its station is set again after
                        // deserialization, so every operation points at the same loaded station
                        // object.
                        op.Station = station;
                    }

                    return station;
                }
            }
            return null;
        }

        #endregion

    }
}
