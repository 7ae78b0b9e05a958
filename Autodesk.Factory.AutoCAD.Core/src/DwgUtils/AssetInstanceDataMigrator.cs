/*
 * Brings Factory asset data stored on DWG block references up to data version 2, and marks
 * attached Factory xrefs as sublayouts. EnsureAssetInstanceSchemaIsUpToDate handles one object: it
 * reads the stored version in its own transaction, then locks the active document and runs
 * MigrateAssetInstanceData in a second, committed transaction. MigrateAssetInstanceData picks the
 * steps by version: version 0 runs the FY2016 step and then the FY2017 step, and version 1 runs
 * only the FY2017 step. MigrateDatabaseAssetInstanceData walks model space in one open-close
 * transaction and reports whether anything was written.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Utils;
using System;
using System.Windows.Media.Media3D;
using FactoryMediaAutoCAD = Autodesk.Factory.AutoCAD.Core;
using HostApi = Autodesk.Factory.FactoryHost.Host;
using FactoryDWGModel = Autodesk.Factory.Models.API.FactoryDWGModel;

namespace Autodesk.Factory.DwgUtils
{
    public static class AssetInstanceDataMigrator
    {
        public static void EnsureAssetInstanceSchemaIsUpToDate(ObjectId objectId)
        {
            // The class test runs first, and && short-circuits, so IsDataMigrationRequired only
            // casts objects that really are block references.
            if (objectId.ObjectClass == RXObject.GetClass(typeof(BlockReference)) && objectId.IsDataMigrationRequired())
            {
                using (IDisposable documentLock = HostApi.HostApplicationUtility.LockActiveDocument("MigrateAssetDataToLatestVersion"))
                {
                    using (Transaction transaction = objectId.Database.TransactionManager.StartTransaction())
                    {
                        // The reference is opened for read only; each migration step upgrades it
                        // to write and downgrades it again around its own writes.
                        var assetReference = (BlockReference)transaction.GetObject(objectId, OpenMode.ForRead);
                        // No transaction is passed, so MigrateAssetInstanceData falls back to the
                        // top transaction, which here is the one just started.
                        assetReference.MigrateAssetInstanceData();
                        // Without this Commit, disposing the transaction would roll back
                        // everything the migration steps wrote.
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Any version other than 2 counts as needing migration, including unknown values such as
        /// 3. For those, MigrateAssetInstanceData returns false without changes, yet the caller
        /// still locks the document and commits.
        /// </summary>
        private static bool IsDataMigrationRequired(this ObjectId objectId)
        {
            using (Transaction transaction = objectId.Database.TransactionManager.StartTransaction())
            {
                var assetReference = (BlockReference)transaction.GetObject(objectId, OpenMode.ForRead);

                // The transaction is only read from and is disposed without Commit.
                return FactoryMediaAutoCAD.DwgResources.DwgAssetIdentifier.GetAssetInstanceDataVersion(assetReference.Id, transaction) != 2;
            }
        }

        //
        // Summary:
        //      Migrates raw DWG data from the current format to the latest implementation format. This method is safe to
        //      call for all old Factory DWG files in that it will ignore any unsupported asset instance references.
        //      
        // Parameter blockReference:
        //      The <see cref="BlockReference"/> that represents the Factory Asset Instance to be migrated to the current version's encoding.
        //      
        // Parameter transaction:
        //      The <see cref="Transaction"/> that the <paramref name="blockReference"/> is to be used in. Optional.
        //      
        // Returns:
        //      True if the <paramref name="blockReference"/> has been successfully updated from an older, unsupported format to the current
        //      format being used by the current version of the Factory API. False if not, primarily because the <paramref name="blockReference"/>
        //      already uses the latest format or because it is not actually a Factory Asset Instance type.
        public static bool MigrateAssetInstanceData(this BlockReference blockReference, Transaction transaction = null)
        {
            if (transaction == null)
            {
                transaction = blockReference.Database.TransactionManager.TopTransaction;
            }

            int dataVersion = FactoryMediaAutoCAD.DwgResources.DwgAssetIdentifier.GetAssetInstanceDataVersion(blockReference.Id, transaction);

            // Version 2 is current, so nothing is touched.
            if (dataVersion == 2)
            {
                return false;
            }

            // Example: version 0 first writes asset instance info from the family (FY2016), then
            // copies attribute text into property info (FY2017). The method returns true after
            // running the steps even if a step found nothing to write, such as an unknown family
            // or no attributes.
            switch (dataVersion)
            {
                case 0:
                    MigrateAssetDataToVersion_FY2016(blockReference, transaction);
                    MigrateAssetDataToVersion_FY2017(blockReference, transaction);
                    return true;
                case 1:
                    MigrateAssetDataToVersion_FY2017(blockReference, transaction);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Copies the text of the block's asset tag and descriptor attributes into the serialized
        /// property model stored on the block reference.
        /// </summary>
        private static void MigrateAssetDataToVersion_FY2017(BlockReference blockReference, Transaction transaction)
        {
            // A block without attributes has nothing to copy.
            if (blockReference.AttributeCollection.Count <= 0)
            {
                return;
            }

            string assetTag = null;
            string extendedAssetTag = null;
            string descriptor = null;
            string extendedDescriptor = null;

            // Erased attributes are skipped. If two attributes have the same annotation type, the
            // later one in the collection wins.
            foreach (ObjectId attrRefId in blockReference.AttributeCollection)
            {
                if (attrRefId.IsErased)
                {
                    continue;
                }

                var attribute = (AttributeReference) transaction.GetObject(attrRefId, OpenMode.ForRead);
                FactoryMediaAutoCAD.Utilities.EAnnotationType attrAnnotationType = FactoryMediaAutoCAD.Utilities.AnnotationUtils.GetAnnotationAttributeType(attribute);
                if (attrAnnotationType == FactoryMediaAutoCAD.Utilities.EAnnotationType.eAssetTag)
                {
                    // Multiline attributes keep their text in MTextAttribute.Contents rather than
                    // in TextString.
                    assetTag = attribute.IsMTextAttribute ? attribute.MTextAttribute.Contents : attribute.TextString;
                }
                else if (attrAnnotationType == FactoryMediaAutoCAD.Utilities.EAnnotationType.eAssetTagExtended)
                {
                    extendedAssetTag = attribute.IsMTextAttribute ? attribute.MTextAttribute.Contents : attribute.TextString;
                }
                else if (attrAnnotationType == FactoryMediaAutoCAD.Utilities.EAnnotationType.eDescriptor)
                {
                    descriptor = attribute.IsMTextAttribute ? attribute.MTextAttribute.Contents : attribute.TextString;
                }
                else if (attrAnnotationType == FactoryMediaAutoCAD.Utilities.EAnnotationType.eDescriptorExtended)
                {
                    extendedDescriptor = attribute.IsMTextAttribute ? attribute.MTextAttribute.Contents : attribute.TextString;
                }
            }

            // Property info is only read and rewritten when at least one annotation attribute was
            // found.
            if (assetTag != null || extendedAssetTag != null || descriptor != null || extendedDescriptor != null)
            {
                var bytes = FactoryMediaAutoCAD.DwgResources.DwgAssetIdentifier.GetAssetInstancePropertyInfo(blockReference.Id, transaction);
                FactoryAssetInstancePropertyModel instancePropertiesModel;
                // An existing serialized model is reused so that properties already stored on the
                // block are kept; a blank string starts a new model.
                if (!string.IsNullOrWhiteSpace(bytes))
                {
                    instancePropertiesModel = SerializableUtil.DeserializeFromString<FactoryAssetInstancePropertyModel>(bytes);
                }
                else
                {
                    instancePropertiesModel = FactoryAssetInstancePropertyModel.Create();
                }

                if (assetTag != null || extendedAssetTag != null)
                {
                    // The group is created whenever an attribute was found, even if its text is
                    // whitespace and so no property is added. For example, an asset tag of "  "
                    // yields an empty asset tag group.
                    PropertyGroup propGroup = instancePropertiesModel.AssetTagPropertiesGroup(createIfNotFound: true);
                    if (!string.IsNullOrWhiteSpace(assetTag))
                    {
                        propGroup.AddProperty("Asset Tag", assetTag, string.Empty, PropertyDataType.Text, true);
                    }
                    if (!string.IsNullOrWhiteSpace(extendedAssetTag))
                    {
                        propGroup.AddProperty("Extended Asset Tag", extendedAssetTag, string.Empty, PropertyDataType.Text, false);
                    }
                }

                if (descriptor != null || extendedDescriptor != null)
                {
                    PropertyGroup propGroup = instancePropertiesModel.DescriptorPropertiesGroup(createIfNotFound: true);
                    if (!string.IsNullOrWhiteSpace(descriptor))
                    {
                        propGroup.AddProperty("Descriptor", descriptor, string.Empty, PropertyDataType.Text, true);
                    }
                    if (!string.IsNullOrWhiteSpace(extendedDescriptor))
                    {
                        propGroup.AddProperty("DescriptorExt", extendedDescriptor, string.Empty, PropertyDataType.Text, false);
                    }
                }

                // Lock, upgrade to write, store, then downgrade, so the reference is left open for
                // read as the caller had it.
                using (IDisposable documentLock = HostApi.HostApplicationUtility.LockActiveDocument("MigrateAssetDataToLatestVersion"))
                {
                    blockReference.UpgradeOpen();
                    FactoryMediaAutoCAD.DwgResources.DwgAssetIdentifier.SetAssetInstancePropertyInfo(blockReference.Id, transaction, instancePropertiesModel.SaveToString());
                    blockReference.DowngradeOpen();
                }
            }
        }

        /// <summary>
        /// Looks up the asset family by the GUID stored on the block and writes asset instance info
        /// for it. When the search returns no family, nothing is written.
        /// </summary>
        private static void MigrateAssetDataToVersion_FY2016(BlockReference blockReference, Transaction transaction)
        {
            Guid assetFamilyGuid = FactoryMediaAutoCAD.DwgResources.DwgAssetIdentifier.GetAssetFamilyById(blockReference.Id, transaction);
            Family assetFamily = FactoryCore.AssetDataService.SearchResult(assetFamilyGuid);

            if (assetFamily != null)
            {
                using (IDisposable documentLock = HostApi.HostApplicationUtility.LockActiveDocument("MigrateAssetDataToLatestVersion"))
                {

                    blockReference.UpgradeOpen();
                    // The block's geometric extents are converted to a Rect3D and passed through
                    // ToCM with the block's database. The transform is the identity matrix, and
                    // the five optional arguments are left null.
                    FactoryMediaAutoCAD.DwgResources.DwgAssetIdentifier.SetAssetInstanceInfo(
                        blockReference.Id,
                        transaction,
                        assetFamily,
                        blockReference.GeometricExtents.ToRect3D().ToCM(blockReference.Database),
                        Matrix3D.Identity,
                        null,
                        null,
                        null,
                        null,
                        null,
                        runtimeUpdate: true);

                    blockReference.DowngradeOpen();
                }
            }
        }

        public static bool MigrateDatabaseAssetInstanceData(Database database)
        {
            // A null database is rejected up front instead of failing later on its transaction
            // manager.
            if (database ==  null)
            {
                throw new ArgumentNullException("database");
            }

            bool wereModificationsSaved = false;

            // One open-close transaction covers the whole scan and is passed explicitly to every
            // helper that takes a transaction.
            using (Transaction transaction = database.TransactionManager.StartOpenCloseTransaction())
            {
                var blockTable = (BlockTable) transaction.GetObject(database.BlockTableId, OpenMode.ForRead);

                foreach (ObjectId entityId in (BlockTableRecord) transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead))
                {
                    // Checking the object class avoids opening entities that are not block
                    // references.
                    if (entityId.ObjectClass != RXObject.GetClass(typeof(BlockReference)))
                    {
                        continue;
                    }

                    var blockReference = transaction.GetObject(entityId, OpenMode.ForRead) as BlockReference;
                    // References without a block table record are skipped.
                    if (blockReference == null || blockReference.BlockTableRecord == ObjectId.Null)
                    {
                        continue;
                    }

                    // Asset instances are migrated and then never considered as xrefs.
                    if (FactoryMediaAutoCAD.DwgResources.DwgAssetIdentifier.IsAssetInstance(blockReference))
                    {
                        if (blockReference.MigrateAssetInstanceData(transaction))
                        {
                            wereModificationsSaved = true;
                        }

                        continue;
                    }

                    var blockTableRecord = (BlockTableRecord) transaction.GetObject(blockReference.BlockTableRecord, OpenMode.ForRead);
                    // Only loaded, attached (non-overlay) xrefs that carry no Rep3d xdata go on to
                    // the sublayout check.
                    if (!blockTableRecord.IsFromExternalReference || blockTableRecord.IsFromOverlayReference || blockTableRecord.IsUnloaded || blockReference.GetXDataForApplication(LayoutUtils.Rep3dAppName) != null)
                    {
                        continue;
                    }

                    string layoutId = string.Empty;
                    string layoutName = string.Empty;
                    // References that already have sublayout info are skipped, so running the scan
                    // again does not assign a second layout id.
                    if (FactoryMediaAutoCAD.Utilities.SubLayoutUtils.GetFactorySublayoutInfo(blockReference.Id, transaction, out layoutId, out layoutName))
                    {
                        continue;
                    }

                    // The xref becomes a sublayout only if its database holds a Factory models
                    // container. It then gets a fresh GUID as layout id and the xref block name as
                    // layout name.
                    Database xrefDB = blockTableRecord.GetXrefDatabase(populateHostDwgDemandLoadId: true);
                    if (xrefDB != null && FactoryDWGModel.HasModelsContainer(xrefDB))
                    {
                        layoutId = Guid.NewGuid().ToString();
                        layoutName = blockTableRecord.Name;
                        FactoryMediaAutoCAD.Utilities.SubLayoutUtils.SetFactorySublayoutInfo(blockReference.Id, transaction, layoutId, layoutName);
                        wereModificationsSaved = true;
                    }

                }

                // One commit at the end persists both the asset migrations and the new sublayout
                // info.
                transaction.Commit();
            }

            // True if at least one asset instance was migrated or one xref was marked as a
            // sublayout.
            return wereModificationsSaved;
        }
    }
}
