/*
 * Implements IFactoryModelUtility over Inventor documents, translating between assembly documents
 * and component occurrences on one side and the factory data model on the other. Reading a layout
 * builds a FactoryModel whose layout domain is filled by the entity handlers registered for
 * Inventor, plus optional Process and MFA domains stored in the document. Per-instance property
 * edits are read-modify-write: the stored property model is read through FactoryData, changed in
 * memory, then written back whole. Adds, updates and deletes of assets, layers and floors are
 * forwarded to the registered handlers. After asset changes, connections are inferred for the
 * touched assets when the auto-infer setting is on.
 */
using Inventor;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using FDM_InventorAPI;
using Autodesk.Factory.Core.Data.Exceptions;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Core.Data.Interfaces;
using System.Globalization;
using Autodesk.Factory.Core.DataModel;
using System.IO;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Autodesk.Factory.Core.FDMUtils;
using Autodesk.Factory.Core.Utilities;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.AssetVariant.Utilities;
using Autodesk.Factory.FactoryHost;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Autodesk.Factory.Core.Misc;
using Property = Autodesk.Factory.Core.Data.FactoryDataModel.Property;
using Path = System.IO.Path;
using File = System.IO.File;

namespace Autodesk.Factory.InventorFDMUtility
{
    using FactoryCommonUtility = Autodesk.Factory.Core.Utilities.Common;
    /// <summary>
    /// This class implements the IFactoryModelUtility interface as a way to manage 
    /// the Inventor Factory Data Model. It encapsulates and behind the scenes actually
    /// uses the FDM_InventorAPI.FactoryData class implementation.
    /// </summary>
    public class InventorFactoryDataModelUtility : IFactoryModelUtility
    {
        /// <summary>
        /// Entry point for reading a layout: validates that the entity is an Inventor assembly
        /// document, runs the schema check, then builds the model. domainTypes defaults to Layout
        /// only, so callers wanting Process or MFA data must pass those flags.
        /// </summary>
        public FactoryModel GetFactoryModelFromCADLayout(object entity, DomainType domainTypes = DomainType.Layout)
        {
            var inventorDocument = entity as Document;
            if (inventorDocument == null)
                throw new FactoryDataModelException(string.Format("Object passed into ReadFactoryModelFromCADLayout routine is not an Inventor Document. Is it '{0}'", entity.GetType().FullName));

            // This check also guarantees that the later cast to AssemblyDocument in
            // CreateFactoryLayoutModel succeeds; part or drawing documents are rejected here with
            // the file name in the message.
            if (inventorDocument.DocumentType != DocumentTypeEnum.kAssemblyDocumentObject)
            {
                throw new FactoryDataModelException(string.Format(CultureInfo.CurrentCulture,
                    "Object passed into ReadFactoryModelFromCADLayout routine is not an Inventor Assembly Document: {0}", inventorDocument.FullFileName));
            }

            // Ensure that model has latest version of factory data model.
            if (FDM_InventorAPI.FactoryData.EnsureDocumentFactoryDataModelSchemaIsUpToDate(inventorDocument))
            {
                // It needs to be upgraded to latest for this model to function properly
            }

            // The schema check above runs for its side effect only; whatever it returns, the build
            // continues along the same path.
            return BuildFactoryDataModel(inventorDocument, domainTypes);
        }

        /// <summary>
        /// Upgrades a native CAD object to a Factory Model instance constructed out of the native CAD object passed into the call.
        /// </summary>
        /// <param name="nativeCADInstanceEntity">Native CAD Object - An instance ready to be upgraded to a Factory Entity</param>
        /// <param name="familyId">
        /// The family ID for the upgraded instance.
        /// </param>
        /// <returns>If successful, returns a new Factory Asset. Null otherwise.</returns>
        public FactoryAssetInstanceModel UpgradeNativeObjectToFactoryInstance(object nativeCADInstanceEntity, string familyId)
        {
            // Only a ComponentOccurrence can be upgraded; any other object type raises
            // FactoryDataModelException.
            var nativeCADInstAsComponentOccurrence = nativeCADInstanceEntity as ComponentOccurrence;
            if (nativeCADInstAsComponentOccurrence == null)
                throw new FactoryDataModelException($"Object passed into UpgradeNativeObjectToFactoryInstance routine is not an Inventor ComponentOccurrence. Is it '{nativeCADInstanceEntity.GetType().FullName}'");

            // Builds a fresh model from the occurrence with empty variant ID, empty parameter
            // lists and a new property model, with family data taken from the asset service rather
            // than from the occurrence.
            FactoryAssetInstanceModel factoryInst = CreateInstanceModelForNativeInstance(nativeCADInstAsComponentOccurrence, familyId);

            // Uses the same two flag values as UpdateAssetInstanceToLatestVersion below, so
            // upgrading a native object and updating an existing instance go through one code
            // path.
            bool bSuccess = FDM_InventorAPI.FactoryData.UpdateAssetInstanceToLatestVersion(factoryInst, false, true);

            // A failed update discards the built model and yields null rather than a half-upgraded
            // instance.
            return bSuccess ? factoryInst : null;
        }

        /// <summary>
        /// Unlike GetFactoryModelFromCADLayout, a non-assembly document is not an error here: it
        /// simply reports false.
        /// </summary>
        public bool EnsureLayoutDocumentFactoryDataModelSchemaIsUpToDate(object entity)
        {
            var inventorDocument = entity as Document;
            if (inventorDocument == null)
                throw new FactoryDataModelException($"Object passed into EnsureLayoutDocumentFactoryDataModelSchemaIsUpToDate routine is not an Inventor Document. Is it '{entity.GetType().FullName}'");

            if (inventorDocument.DocumentType != DocumentTypeEnum.kAssemblyDocumentObject)
                return false;

            // Ensure that model has latest version of factory data model.
            bool bNeedsSave = FDM_InventorAPI.FactoryData.EnsureDocumentFactoryDataModelSchemaIsUpToDate(inventorDocument);
            if (bNeedsSave)
            {
                // It needs to be upgraded to latest for this model to function properly
                // But we cannot save the document here
            }
            // The flag is handed back so the caller, which can save, decides whether to persist
            // the upgraded schema.
            return bNeedsSave;
        }

        /// <summary>
        /// Upgrades an existing asset instance to the latest asset version.
        /// </summary>
        /// <param name="assetInstance">A model constructed from upgraded asset.</param>
        /// <returns>If successful, returns true.</returns>
        public bool UpdateAssetInstanceToLatestVersion(FactoryAssetInstanceModel assetInstance)
        {
            // Thin pass-through; the boolean result of FactoryData is returned unchanged.
            return FDM_InventorAPI.FactoryData.UpdateAssetInstanceToLatestVersion(assetInstance, false, true);
        }

        /// <summary>
        /// Pass-through to FactoryData; the returned flag comes straight from that call.
        /// </summary>
        public bool UpdateAssetInstanceLayer(FactoryAssetInstanceModel instance)
        {
            return FDM_InventorAPI.FactoryData.UpdateAssetInstanceLayer(instance);
        }

        /// <summary>
        /// Strict single-occurrence reader: throws for anything that is not an occurrence or not a
        /// factory asset, whereas GetAssetInstanceModels skips such entries.
        /// </summary>
        public FactoryAssetInstanceModel GetAssetInstanceModel(object nativeCADInstanceEntity)
        {
            var nativeCADInstAsComponentOccurrence = nativeCADInstanceEntity as ComponentOccurrence;
            if (nativeCADInstAsComponentOccurrence == null)
                throw new FactoryDataModelException(string.Format("Object passed into GetAssetInstanceModel routine is not an Inventor ComponentOccurrence. Is it '{0}'", nativeCADInstanceEntity.GetType().FullName));

            // The asset test runs before the schema check so that non-asset occurrences never
            // trigger work on their parent layout.
            if (!FDM_InventorAPI.FactoryData.GetOccurrenceIsFactoryAsset(nativeCADInstAsComponentOccurrence))
            {
                throw new FactoryDataModelException(string.Format(CultureInfo.CurrentCulture,
                    "Object passed into GetAssetInstanceModel routine is not a Factory Asset: {0}", nativeCADInstAsComponentOccurrence.Name));
            }

            // Schema check on the layout that owns the occurrence, so the attributes read next are
            // in the current format; the result does not change the path taken.
            if (FDM_InventorAPI.FactoryData.EnsureOccurrenceParentLayoutFactoryDataModelSchemaIsUpToDate(nativeCADInstAsComponentOccurrence))
            {
                // It needs to be upgraded to latest for this model to function properly
            }

            // Builds the full model including key and non-key parameters, instance properties,
            // NPLS data and the properties evaluator.
            return CreateAssetInstanceModel(nativeCADInstAsComponentOccurrence);
        }

        /// <summary>
        /// Delegates deletion to the asset handler of the current host registry; models are passed
        /// as a plain FactoryEntity list.
        /// </summary>
        public void DeleteAssetInstances(object targetDocumentEntity, IList<FactoryAssetInstanceModel> instances, Action progressTicker = null)
        {
            var assetInstanceHandler = EntityHandlerRegistry.CurrentHostHandlerRegistry.GetHandler(typeof (FactoryAssetInstanceModel));
            assetInstanceHandler.DeleteEntities(targetDocumentEntity, instances.Cast<FactoryEntity>().ToList());
        }

        /// <summary>
        /// This routine gets the Asset instance properties - and additional supporting information - to allow the modeler to rebuild the proper instance if need be.
        /// </summary>
        /// <param name="nativeCADInstanceEntity">An native Inventor Componen Occurrence object to get the properties for.</param>
        /// <returns>Whether or not the instance properties were read.</returns>
        private FactoryAssetInstancePropertyModel GetAssetInstanceProperties(object nativeCADInstanceEntity)
        {
            // Reads only the stored property model, without the factory-asset test or schema check
            // that GetAssetInstanceModel performs. Callers treat a null result as nothing to edit.
            if (nativeCADInstanceEntity == null) throw new ArgumentNullException("nativeCADInstanceEntity");
            var nativeCADInstAsComponentOccurrence = nativeCADInstanceEntity as ComponentOccurrence;
            if (nativeCADInstAsComponentOccurrence == null)
                throw new FactoryDataModelException($"Object passed into GetAssetInstanceProperties routine is not an Inventor ComponentOccurrence. Is it '{nativeCADInstanceEntity.GetType().FullName}'");

            // The returned model is the in-memory copy that Add and Delete change and then write
            // back with SetAssetInstancePropertyModel.
            return FDM_InventorAPI.FactoryData.GetAssetInstancePropertyModel(nativeCADInstAsComponentOccurrence);
        }

        /// <summary>
        /// Add an asset property to the existing asset properties list on a native CAD object component occurrence.
        /// </summary>
        /// <param name="nativeCADInstanceEntity">Native CAD object to add the property to.</param>
        /// <param name="groupName">The group into which to add the property. This is used to create an encapsulation for properties.</param>
        /// <param name="property">The property to add</param>
        /// <returns>Whether or not the instance property value was added/updated sucessfully</returns>
        public bool AddAssetInstanceProperty(object nativeCADInstanceEntity, string groupName, Property property)
        {
            // Empty group names are rejected with the same ArgumentNullException as null ones.
            if (nativeCADInstanceEntity == null) throw new ArgumentNullException("nativeCADInstanceEntity");
            if (string.IsNullOrEmpty(groupName)) throw new ArgumentNullException("groupName");
            if (property == null) throw new ArgumentNullException("property");
            var nativeCADInstAsComponentOccurrence = nativeCADInstanceEntity as ComponentOccurrence;
            if (nativeCADInstAsComponentOccurrence == null) throw new FactoryDataModelException("Object passed into AddAssetInstanceProperty routine is not an Inventor ComponentOccurrence.");

            bool bSuccess = false;

            // Read-modify-write: the whole property model is loaded, one group is changed, and the
            // whole model is stored again.
            var instancePropertiesModel = this.GetAssetInstanceProperties(nativeCADInstanceEntity);
            if (instancePropertiesModel != null)
            {
                // Group names match exactly with InvariantCulture comparison, so case must agree;
                // "Electrical" does not find "electrical".
                var group = instancePropertiesModel.InstancePropertyGroups.Find((p) => string.Compare(p.InvariantName, groupName, StringComparison.InvariantCulture) == 0);
                if (group == null)
                {
                    // A missing group is created as editable and attached to the model; it is only
                    // persisted if the property below is actually added.
                    group = new PropertyGroup() { InvariantName = groupName, PropertySetEditable = true };
                    instancePropertiesModel.InstancePropertyGroups.Add(group);
                }

                // Adding is insert-only: a property whose invariant name already exists in the
                // group leaves the model untouched and the method returns false.
                if (!group.Properties.Any((p) => string.Compare(p.InvariantName, property.InvariantName, StringComparison.InvariantCulture) == 0))
                {
                    group.AddProperty(property);

                    // The write happens only on a real change, so a duplicate add does not touch
                    // the occurrence's stored data.
                    FDM_InventorAPI.FactoryData.SetAssetInstancePropertyModel(nativeCADInstAsComponentOccurrence, instancePropertiesModel);
                    bSuccess = true;
                }
            }

            // False covers both a missing stored property model and a duplicate property name.
            return bSuccess;
        }

        /// <summary>
        /// Update an asset property to the existing asset properties list on a native CAD object component occurrence.
        /// </summary>
        /// <param name="nativeCADInstanceEntity">Native CAD object to update the property on.</param>
        /// <param name="groupName">The group in which the property lives.</param>
        /// <param name="property">The property to update.</param>
        /// <returns><c>true</c> if configuration property was updated, otherwise false.</returns>
        public bool UpdateAssetInstanceProperty(object nativeCADInstanceEntity, string groupName, Property property)
        {
            // Validation mirrors AddAssetInstanceProperty so a single-property update fails the
            // same way before any work is done.
            if (nativeCADInstanceEntity == null) throw new ArgumentNullException("nativeCADInstanceEntity");
            if (string.IsNullOrEmpty(groupName)) throw new ArgumentNullException("groupName");
            if (property == null) throw new ArgumentNullException("property");
            var nativeCADInstAsComponentOccurrence = nativeCADInstanceEntity as ComponentOccurrence;
            if (nativeCADInstAsComponentOccurrence == null) throw new FactoryDataModelException("Object passed into UpdateAssetInstanceProperty routine is not an Inventor ComponentOccurrence.");

            // Wraps the single property as a one-entry map so single and batch updates share one
            // implementation.
            Dictionary<string, List<Property>> groupsAndProperties = new Dictionary<string, List<Property>>();
            groupsAndProperties.Add(groupName, new List<Property>() { property });
            return UpdateAssetInstanceProperties(nativeCADInstanceEntity, groupsAndProperties);
        }

        /// <summary>
        /// Update an asset property to the existing asset properties list on a native CAD object component occurrence.
        /// </summary>
        /// <param name="nativeCADInstanceEntity">Native CAD object to update the property on.</param>
        /// <param name="groupsAndProperties">The groups and properties to update.</param>
        /// <returns><c>true</c> if configuration property was updated, otherwise false.</returns>
        public bool UpdateAssetInstanceProperties(object nativeCADInstanceEntity, Dictionary<string, List<Property>> groupsAndProperties)
        {
            // Unlike the single-property overload, an empty group name inside the map is not
            // rejected here.
            if (nativeCADInstanceEntity == null) throw new ArgumentNullException("nativeCADInstanceEntity");
            if (groupsAndProperties == null) throw new ArgumentNullException("groupsAndProperties");

            var nativeCADInstAsComponentOccurrence = nativeCADInstanceEntity as ComponentOccurrence;
            if (nativeCADInstAsComponentOccurrence == null)
                throw new FactoryDataModelException("Object passed into UpdateAssetInstanceProperty routine is not an Inventor ComponentOccurrence.");

            bool bSuccess = false;

            // Goes through GetAssetInstanceModel, so a non-asset occurrence throws and the parent
            // layout's schema check runs before any property is touched.
            var instancePropertiesModel = this.GetAssetInstanceModel(nativeCADInstanceEntity).InstanceProperties;
            if (instancePropertiesModel != null)
            {
                // Update-only: groups and properties that do not already exist are skipped
                // silently rather than created.
                foreach (var groupName in groupsAndProperties.Keys)
                {
                    // Group lookup uses the model's GetGroup, while matching properties inside a
                    // group uses ordinal == on invariant names.
                    var group = instancePropertiesModel.GetGroup(groupName);
                    if (group != null)
                    {
                        foreach (var property in groupsAndProperties[groupName])
                        {
                            // Only the first property with that invariant name is changed if a
                            // group holds duplicates.
                            var existingProperty = group.Properties.FirstOrDefault(n => n.InvariantName == property.InvariantName);
                            if (existingProperty != null)
                            {
                                // The incoming property's data is copied onto the stored one,
                                // which keeps its identity in the group list; the value is then
                                // normalised to invariant form so later culture changes do not
                                // affect how it is read back.
                                existingProperty.CopyFrom(property, false);
                                // Store the value in its invariant culture representation
                                existingProperty.Value = Property.ConvertToInvariantCultureRepresentation(existingProperty.Value, existingProperty.DataType);
                            }
                        }
                    }
                }
                // The model is written back even if no group or property matched, so the method
                // reports true whenever a property model existed.
                FDM_InventorAPI.FactoryData.SetAssetInstancePropertyModel(nativeCADInstAsComponentOccurrence, instancePropertiesModel);
                bSuccess = true;
            }

            return bSuccess;
        }


        /// <summary>
        /// Removes one property by invariant name from one group; the occurrence's data is
        /// rewritten only when both the group and the property are found.
        /// </summary>
        public bool DeleteAssetInstanceProperty(object nativeCADInstanceEntity, string groupName, string propertyName)
        {
            if (nativeCADInstanceEntity == null) throw new ArgumentNullException("nativeCADInstanceEntity");
            if (string.IsNullOrEmpty(groupName)) throw new ArgumentNullException("groupName");
            if (string.IsNullOrEmpty(propertyName)) throw new ArgumentNullException("propertyName");
            var nativeCADInstAsComponentOccurrence = nativeCADInstanceEntity as ComponentOccurrence;
            if (nativeCADInstAsComponentOccurrence == null) throw new FactoryDataModelException("Object passed into DeleteAssetInstanceProperty routine is not an Inventor ComponentOccurrence.");

            bool bSuccess = false;

            // Like AddAssetInstanceProperty, this reads the stored model directly without the
            // factory-asset test.
            var instancePropertiesModel = this.GetAssetInstanceProperties(nativeCADInstanceEntity);
            if (instancePropertiesModel != null)
            {
                // Same exact InvariantCulture comparison as in AddAssetInstanceProperty, so case
                // must match for both group and property names.
                var group = instancePropertiesModel.InstancePropertyGroups.Find((p) => string.Compare(p.InvariantName, groupName, StringComparison.InvariantCulture) == 0);
                if (group != null)
                {
                    var property = group.Properties.FirstOrDefault((p) => string.Compare(p.InvariantName, propertyName, StringComparison.InvariantCulture) == 0);
                    if (property != null)
                    {
                        // Only the first matching property is removed; a duplicate with the same
                        // name would remain.
                        group.Properties.Remove(property);
                        FDM_InventorAPI.FactoryData.SetAssetInstancePropertyModel(nativeCADInstAsComponentOccurrence, instancePropertiesModel);
                        bSuccess = true;
                    }
                }
            }

            return bSuccess;
        }

        /// <summary>
        /// The document is cast with as, so a non-Document entity reaches FactoryData as null.
        /// </summary>
        public bool NeedToUpdateFromDataModel(object documentEntity, FactoryModel factoryModel)
        {
            return FDM_InventorAPI.FactoryData.NeedToUpdateFromDataModel(documentEntity as Document, factoryModel);
        }

        /// <summary>
        /// Applies a factory model back onto the Inventor document.
        /// </summary>
        public void UpdateFromDataModel(object documentEntity, FactoryModel factoryModel)
        {
            // Runs first so family assets that the model references but that exist only on the
            // server are fetched before the document update uses them.
            Autodesk.Factory.Core.FDMUtils.FDMSyncUtils.DownloadMissingServerFamilyAssets(factoryModel);

            FDM_InventorAPI.FactoryData.UpdateFromDataModel(documentEntity as Document, factoryModel);
        }

        /// <summary>
        /// filePath is not used; the document's DWG underlay is synchronised instead.
        /// </summary>
        public void UpdateNonFactoryModel(object documentEntity, string filePath)
        {
            FDM_InventorAPI.FactoryData.SyncInventorDwgUnderlay(documentEntity as Document);
        }
        #region Private implementation

        /// <summary>
        /// Build the in-memory Factory Data Model from an Inventor Document (assumption is Inventor Document is an assembly with nested components as facilities layout).
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        private FactoryModel BuildFactoryDataModel(Document document, DomainType domainTypes)
        {
            // Builds a fresh FactoryModel on each call; nothing is cached between reads.
            var factoryModel = new FactoryModel();

            // The layout domain is always built, even when the Layout flag is not requested.
            var layoutDomain = CreateFactoryLayoutModel(document, factoryModel);

            // DomainType is tested bit by bit, so Layout | Process yields two domains, added in
            // the fixed order Layout, Process, MFA.
            if ((domainTypes & DomainType.Layout) == DomainType.Layout)
            {
                factoryModel.Domains.Add(layoutDomain);
            }

            if ((domainTypes & DomainType.Process) == DomainType.Process)
            {
                // Process data is read from the document under the key "Process"; a document
                // without it gets an empty process model so the domain is always present when
                // requested.
                var processDomain = FDM_InventorAPI.FactoryData.GetFactoryDomainData(document, "Process");
                if (processDomain == null)
                {
                    processDomain = new FactoryProcessModel() { DomainProperties = new List<Property>() };
                }
                factoryModel.Domains.Add(processDomain);
            }

            if ((domainTypes & DomainType.MFA) == DomainType.MFA)
            {
                // Same pattern for MFA: stored data if present, otherwise an empty model with an
                // empty property list.
                var mfaDomain = FDM_InventorAPI.FactoryData.GetFactoryDomainData(document, "MFA");
                if (mfaDomain == null)
                {
                    mfaDomain = new FactoryMFAModel() { DomainProperties = new List<Property>() };
                }
                factoryModel.Domains.Add(mfaDomain);
            }

            return factoryModel;
        }
        
        /// <summary>
        /// Maps the document's length unit to LengthUnit; centimeter, millimeter, inch, foot, meter
        /// and micron are recognised.
        /// </summary>
        private LengthUnit GetLengthUnit(Document document)
        {
            UnitsOfMeasure unitsOfMeasure = document.UnitsOfMeasure;

            if (unitsOfMeasure != null)
            {
                switch (unitsOfMeasure.LengthUnits)
                {
                    case UnitsTypeEnum.kCentimeterLengthUnits:
                        {
                            return LengthUnit.Centimeter;
                        }

                    case UnitsTypeEnum.kMillimeterLengthUnits:
                        {
                            return LengthUnit.Millimeter;
                        }

                    case UnitsTypeEnum.kInchLengthUnits:
                        {
                            return LengthUnit.Inch;
                        }

                    case UnitsTypeEnum.kFootLengthUnits:
                        {
                            return LengthUnit.Foot;
                        }

                    case UnitsTypeEnum.kMeterLengthUnits:
                        {
                            return LengthUnit.Meter;
                        }

                    case UnitsTypeEnum.kMicronLengthUnits:
                        {
                            return LengthUnit.Micron;
                        }
                }
            }

            // Missing units or any other Inventor unit, such as yards or miles, fall through to
            // Unknown.
            return LengthUnit.Unknown;
        }

        /// <summary>
        /// Builds the layout domain for an assembly: document metadata, then DWG underlays, point
        /// clouds, layers, floors, assets and sublayouts, then deterministic sorting.
        /// </summary>
        private FactoryLayoutModel CreateFactoryLayoutModel(Document document, FactoryModel factoryModel )
        {
            // All lists start empty so that a missing handler leaves an empty list instead of null
            // for later code to iterate.
            FactoryLayoutModel layoutModel = new FactoryLayoutModel()
            {
                LayoutFilePath = document.FullFileName,
                LayoutName = Path.GetFileNameWithoutExtension(document.DisplayName),
                InventorProjectName = FDM_InventorAPI.FactoryData.GetInventorProjectFile(),
                DocumentUnit = GetLengthUnit(document).ToString(),
                AssetInstanceList = new List<FactoryAssetInstanceModel>(),
                SublayoutInstanceList = new List<FactorySublayoutInstanceModel>(),
                DWGUnderlayInstanceList = new List<DWGUnderlayEntity>(),
                PointCloudInstanceList = new List<PointCloudEntity>(),
                FactoryFloorList = new List<FactoryFloor>()
            };

            // Initialize the domain properties
            layoutModel.DomainProperties = new List<Property>();

            // Get other entities using handler
            var handlers = EntityHandlerRegistry.RegistryCache["INVENTOR"];

            // Each entity kind is looked up in the handler registry cached under "INVENTOR"; when
            // a kind has no handler, its list stays empty.
            var dwgInsHandler = handlers.GetHandler(typeof(DWGUnderlayEntity));
            if (dwgInsHandler != null)
                layoutModel.DWGUnderlayInstanceList = dwgInsHandler.GetAllEntities(document).Cast<DWGUnderlayEntity>().ToList();

            var pointCloudInsHandler = handlers.GetHandler(typeof(PointCloudEntity));
            if (pointCloudInsHandler != null)
                layoutModel.PointCloudInstanceList = pointCloudInsHandler.GetAllEntities(document).Cast<PointCloudEntity>().ToList();

            // Safe only because GetFactoryModelFromCADLayout already rejected non-assembly
            // documents; a direct call with a part document would throw InvalidCastException.
            AssemblyDocument assemblyDocument = (AssemblyDocument)document;
            AssemblyComponentDefinition assemblyComponentDefinition = assemblyDocument.ComponentDefinition;

            // Layers and floors come straight from FactoryData and replace the empty defaults.
            layoutModel.FactoryLayerList = FDM_InventorAPI.FactoryData.GetLayoutFactoryLayersList(document);
            layoutModel.FactoryFloorList = FDM_InventorAPI.FactoryData.GetFactoryFloorList(document);

            // Asset instances are gathered through the handler, which builds one model per factory
            // occurrence in the document.
            var assetInstancehandler = handlers.GetHandler(typeof(FactoryAssetInstanceModel));
            if (assetInstancehandler != null)
                layoutModel.AssetInstanceList = assetInstancehandler.GetAllEntities(document).Cast<FactoryAssetInstanceModel>().ToList();

            var subLayoutHandler = handlers.GetHandler(typeof(FactorySublayoutInstanceModel));
            if (subLayoutHandler != null)
                layoutModel.SublayoutInstanceList = subLayoutHandler.GetAllEntities(document).Cast<FactorySublayoutInstanceModel>().ToList();

            // Always sort the asset instances by the instance / unique id so that a consistent ordering occurs regardless of pull from API order
            layoutModel.AssetInstanceList.Sort((x, y) => String.Compare(x.EntityId, y.EntityId, StringComparison.OrdinalIgnoreCase));

            // Sublayout sort by instance id
            layoutModel.SublayoutInstanceList.Sort((x, y) => String.Compare(x.EntityId, y.EntityId, StringComparison.OrdinalIgnoreCase));

            // Finally ensure that the Factory Layers list is sorted by layer name so that we can perform binary searches on it later
            layoutModel.FactoryLayerList.Sort((x, y) => String.Compare(x.LayerName, y.LayerName, StringComparison.OrdinalIgnoreCase));

            //Set current document as native object
            layoutModel.NativeObject = document;

            return layoutModel;
        }

        /// <summary>
        /// Factory method that constructs an instance of a FactoryAssetInstanceModel given a ComponentOccurrence and a Family ID.
        /// </summary>
        /// <param name="compOcc">ComponentOccurrence that already exists and has been configured (Factory Configuration) to work with the Factory Data Model</param>
        /// <param name="familyId">The family ID - Generally heading out to Inventor from a server this would likely be coming from the server, but right now it is just being passed in a stuff into the user parameters.</param>
        /// <returns></returns>
        private FactoryAssetInstanceModel CreateInstanceModelForNativeInstance(ComponentOccurrence compOcc, string familyId)
        {
            // The instance ID is read from the occurrence, while family data below comes from the
            // asset service rather than from the occurrence.
            string instanceId = FDM_InventorAPI.FactoryData.GetAssetInstanceId(compOcc);

            var recipe = new RecipeDefinition();

            // Create the recipe for the asset
            recipe.AssetID = familyId;
            // familyId must be a GUID string; a null value raises ArgumentNullException and a
            // malformed one raises FormatException before any model is built.
            var familyAssetGUID = new Guid(familyId);
            Family asset = FactoryCore.AssetDataService.SearchResult(familyAssetGUID);
            // When the service finds no family, version and family name are left empty.
            recipe.Version = (asset != null) ? asset.Version : string.Empty;

            // Create the recipe for the asset
            recipe.FamilyName = (asset != null) ? asset.Name : string.Empty;

            // Instance name prefers the family name, falling back to the occurrence name when the
            // family is unknown.
            string instanceName = (asset != null) ? asset.Name : compOcc.Name;

            //Get the layer from native object
            string layerName = FactoryCommonUtility.LayerManager.GetLayerNameFrom(compOcc);

            //Get the position from native object
            var position = GetOccurrencePositionMatrix(compOcc, true);

            //Get the bounding box from native object
            Rect3D bbox = AssetVariantsHelper.GetInventorOccurrenceBoundingBox(compOcc);

            //Get Pivot Tranform from native object
            Inventor.Matrix mat = FDM_InventorAPI.FactoryData.GetPivotTransform(compOcc);
            // A plain occurrence has no stored pivot; it becomes Identity, as on the read path.
            Matrix3D pivot = mat != null ? FDMSyncUtils.ConvertMatrixToMatrix3D(mat) : Matrix3D.Identity;

            // Passes an empty variant ID, empty key and non-key parameter lists, a newly created
            // property model and no NPLS model; the position includes the pivot, and pivot
            // defaults to Identity when none is stored.
            FactoryAssetInstanceModel factoryAsset = CreateAssetInstanceModel(
                                                                                                instanceName, 
                                                                                                instanceId, 
                                                                                                string.Empty,
                                                                                                recipe, 
                                                                                                layerName, 
                                                                                                position, 
                                                                                                bbox, 
                                                                                                pivot, 
                                                                                                new List<AssetKeyParameter>(), 
                                                                                                FactoryAssetInstancePropertyModel.Create(), 
                                                                                                new List<AssetKeyParameter>(), 
                                                                                                null);
   
            // Links the model back to its occurrence so later handler calls can act on the native
            // object.
            factoryAsset.NativeObject = compOcc;
            return factoryAsset;
        }

        /// <summary>
        /// Factory method that constructs an instance of a FactoryAssetInstanceModel given a ComponentOccurrence.
        /// </summary>
        /// <param name="compOcc">ComponentOccurrence that already exists and has been configured (Factory Configuration) to work with the Factory Data Model</param>
        /// <returns></returns>
        public static FactoryAssetInstanceModel CreateAssetInstanceModel(ComponentOccurrence compOcc)
        {
            // Read path for an existing factory occurrence: every field is taken from data stored
            // on the occurrence rather than from the asset service.
            string instanceName = compOcc.Name;

            string instanceId = FDM_InventorAPI.FactoryData.GetAssetInstanceId(compOcc);
            string variantId = FDM_InventorAPI.FactoryData.GetVariantId(compOcc);
            var recipe = new RecipeDefinition();

            // Family ID, version and name are all read back from the occurrence.
            recipe.AssetID = FDM_InventorAPI.FactoryData.GetFamilyId(compOcc);
            recipe.Version = FDM_InventorAPI.FactoryData.GetFamilyVersion(compOcc);
            recipe.FamilyName = FDM_InventorAPI.FactoryData.GetFamilyName(compOcc);

            string layerName = Autodesk.Factory.Core.Utilities.Common.LayerManager.GetLayerNameFrom(compOcc);

            // Uses the default bUsePivot=true, so the position already includes the pivot offset.
            Matrix3D position = GetOccurrencePositionMatrix(compOcc);

            //Get the bounding box
            Rect3D bbox = AssetVariantsHelper.GetInventorOccurrenceBoundingBox(compOcc);

            // No stored pivot gives Identity, matching CreateInstanceModelForNativeInstance.
            Inventor.Matrix mat = FDM_InventorAPI.FactoryData.GetPivotTransform(compOcc);
            Matrix3D pivot = mat != null ? FDMSyncUtils.ConvertMatrixToMatrix3D(mat) : Matrix3D.Identity;

            // Key and non-key parameters are read separately; only the key list is sorted by the
            // factory below.
            var keyParameters = FDM_InventorAPI.FactoryData.GetAssetKeyParameterList(compOcc);
            var nonKeyParameters = FDM_InventorAPI.FactoryData.GetAssetNonKeyParameterList(compOcc);

            // The NPLS model may be null; the factory then leaves the model's default NPLS_Model
            // untouched.
            var instancePropertiesModel = FDM_InventorAPI.FactoryData.GetAssetInstancePropertyModel(compOcc);
            var nplsAssetModel = FDM_InventorAPI.FactoryData.GetAssetNPLSModel(compOcc);

            // All values pass through the shared private factory.
            var factoryAsset = CreateAssetInstanceModel(instanceName, instanceId, variantId, recipe, layerName, position, bbox, pivot, keyParameters, instancePropertiesModel, nonKeyParameters, nplsAssetModel);

            factoryAsset.NativeObject = compOcc;
            // The evaluator is set up after the model is complete, and the expression dictionary
            // is extended after that, so parameters and properties are present when both run.
            factoryAsset.InitPropertiesEvaluator(Host.StringValueConverter);
            ExpressionHelper.ExtendEvaluationParameterDictionary(factoryAsset);

            return factoryAsset;
        }

        /// <summary>
        /// Factory method that constructs an instance of a FactoryAssetInstanceModel given all necessary required values.
        /// </summary>
        /// <param name="instanceName"></param>
        /// <param name="instanceID"></param>
        /// <param name="variantID"></param>
        /// <param name="assetRecipe"></param>
        /// <param name="layerName"></param>
        /// <param name="position"></param>
        /// <param name="bbox"></param>
        /// <param name="pivot"></param>
        /// <param name="keyParameters"></param>
        /// <param name="nonKeyParameters"></param>
        /// <param name="instancePropertiesModel"></param>
        /// <returns></returns>
        private static FactoryAssetInstanceModel CreateAssetInstanceModel(string instanceName,
                                                                         string instanceID,
                                                                         string variantID,
                                                                         RecipeDefinition assetRecipe,
                                                                         string layerName,
                                                                         Matrix3D position,
                                                                         Rect3D bbox,
                                                                         Matrix3D pivot,
                                                                         List<AssetKeyParameter> keyParameters,
                                                                         FactoryAssetInstancePropertyModel instancePropertiesModel,
                                                                         List<AssetKeyParameter> nonKeyParameters,
                                                                         AssetNPLSModel nplsAssetModel)
        {
            // Sorts the caller's list in place by Name with culture-sensitive CompareTo, so key
            // parameters appear in a stable name order; e.g. "Width", "Height", "Depth" becomes
            // "Depth", "Height", "Width". Each parameter needs a non-null Name.
            keyParameters.Sort(delegate (AssetKeyParameter x, AssetKeyParameter y)
            {
                return x.Name.CompareTo(y.Name);
            });

            // The lists and property model are stored by reference, not copied, so later changes
            // to them show through the model.
            var model = new FactoryAssetInstanceModel()
            {
                InstanceName = instanceName,
                EntityId = instanceID,
                VariantID = variantID,
                Recipe = assetRecipe,
                LayerName = layerName,
                Position = position,
                BoundingBox = bbox,
                Pivot = pivot,
                KeyParameterList = keyParameters,
                NonKeyParameterList = nonKeyParameters,
                InstanceProperties = instancePropertiesModel
            };

            // A null NPLS model leaves NPLS_Model at whatever FactoryAssetInstanceModel sets by
            // default.
            if (nplsAssetModel != null)
                model.NPLS_Model = nplsAssetModel;

            return model;
        }

        /// <summary>
        /// Returns the occurrence placement as a WPF Matrix3D, optionally including the stored
        /// pivot transform.
        /// </summary>
        public static Matrix3D GetOccurrencePositionMatrix(ComponentOccurrence compOcc, bool bUsePivot = true)
        {
            // The occurrence's transformation matrix is the base placement.
            var wpMatrix = compOcc.Transformation;
            if (bUsePivot)
            {
                // Pivot must be applied before takeing the position matrix.
                var pivotMatrix = FDM_InventorAPI.FactoryData.GetPivotTransform(compOcc);
                // With a stored pivot, PostMultiplyBy combines it into the matrix before
                // conversion; without one, the plain occurrence transform is converted.
                if (pivotMatrix != null)
                    wpMatrix.PostMultiplyBy(pivotMatrix);
            }
            // Conversion to Matrix3D happens last so the pivot, when used, is part of the returned
            // position.
            return FDMSyncUtils.ConvertMatrixToMatrix3D(wpMatrix);
        }

        /// <summary>
        /// Takes a list of Factory Entity - and compares to the occurrences in the document - and deletes the broken occurrences that match them.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="documentObject"></param>
        /// <param name="addedEntities"></param>
        internal static void CleanupUnResolveFactoryEntites<T>(object documentObject, List<T> addedEntities) where T : FactoryEntity
        {
            // Does nothing for a null or empty entity list, a non-assembly document or a document
            // without occurrences.
            if (addedEntities == null || addedEntities.Count <= 0) return;
            var document = documentObject as AssemblyDocument;
            if (document == null) return;
            var compOccurrences = document.ComponentDefinition.Occurrences;
            if (compOccurrences == null) return;

            // Indexed by EntityId for lookup; if two entities share an ID the later one wins.
            var entityDictionary = new Dictionary<string, T>();
            foreach (var x in addedEntities)
                entityDictionary[x.EntityId] = x;

            // Walks every top-level occurrence and deletes only broken ones that match an added
            // entity whose source still resolves.
            foreach (ComponentOccurrence compOcc in compOccurrences)
            {
                bool bBadOccurrence = false;
                try
                {
                    // Suppressed occurrences are never treated as broken, even if their definition
                    // cannot be loaded.
                    if (compOcc.Suppressed)
                    {
                        continue;
                    }
                    // An occurrence counts as broken when its definition is null or reading it
                    // throws; every exception is caught.
                    var compDef = compOcc.Definition;
                    if (compDef == null)
                        bBadOccurrence = true;

                }
                catch
                {
                    bBadOccurrence = true;
                }

                // Healthy occurrences are left alone.
                if (!bBadOccurrence)
                {
                    continue;
                }

                // This occurrence is no longer good, probably the underlying design document has been deleted

                string instID = FDM_InventorAPI.FactoryData.GetAssetInstanceId(compOcc);
                // Broken occurrences without a factory instance ID are not factory instances and
                // are kept.
                if (string.IsNullOrEmpty(instID))
                {
                    // This is not a Factory asset instance
                    continue;
                }

                // Only broken occurrences tied to one of the entities passed in are candidates.
                if (!entityDictionary.ContainsKey(instID))
                {
                    // This asset instance does not match any existing added entity ID
                    continue;
                }

                T factoryInstance = entityDictionary[instID];

                // For asset instances, deletion needs a recipe whose AssetID parses as a GUID and
                // that the asset service can resolve; any failure keeps the occurrence.
                var factoryAssetInstance = factoryInstance as FactoryAssetInstanceModel;
                if (factoryAssetInstance != null)
                {
                    if (factoryAssetInstance.Recipe == null)
                    {
                        continue;
                    }

                    string assetIdString = factoryAssetInstance.Recipe.AssetID;
                    if (string.IsNullOrEmpty(assetIdString))
                    {
                        continue;
                    }
                    Guid assetId;
                    if (!Guid.TryParse(assetIdString, out assetId))
                    {
                        continue;
                    }
                    // An unknown family keeps the broken occurrence in place.
                    Family family = FactoryCore.AssetDataService.SearchResult(assetId);
                    if (family == null)
                    {
                        continue;
                    }
                }

                // For sublayouts, the occurrence is deleted only when the sublayout file, resolved
                // against the layout's path, exists on disk.
                var sublayoutModel = factoryInstance as FactorySublayoutInstanceModel;
                if (sublayoutModel != null)
                {
                    string subLayoutPath = sublayoutModel.GetSublayoutFullPath(document.FullFileName);
                    if (!File.Exists(subLayoutPath))
                    {
                        continue;
                    }
                }

                // Reached for matching asset instances with a known family, sublayouts with an
                // existing file, and any other FactoryEntity type without further checks.
                compOcc.Delete();
            }
        }

        #region Private Converter Methods

        /// <summary>
        /// Converts the key parameters of a document into AssetKeyParameter models field by field,
        /// keeping the order the helper returns.
        /// </summary>
        private List<AssetKeyParameter> GetAssetKeyParameterList(Document compOccDocument)
        {
            var convertedKeyParameterList = new List<AssetKeyParameter>();

            List<InventorParameter> invParameterList = new List<InventorParameter>();

            // The helper fills the list passed in rather than returning one.
            AssetVariantsHelper.GetInventorCurrentDocumentKeyParameters(invParameterList, compOccDocument);

            foreach (InventorParameter parameter in invParameterList)
            {
                var newParameter = new AssetKeyParameter();
                newParameter.Name = parameter.ParameterName;
                newParameter.UnitsType = parameter.ParameterUnitsType;
                newParameter.Value = parameter.ParameterValue;
                newParameter.Expression = parameter.ParameterExpression;

                convertedKeyParameterList.Add(newParameter);
            }
            return convertedKeyParameterList;
        }
        #endregion
        #endregion
        #region Experimental extended methods
        /// <summary>
        /// Adds asset instances through the current host's asset handler and returns the models the
        /// handler produced, not the inputs.
        /// </summary>
        public IList<FactoryAssetInstanceModel> AddAssetInstances(object targetDocumentEntity, IList<FactoryAssetInstanceModel> instances, Action progressTicker = null)
        {
            var assetInstanceHandler = EntityHandlerRegistry.CurrentHostHandlerRegistry.GetHandler(typeof(FactoryAssetInstanceModel));
            var addedItems = assetInstanceHandler.AddEntities(targetDocumentEntity, instances.Cast<FactoryEntity>().ToList());
            var addedAssets = addedItems.Cast<FactoryAssetInstanceModel>().ToList();
            // Connection inference, when enabled, covers only the newly added assets.
            if (FDM_InventorAPI.FactoryData.GetAutoInferConnections())
                FDM_InventorAPI.FactoryData.InferConnections(targetDocumentEntity as Document, addedAssets);
            return addedAssets;
        }

        /// <summary>
        /// Copies every asset instance of the source document into the target, moving each by
        /// transform and first creating any layers they need in the target.
        /// </summary>
        public IList<FactoryAssetInstanceModel> CopyAssetInstances(object sourceDocumentEntity, object targetDocumentEntity, Matrix3D transform)
        {
            var assetInstanceHandler = EntityHandlerRegistry.CurrentHostHandlerRegistry.GetHandler(typeof(FactoryAssetInstanceModel));
            var sourceAssetInstances = assetInstanceHandler.GetAllEntities(sourceDocumentEntity);

            // Before performing the copy - we need to check if the layers being copied are in the target document - if not add them
            var layerHandler = EntityHandlerRegistry.CurrentHostHandlerRegistry.GetHandler(typeof(FactoryLayerModel));
            // Layers are compared by name between the two documents.
            var sourceLayersInUse = layerHandler.GetAllEntities(sourceDocumentEntity);
            var targetLayersInUse = layerHandler.GetAllEntities(targetDocumentEntity);
            var layersToBeAdded = new List<FactoryEntity>();
            foreach (var sourceLayer in sourceLayersInUse)
            {
                // A source layer qualifies only if at least one source asset sits on it; e.g. with
                // source layers A and B and all assets on A, only A is considered.
                if (
                    sourceAssetInstances.FirstOrDefault(x => ((FactoryAssetInstanceModel)x).LayerName == sourceLayer.Name) !=
                    null)
                {
                    // Layers that already exist in the target by name are not added again, so the
                    // copy never duplicates a layer.
                    if (
                        targetLayersInUse.FirstOrDefault(
                            x => ((FactoryLayerModel)x).Name == sourceLayer.Name) == null)
                        layersToBeAdded.Add(sourceLayer);
                }
            }
            // Layers are added before the assets so every copied asset finds its layer in the
            // target.
            layerHandler.AddEntities(targetDocumentEntity, layersToBeAdded);

            // perform the copy to the target document
            foreach (var assetInstance in sourceAssetInstances)
            {
                var sourceInstance = assetInstance as FactoryAssetInstanceModel;
                // Each copy gets a new GUID so it never collides with an existing instance ID in
                // the target. This changes the models returned from the source handler in place.
                sourceInstance.EntityId = Guid.NewGuid().ToString();
                // transform the asset to the new position
                sourceInstance.Position = sourceInstance.Position*transform;
            }
            // The edited source models are handed to the handler as the entities to create in the
            // target.
            var addedItems = assetInstanceHandler.AddEntities(targetDocumentEntity, sourceAssetInstances);
            var addedAssets = addedItems.Cast<FactoryAssetInstanceModel>().ToList();

            // As in AddAssetInstances, inference runs only on the assets just added.
            if (FDM_InventorAPI.FactoryData.GetAutoInferConnections())
                FDM_InventorAPI.FactoryData.InferConnections(targetDocumentEntity as Document, addedAssets);
            return addedAssets;
        }

         

        /// <summary>
        /// Updates existing assets in the target document and returns the handler's updated models.
        /// </summary>
        public IList<FactoryAssetInstanceModel> UpdateAssetInstances(object targetDocumentEntity,
            IList<FactoryAssetInstanceModel> sourceInstances, IList<FactoryAssetInstanceModel> targetInstances, Action progressTicker = null)
        {
            var assetInstanceHandler = EntityHandlerRegistry.CurrentHostHandlerRegistry.GetHandler(typeof(FactoryAssetInstanceModel));
            // The handler takes the target list first and the source list second, the reverse of
            // this method's parameters.
            var modifiedEntities = assetInstanceHandler.UpdateEntities(targetDocumentEntity,
                targetInstances.Cast<FactoryEntity>().ToList(), sourceInstances.Cast<FactoryEntity>().ToList());
            var modifiedAssets = modifiedEntities.Cast<FactoryAssetInstanceModel>().ToList();
            if (FDM_InventorAPI.FactoryData.GetAutoInferConnections())
                FDM_InventorAPI.FactoryData.InferConnections(targetDocumentEntity as Document, modifiedAssets);
            return modifiedAssets;
        }


        /// <summary>
        /// Forwards new layers to the current host's layer handler and returns its results.
        /// </summary>
        public IList<FactoryLayerModel> AddLayers(object targetDocumentEntity, IList<FactoryLayerModel> layers)
        {
            var layerHandler = EntityHandlerRegistry.CurrentHostHandlerRegistry.GetHandler(typeof(FactoryLayerModel));
            var modifiedEntities = layerHandler.AddEntities(targetDocumentEntity, layers.Cast<FactoryEntity>().ToList());
            return modifiedEntities.Cast<FactoryLayerModel>().ToList();
        }

        /// <summary>
        /// Same argument swap as UpdateAssetInstances: the handler receives target layers first.
        /// </summary>
        public IList<FactoryLayerModel> UpdateLayers(object targetDocumentEntity, IList<FactoryLayerModel> sourceLayers,
            IList<FactoryLayerModel> targetLayers)
        {
            var layerHandler = EntityHandlerRegistry.CurrentHostHandlerRegistry.GetHandler(typeof(FactoryLayerModel));
            var modifiedEntities = layerHandler.UpdateEntities(targetDocumentEntity, targetLayers.Cast<FactoryEntity>().ToList(),
                sourceLayers.Cast<FactoryEntity>().ToList());
            return modifiedEntities.Cast<FactoryLayerModel>().ToList();
        }
       
        /// <summary>
        /// Refuses to delete any layer still used by an asset or sublayout; the check covers the
        /// whole list before anything is deleted.
        /// </summary>
        public void DeleteLayers(object targetDocumentEntity, IList<FactoryLayerModel> layers)
        {
            // Reads the full layout model to find usage, so this needs an Inventor assembly
            // document.
            var factoryModel = GetFactoryModelFromCADLayout(targetDocumentEntity);
            var model = factoryModel.GetLayoutModel();
            // Layer names match with ordinal ==, so case must agree; one match among all the
            // layers passed is enough to block deletion.
            var inUse = model.AssetInstanceList.Exists(a => layers.ToList().Exists(l => l.LayerName == a.LayerName)) ||
                model.SublayoutInstanceList.Exists(s => layers.ToList().Exists(l => l.LayerName == s.LayerName));
            // On any use, nothing is deleted, not even the unused layers in the same call.
            if (inUse)
                throw new FactoryDataModelException("DeleteLayers - Cannot delete layers that are in use.");

            var layerHandler = EntityHandlerRegistry.CurrentHostHandlerRegistry.GetHandler(typeof(FactoryLayerModel));
            layerHandler.DeleteEntities(targetDocumentEntity, layers.Cast<FactoryEntity>().ToList());
        }

        /// <summary>
        /// Lenient batch reader: entries that are not occurrences or not factory assets are
        /// skipped, and results keep input order.
        /// </summary>
        public IList<FactoryAssetInstanceModel> GetAssetInstanceModels(IList<object> nativeCADInstanceEntities)
        {
            var assetInstanceList = new List<FactoryAssetInstanceModel>();
            // An empty input returns a new empty list without touching any document.
            if (nativeCADInstanceEntities.Count == 0)
                return assetInstanceList;
            var lineageAddProcessedDocs = new List<string>();
            foreach (var nativeCADInstanceEntity in nativeCADInstanceEntities)
            {
                var nativeCADInstAsComponentOccurrence = nativeCADInstanceEntity as ComponentOccurrence;
                if (nativeCADInstAsComponentOccurrence == null)
                {
                    continue;
                }
                // Non-asset occurrences are dropped silently, unlike GetAssetInstanceModel, which
                // throws.
                if (!FDM_InventorAPI.FactoryData.GetOccurrenceIsFactoryAsset(nativeCADInstAsComponentOccurrence))
                {
                    continue;
                }

                var parentDoc = nativeCADInstAsComponentOccurrence.Parent.Document as Document;
                string parentDocPath = parentDoc.FullFileName;
                // The schema check runs once per parent document path; e.g. five occurrences from
                // one layout trigger a single check.
                if (!lineageAddProcessedDocs.Contains(parentDocPath))
                {
                    lineageAddProcessedDocs.Add(parentDocPath);
                    if (FDM_InventorAPI.FactoryData.EnsureOccurrenceParentLayoutFactoryDataModelSchemaIsUpToDate(nativeCADInstAsComponentOccurrence))
                    {
                        // It needs to be upgraded to latest for this model to function properly
                    }
                }
                // Each asset is built with the same reader as GetAssetInstanceModel.
                var instanceModel = CreateAssetInstanceModel(nativeCADInstAsComponentOccurrence);
                assetInstanceList.Add(instanceModel);
            }

            return assetInstanceList;
        }

        /// <summary>
        /// Infers connections on a document without naming any particular assets.
        /// </summary>
        public void InferConnections(object targetDocumentEntity)
        {
            // The typed null cast selects the list overload of InferConnections.
            FDM_InventorAPI.FactoryData.InferConnections(targetDocumentEntity as Document, (List<FactoryAssetInstanceModel>)null);
        }

        /// <summary>
        /// Floors use the registry cached under "INVENTOR", not the current host registry that
        /// assets and layers use.
        /// </summary>
        public IList<FactoryFloor> AddFloors(object targetDocumentEntity, IList<FactoryFloor> sourceFloors)
        {
            // Handler results are returned, not the input floors.
            var floorHandler = EntityHandlerRegistry.RegistryCache["INVENTOR"].GetHandler(typeof(FactoryFloor));
            var modifiedEntities = floorHandler.AddEntities(targetDocumentEntity, sourceFloors.Cast<FactoryEntity>().ToList());
            return modifiedEntities.Cast<FactoryFloor>().ToList();
        }

        /// <summary>
        /// Handler again receives target floors first and source floors second.
        /// </summary>
        public IList<FactoryFloor> UpdateFloors(object targetDocumentEntity, IList<FactoryFloor> sourceFloors,
            IList<FactoryFloor> targetFloors)
        {
            var floorHandler = EntityHandlerRegistry.RegistryCache["INVENTOR"].GetHandler(typeof(FactoryFloor));
            var modifiedEntities = floorHandler.UpdateEntities(targetDocumentEntity, targetFloors.Cast<FactoryEntity>().ToList(),
                sourceFloors.Cast<FactoryEntity>().ToList());
            return modifiedEntities.Cast<FactoryFloor>().ToList();
        }

        /// <summary>
        /// Subscribers receive progress reports raised through RaiseProgressChangedEvent.
        /// </summary>
        public event EventHandler<SyncProgressArgs> OnSyncProgressChanged;
        #endregion
        /// <summary>
        /// Raises the progress event with the given ratio and message.
        /// </summary>
        public void RaiseProgressChangedEvent(double ratio, string msg)
        {
            // With no subscribers, nothing is raised and no event arguments are created.
            if (OnSyncProgressChanged != null)
            {
                var args = new SyncProgressArgs(ratio, msg);
                OnSyncProgressChanged(this, args);
            }
        }
    }
}
