/*
 * Reads and writes the factory data kept in Inventor attribute sets on layout documents and their
 * component occurrences. Every per-occurrence value goes through GetInstanceValue and
 * SetInstanceValues, which load and rewrite the whole ObjectData XML string on each call, while
 * layout-level data goes straight through GetAttribute and SetAttribute. Structured values such as
 * parameter lists, property models, layers and domains are stored as XmlSerializer text by
 * Serialize and read back by Deserialize, where null or empty text means nothing is stored.
 * Placing and updating assets first resolve a file through the asset library, then stamp the
 * occurrence with WriteAssetInstanceData. Syncing hands the layout domain to SyncManager with the
 * "INVENTOR" handler registry and keeps every other domain as a serialized attribute on the
 * document.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Media.Media3D;
using Autodesk.Factory.AssetLibrary;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Autodesk.Factory.Core.DataModel;
using Autodesk.Factory.Core.FDMUtils;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.FactoryApiCurrency;
using Autodesk.Factory.FactoryApiCurrency.AssetLibrary;
using Inventor;
using File = System.IO.File;
using Path = System.IO.Path;

namespace FDM_InventorAPI
{
    /// <summary>
    /// The factory data kept on Inventor documents and occurrences, in attribute sets.
    /// An occurrence's instance data is the XML that Autodesk.Factory.Common's ComponentInstance
    /// reads: set "com.autodesk.inventor.NWMFactory", string attribute "ObjectData",
    /// &lt;Inventor_Factory&gt;&lt;ObjectData Type="38" Version="3"&gt; with one child element per
    /// value, the value in its VAL attribute. A layout document keeps its schema version, layers
    /// and non-layout domains in the set "Autodesk_Factory_Layout", and the entities that have no
    /// CAD object in the set "Autodesk_Factory_NonCADFactoryModel" (one attribute per entity type
    /// name, read back by InventorEntityHandlerBase.GetStoredEntities).
    /// </summary>
    public static partial class FactoryData
    {
        /// <summary>
        /// Lookups go only by these names, so renaming any of these constants makes data already
        /// stored under the old names unreadable.
        /// </summary>
        private const string FactorySetName = "com.autodesk.inventor.NWMFactory";
        private const string ObjectDataName = "ObjectData";
        private const string RootName = "Inventor_Factory";
        private const string InstanceNodePath = "ObjectData[@Type=\"38\"]";
        private const string ValueAttribute = "VAL";
        private const string LayoutSetName = "Autodesk_Factory_Layout";
        private const string NonCADFactoryModelSetName = "Autodesk_Factory_NonCADFactoryModel";
        private const string SchemaVersionName = "SchemaVersion";
        private const string LayersName = "Layers";
        private const string DomainPrefix = "Domain_";
        /// <summary>
        /// The version stamped by EnsureDocumentFactoryDataModelSchemaIsUpToDate; a stored value at
        /// or above it counts as current.
        /// </summary>
        private const int CurrentSchemaVersion = 1;
        // ComponentInstanceType.eFactoryInsert and ComponentTypeEnum eStandard / eFloor.
        private const string FactoryInsert = "3";
        /// <summary>
        /// Written as ComponentType for both assets and sublayouts, so GetFactoryFloorList, which
        /// looks for FloorComponent, never lists them as floors.
        /// </summary>
        private const string StandardComponent = "0";
        private const string FloorComponent = "1";

        #region Instance data on occurrences

        public static string GetAssetInstanceId(ComponentOccurrence occurrence)
        {
            // Empty rather than null when there is no instance data or no Id, so
            // ConnectAssetInstances can join it into a string without a check.
            return GetInstanceValue(occurrence, "Id") ?? string.Empty;
        }

        /// <summary>An asset is an occurrence whose instance data names a family.</summary>
        public static bool GetOccurrenceIsFactoryAsset(ComponentOccurrence occurrence)
        {
            // An empty FamilyId counts as no family; AddSublayoutInstance writes FamilyId as an
            // empty string, which keeps sublayouts from reading as assets.
            return !String.IsNullOrEmpty(GetInstanceValue(occurrence, "FamilyId"));
        }

        /// <summary>A sublayout is an occurrence with an instance id but no family.</summary>
        public static bool GetOccurrenceIsFactorySublayout(ComponentOccurrence occurrence)
        {
            return !String.IsNullOrEmpty(GetInstanceValue(occurrence, "Id")) && !GetOccurrenceIsFactoryAsset(occurrence);
        }

        /// <summary>
        /// Like the other string getters here, a missing attribute, instance node or element comes
        /// back as an empty string, not null.
        /// </summary>
        public static string GetFamilyId(ComponentOccurrence occurrence)
        {
            return GetInstanceValue(occurrence, "FamilyId") ?? string.Empty;
        }

        public static string GetFamilyName(ComponentOccurrence occurrence)
        {
            return GetInstanceValue(occurrence, "FamilyName") ?? string.Empty;
        }

        public static string GetFamilyVersion(ComponentOccurrence occurrence)
        {
            return GetInstanceValue(occurrence, "FamilyVersion") ?? string.Empty;
        }

        public static string GetVariantId(ComponentOccurrence occurrence)
        {
            return GetInstanceValue(occurrence, "VariantID") ?? string.Empty;
        }

        /// <summary>The layer stored in the instance data; empty when none is stored.</summary>
        public static string GetLayerName(ComponentOccurrence occurrence)
        {
            return GetInstanceValue(occurrence, "LayerName") ?? string.Empty;
        }

        public static List<AssetKeyParameter> GetAssetKeyParameterList(ComponentOccurrence occurrence)
        {
            // A missing or empty KeyParameters value gives an empty list; text that is not a
            // serialized list makes the XmlSerializer throw.
            return Deserialize<List<AssetKeyParameter>>(GetInstanceValue(occurrence, "KeyParameters")) ?? new List<AssetKeyParameter>();
        }

        public static List<AssetKeyParameter> GetAssetNonKeyParameterList(ComponentOccurrence occurrence)
        {
            return Deserialize<List<AssetKeyParameter>>(GetInstanceValue(occurrence, "NonKeyParameters")) ?? new List<AssetKeyParameter>();
        }

        public static AssetNPLSModel GetAssetNPLSModel(ComponentOccurrence occurrence)
        {
            // No fallback here, unlike the parameter lists: the result is null when no NPLSModel
            // is stored.
            return Deserialize<AssetNPLSModel>(GetInstanceValue(occurrence, "NPLSModel"));
        }

        /// <summary>
        /// Null for an occurrence without instance data; an empty model for an instance that has
        /// no stored properties yet.
        /// </summary>
        public static FactoryAssetInstancePropertyModel GetAssetInstancePropertyModel(ComponentOccurrence occurrence)
        {
            // The Id check separates "not an instance" (null) from "an instance with no stored
            // properties" (a fresh model from Create).
            if (String.IsNullOrEmpty(GetInstanceValue(occurrence, "Id")))
                return null;
            return Deserialize<FactoryAssetInstancePropertyModel>(GetInstanceValue(occurrence, "InstanceProperties")) ?? FactoryAssetInstancePropertyModel.Create();
        }

        public static void SetAssetInstancePropertyModel(ComponentOccurrence occurrence, FactoryAssetInstancePropertyModel propertyModel)
        {
            // A null model is stored as an empty string by Serialize, which
            // GetAssetInstancePropertyModel then reads back as a new empty model.
            SetInstanceValues(occurrence, new Dictionary<string, string> { { "InstanceProperties", Serialize(propertyModel, typeof(FactoryAssetInstancePropertyModel)) } });
        }

        /// <summary>The stored pivot (16 matrix values), or null when none is stored.</summary>
        public static Matrix GetPivotTransform(ComponentOccurrence occurrence)
        {
            string pivot = GetInstanceValue(occurrence, "Pivot");
            if (String.IsNullOrEmpty(pivot))
                return null;
            // WriteAssetInstanceData stores the 16 values space-separated in the invariant culture
            // with the "R" format, so parsing with the invariant culture gives the exact doubles
            // back whatever the user's locale; a non-numeric entry makes Double.Parse throw.
            double[] data = pivot.Split(' ').Select(v => Double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            // A new transient matrix from the occurrence's application, filled from the array by
            // PutMatrixData, which takes the array by ref.
            Matrix matrix = GetApplication(occurrence).TransientGeometry.CreateMatrix();
            matrix.PutMatrixData(ref data);
            return matrix;
        }

        public static bool UpdateAssetInstanceLayer(FactoryAssetInstanceModel instance)
        {
            // Only a model whose NativeObject is an occurrence can be updated, and only its
            // LayerName value is rewritten; the other instance values stay.
            ComponentOccurrence occurrence = instance.NativeObject as ComponentOccurrence;
            if (occurrence == null)
                return false;
            SetInstanceValues(occurrence, new Dictionary<string, string> { { "LayerName", instance.LayerName } });
            return true;
        }

        #endregion

        #region Schema

        /// <summary>
        /// Stamps the current schema version on the layout; true when it was missing or older, so
        /// the caller knows the document changed and needs saving.
        /// </summary>
        public static bool EnsureDocumentFactoryDataModelSchemaIsUpToDate(Document document)
        {
            int version;
            string stored = GetAttribute(document.AttributeSets, LayoutSetName, SchemaVersionName);
            // Worked: stored "1" parses to 1, which is not below 1, so nothing is written and
            // false returned; a missing attribute (null) or "abc" fails TryParse, and "0" is below
            // 1, so "1" is written and true returned.
            if (Int32.TryParse(stored, NumberStyles.Integer, CultureInfo.InvariantCulture, out version) && version >= CurrentSchemaVersion)
                return false;
            SetAttribute(document.AttributeSets, LayoutSetName, SchemaVersionName, CurrentSchemaVersion.ToString(CultureInfo.InvariantCulture));
            return true;
        }

        public static bool EnsureOccurrenceParentLayoutFactoryDataModelSchemaIsUpToDate(ComponentOccurrence occurrence)
        {
            // The document of the occurrence's parent definition; when the cast fails nothing is
            // stamped and false is returned.
            Document parent = occurrence.Parent.Document as Document;
            return parent != null && EnsureDocumentFactoryDataModelSchemaIsUpToDate(parent);
        }

        #endregion

        #region Layout data on documents

        /// <summary>The layout's layers; each carries the document in NativeLayoutObject.</summary>
        public static List<FactoryLayerModel> GetLayoutFactoryLayersList(Document document)
        {
            // NativeLayoutObject is set on every layer read, which lets DeleteFactoryLayer and
            // UpdateFactoryLayer find the document from the layer alone.
            List<FactoryLayerModel> layers = Deserialize<List<FactoryLayerModel>>(GetAttribute(document.AttributeSets, LayoutSetName, LayersName)) ?? new List<FactoryLayerModel>();
            foreach (FactoryLayerModel layer in layers)
                layer.NativeLayoutObject = document;
            return layers;
        }

        /// <summary>False when the layout already has a layer of that name.</summary>
        public static bool AddFactoryLayer(Document document, FactoryLayerModel layer)
        {
            List<FactoryLayerModel> layers = GetLayoutFactoryLayersList(document);
            // Names compare case-insensitively, so "Walls" and "WALLS" are the same layer; on
            // success the whole list is written back.
            if (layers.Exists(l => String.Equals(l.LayerName, layer.LayerName, StringComparison.OrdinalIgnoreCase)))
                return false;
            layer.NativeLayoutObject = document;
            layers.Add(layer);
            StoreLayers(document, layers);
            return true;
        }

        public static void DeleteFactoryLayer(FactoryLayerModel layer)
        {
            Document document = layer.NativeLayoutObject as Document;
            if (document == null)
                return;
            List<FactoryLayerModel> layers = GetLayoutFactoryLayersList(document);
            // The same case-insensitive match removes every layer of that name, and the attribute
            // is rewritten only when at least one was removed.
            if (layers.RemoveAll(l => String.Equals(l.LayerName, layer.LayerName, StringComparison.OrdinalIgnoreCase)) > 0)
                StoreLayers(document, layers);
        }

        /// <summary>False when the current layer is not one read from a layout.</summary>
        public static bool UpdateFactoryLayer(FactoryLayerModel updatedLayer, FactoryLayerModel currentLayer)
        {
            Document document = currentLayer.NativeLayoutObject as Document;
            if (document == null)
                return false;
            List<FactoryLayerModel> layers = GetLayoutFactoryLayersList(document);
            // The current layer is found by name in a fresh read, not by reference; the updated
            // layer takes its index, so it may carry a different name.
            int index = layers.FindIndex(l => String.Equals(l.LayerName, currentLayer.LayerName, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
                return false;
            updatedLayer.NativeLayoutObject = document;
            layers[index] = updatedLayer;
            StoreLayers(document, layers);
            return true;
        }

        /// <summary>Floors are the occurrences whose instance data has the floor component type.</summary>
        public static List<FactoryFloor> GetFactoryFloorList(Document document)
        {
            List<FactoryFloor> floors = new List<FactoryFloor>();
            AssemblyDocument assembly = document as AssemblyDocument;
            if (assembly == null)
                return floors;
            // Only the assembly's top-level occurrences are checked, so floors inside placed
            // sublayouts are not listed.
            foreach (ComponentOccurrence occurrence in assembly.ComponentDefinition.Occurrences)
            {
                if (GetInstanceValue(occurrence, "ComponentType") == FloorComponent)
                    floors.Add(new FactoryFloor { EntityId = GetAssetInstanceId(occurrence), Name = occurrence.Name, NativeObject = occurrence });
            }
            return floors;
        }

        /// <summary>False when the current floor has no occurrence.</summary>
        public static bool UpdateFactoryFloor(FactoryFloor updatedFloor, FactoryFloor currentFloor)
        {
            ComponentOccurrence occurrence = currentFloor.NativeObject as ComponentOccurrence;
            if (occurrence == null)
                return false;
            // An empty new name leaves the occurrence name unchanged, and assigning the same name
            // is skipped.
            if (!String.IsNullOrEmpty(updatedFloor.Name) && occurrence.Name != updatedFloor.Name)
                occurrence.Name = updatedFloor.Name;
            updatedFloor.NativeObject = occurrence;
            return true;
        }

        /// <summary>A non-layout domain ("Process", "MFA") stored by UpdateFromDataModel, or null.</summary>
        public static FactoryDomainModel GetFactoryDomainData(Document document, string domainName)
        {
            // The key is built the same way as DomainAttributeName's, e.g. "Process" gives
            // "Domain_Process", and the text is read with the same declared type
            // UpdateFromDataModel writes it with.
            return Deserialize<FactoryDomainModel>(GetAttribute(document.AttributeSets, LayoutSetName, DomainPrefix + domainName));
        }

        /// <summary>
        /// Replaces the stored list of one entity type (typeName is the type's short name). The
        /// list is written as an array of that type.
        /// </summary>
        public static void SetNonCADFactoryModel(Document document, List<FactoryEntity> entities, string typeName)
        {
            // An empty list stores an empty string, which clears the stored entities of that type
            // while keeping the attribute.
            string data = string.Empty;
            if (entities.Count > 0)
            {
                // Walks up from the first entity's type to the base type whose short name is
                // typeName; if none matches, the first entity's own type is used for the array.
                Type entityType = entities[0].GetType();
                while (entityType.Name != typeName && entityType.BaseType != null)
                    entityType = entityType.BaseType;
                if (entityType.Name != typeName)
                    entityType = entities[0].GetType();
                // A typed array of entityType fixes the serialized element type; SetValue throws
                // InvalidCastException if a later entity is not assignable to it.
                Array array = Array.CreateInstance(entityType, entities.Count);
                for (int i = 0; i < entities.Count; i++)
                    array.SetValue(entities[i], i);
                data = Serialize(array, array.GetType());
            }
            SetAttribute(document.AttributeSets, NonCADFactoryModelSetName, typeName, data);
        }

        public static string GetInventorProjectFile()
        {
            // Empty string when there is no Inventor server object or no active design project.
            InventorServerObject server = FactoryCore.InventorServerObject;
            if (server == null || server.DesignProjectManager.ActiveDesignProject == null)
                return string.Empty;
            return server.DesignProjectManager.ActiveDesignProject.FullFileName;
        }

        #endregion

        #region Placing and updating instances

        /// <summary>
        /// Places each asset from the file GetInstanceFilePath gives and writes its instance data;
        /// the new occurrence is set as the entity's NativeObject. Entities whose family or file is
        /// not found are left without one. Returns the new occurrences.
        /// </summary>
        public static IList<object> AddAssetInstances(Document document, IList<FactoryAssetInstanceModel> instances)
        {
            List<object> added = new List<object>();
            AssemblyDocument assembly = document as AssemblyDocument;
            // A document that is not an assembly gets nothing placed and an empty list back.
            if (assembly == null)
                return added;
            Application app = assembly.ComponentDefinition.Application as Application;
            foreach (FactoryAssetInstanceModel instance in instances)
            {
                Guid familyId;
                // Recipe.AssetID must parse as a Guid and name a family the asset data service
                // finds; otherwise the entity is skipped without error.
                if (instance.Recipe == null || !Guid.TryParse(instance.Recipe.AssetID, out familyId))
                    continue;
                Family family = FactoryCore.AssetDataService.SearchResult(familyId);
                if (family == null)
                    continue;
                // The id is assigned before the file lookup because GetInstanceFilePath passes
                // EntityId to the library; an entity skipped later still keeps the new id.
                if (String.IsNullOrEmpty(instance.EntityId))
                    instance.EntityId = Guid.NewGuid().ToString();
                string componentPath = GetInstanceFilePath(instance, family);
                if (componentPath == null)
                    continue;

                // GetOccurrenceTransform takes the pivot out of the model position, so the
                // occurrence is placed by its own origin.
                ComponentOccurrence occurrence = assembly.ComponentDefinition.Occurrences.Add(componentPath, GetOccurrenceTransform(app, instance.Position, instance.Pivot));
                if (!String.IsNullOrEmpty(instance.InstanceName))
                    occurrence.Name = instance.InstanceName;
                // Instance data is written once the occurrence exists, since the attributes live
                // on it.
                WriteAssetInstanceData(app, occurrence, instance);
                instance.NativeObject = occurrence;
                added.Add(occurrence);
            }
            return added;
        }

        /// <summary>
        /// Writes the updated asset onto the current one's occurrence; changed key parameters
        /// replace the occurrence's file by the one GetInstanceFilePath gives. True when the
        /// position changed; false also when the current asset has no occurrence.
        /// </summary>
        public static bool UpdateAssetInstance(FactoryAssetInstanceModel updatedInstance, FactoryAssetInstanceModel currentInstance)
        {
            ComponentOccurrence occurrence = currentInstance.NativeObject as ComponentOccurrence;
            if (occurrence == null)
                return false;
            Application app = GetApplication(occurrence);
            Guid familyId;
            // The file is swapped only when the key parameters differ and the recipe names a
            // family the service finds; Replace with false swaps this occurrence only.
            if (!updatedInstance.EqualKeyParameterList(currentInstance) && updatedInstance.Recipe != null && Guid.TryParse(updatedInstance.Recipe.AssetID, out familyId))
            {
                Family family = FactoryCore.AssetDataService.SearchResult(familyId);
                string instancePath = family == null ? null : GetInstanceFilePath(updatedInstance, family);
                if (instancePath != null)
                    occurrence.Replace(instancePath, false);
            }
            // Matrix3D compares by value, so a change to either position or pivot recomputes the
            // whole occurrence transform.
            bool positionChanged = updatedInstance.Position != currentInstance.Position || updatedInstance.Pivot != currentInstance.Pivot;
            if (positionChanged)
                occurrence.Transformation = GetOccurrenceTransform(app, updatedInstance.Position, updatedInstance.Pivot);
            if (!String.IsNullOrEmpty(updatedInstance.InstanceName) && occurrence.Name != updatedInstance.InstanceName)
                occurrence.Name = updatedInstance.InstanceName;
            // Every instance value is rewritten whether or not anything changed, including a new
            // file's family data.
            WriteAssetInstanceData(app, occurrence, updatedInstance);
            return positionChanged;
        }

        /// <summary>
        /// Makes the instance's occurrence a factory asset of its recipe's family at the family's
        /// latest version: an occurrence stored at another version or with other key-parameter
        /// values is replaced by the file GetInstanceFilePath gives (replaceAll as for
        /// ComponentOccurrence.Replace), and with
        /// writeInstanceData the instance data is written. False when there is no occurrence or
        /// the family is not found.
        /// </summary>
        public static bool UpdateAssetInstanceToLatestVersion(FactoryAssetInstanceModel instance, bool replaceAll, bool writeInstanceData)
        {
            ComponentOccurrence occurrence = instance.NativeObject as ComponentOccurrence;
            Guid familyId;
            if (occurrence == null || instance.Recipe == null || !Guid.TryParse(instance.Recipe.AssetID, out familyId))
                return false;
            Family family = FactoryCore.AssetDataService.SearchResult(familyId);
            if (family == null)
                return false;

            if (String.IsNullOrEmpty(instance.EntityId))
                instance.EntityId = Guid.NewGuid().ToString();
            string storedVersion = GetFamilyVersion(occurrence);
            // The stored key parameters are wrapped in a throwaway model because
            // EqualKeyParameterList compares two models.
            bool newValues = !instance.EqualKeyParameterList(new FactoryAssetInstanceModel { KeyParameterList = GetAssetKeyParameterList(occurrence) });
            // && binds tighter than ||: replace when (values differ, or a non-empty stored version
            // differs from the family's) and the family names a component. Worked: stored "2",
            // family "3", same values gives a replace; stored empty with the same values gives
            // none.
            if ((newValues || !String.IsNullOrEmpty(storedVersion) && storedVersion != family.Version) && !String.IsNullOrEmpty(family.Component))
            {
                string componentPath = GetInstanceFilePath(instance, family);
                if (componentPath == null)
                    return false;
                occurrence.Replace(componentPath, replaceAll);
            }
            // The recipe is updated even when no file is swapped, so the model always ends up with
            // the family's current version and name.
            instance.Recipe.Version = family.Version;
            instance.Recipe.FamilyName = family.Name;
            if (writeInstanceData)
                WriteAssetInstanceData(GetApplication(occurrence), occurrence, instance);
            return true;
        }

        /// <summary>Places the sublayout file and writes its instance data (an id, no family).</summary>
        public static ComponentOccurrence AddSublayoutInstance(Document document, FactorySublayoutInstanceModel sublayout, string sublayoutPath)
        {
            AssemblyDocument assembly = document as AssemblyDocument;
            if (assembly == null)
                return null;
            Application app = assembly.ComponentDefinition.Application as Application;
            // Unlike assets, the sublayout's position is used as the placement directly, with no
            // pivot.
            ComponentOccurrence occurrence = assembly.ComponentDefinition.Occurrences.Add(sublayoutPath, FDMSyncUtils.ConvertMatrix3DToMatrix(app, sublayout.Position));
            if (String.IsNullOrEmpty(sublayout.EntityId))
                sublayout.EntityId = Guid.NewGuid().ToString();
            if (!String.IsNullOrEmpty(sublayout.InstanceName))
                occurrence.Name = sublayout.InstanceName;
            // Only these five values are written; FamilyId is set empty explicitly so
            // GetOccurrenceIsFactorySublayout sees an id without a family.
            SetInstanceValues(occurrence, new Dictionary<string, string>
            {
                { "Id", sublayout.EntityId }, { "InstanceType", FactoryInsert }, { "ComponentType", StandardComponent },
                { "FamilyId", string.Empty }, { "LayerName", sublayout.LayerName }
            });
            return occurrence;
        }

        /// <summary>False when the current sublayout has no occurrence.</summary>
        public static bool UpdateSublayoutInstance(FactorySublayoutInstanceModel updatedSublayout, FactorySublayoutInstanceModel currentSublayout)
        {
            ComponentOccurrence occurrence = currentSublayout.NativeObject as ComponentOccurrence;
            if (occurrence == null)
                return false;
            if (updatedSublayout.Position != currentSublayout.Position)
                occurrence.Transformation = FDMSyncUtils.ConvertMatrix3DToMatrix(GetApplication(occurrence), updatedSublayout.Position);
            if (!String.IsNullOrEmpty(updatedSublayout.InstanceName) && occurrence.Name != updatedSublayout.InstanceName)
                occurrence.Name = updatedSublayout.InstanceName;
            // LayerName is the only instance value rewritten on update.
            SetInstanceValues(occurrence, new Dictionary<string, string> { { "LayerName", updatedSublayout.LayerName } });
            return true;
        }

        #endregion

        #region Sync with a data model

        /// <summary>
        /// True when the layout's entities differ from the document's (the "INVENTOR" handlers)
        /// or a non-layout domain differs from the one stored.
        /// </summary>
        public static bool NeedToUpdateFromDataModel(Document document, FactoryModel factoryModel)
        {
            FactoryLayoutModel layoutModel = factoryModel.GetLayoutModel();
            if (layoutModel != null &&
                new SyncManager().NeedToUpdateDocument(layoutModel, EntityHandlerRegistry.InMemoryHandlerRegistry, document, EntityHandlerRegistry.RegistryCache["INVENTOR"]))
                return true;
            foreach (FactoryDomainModel domain in factoryModel.Domains)
            {
                // A plain string compare of the stored text with freshly serialized text; a domain
                // never stored reads as null and so always counts as different.
                if (!(domain is FactoryLayoutModel) &&
                    GetAttribute(document.AttributeSets, LayoutSetName, DomainAttributeName(domain)) != Serialize(domain, typeof(FactoryDomainModel)))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Brings the document's entities in line with the layout domain through the "INVENTOR"
        /// handlers and stores the other domains on the document.
        /// </summary>
        public static void UpdateFromDataModel(Document document, FactoryModel factoryModel)
        {
            // The schema stamp is written first, so the document carries the current version
            // before any entity or domain is written.
            EnsureDocumentFactoryDataModelSchemaIsUpToDate(document);
            FactoryLayoutModel layoutModel = factoryModel.GetLayoutModel();
            if (layoutModel != null)
                new SyncManager().SyncEntities(layoutModel, EntityHandlerRegistry.InMemoryHandlerRegistry, document, EntityHandlerRegistry.RegistryCache["INVENTOR"]);
            foreach (FactoryDomainModel domain in factoryModel.Domains)
            {
                if (!(domain is FactoryLayoutModel))
                    SetAttribute(document.AttributeSets, LayoutSetName, DomainAttributeName(domain), Serialize(domain, typeof(FactoryDomainModel)));
            }
        }

        /// <summary>
        /// Stored DWG underlays whose file now exists are imported into the document (and leave
        /// the store); the rest stay stored.
        /// </summary>
        public static void SyncInventorDwgUnderlay(Document document)
        {
            IEntityHandler handler = EntityHandlerRegistry.RegistryCache["INVENTOR"].GetHandler(typeof(DWGUnderlayEntity));
            if (handler == null)
                return;
            // Pending underlays are the stored ones that have no native object yet and whose file
            // now exists on disk.
            List<FactoryEntity> pending = handler.GetAllEntities(document)
                .Where(e => e.NativeObject == null && File.Exists(((DWGUnderlayEntity)e).FullPath)).ToList();
            if (pending.Count == 0)
                return;
            // Each pending underlay is deleted through the handler before AddEntities brings it
            // into the document.
            handler.DeleteEntities(document, pending);
            handler.AddEntities(document, pending);
        }

        /// <summary>No setting turns connection inference on after adding or changing assets.</summary>
        public static bool GetAutoInferConnections()
        {
            return false;
        }

        /// <summary>
        /// Connections need the assets' connector data, which no part of this code base holds.
        /// </summary>
        public static void InferConnections(Document document, List<FactoryAssetInstanceModel> instances)
        {
            throw new NotSupportedException("InferConnections - the asset connector data is not available.");
        }

        #endregion

        #region Attribute and XML helpers

        private static Application GetApplication(ComponentOccurrence occurrence)
        {
            return occurrence.Parent.Application as Application;
        }

        /// <summary>
        /// The file an asset is placed from: for its key-parameter values, the library's instance
        /// of them in the Inventor format (as the AutoCAD side asks for its DWG); without values,
        /// its family's component file. Null when there is none.
        /// </summary>
        private static string GetInstanceFilePath(FactoryAssetInstanceModel instance, Family family)
        {
            // Without key parameters the family's component file under its directory is used, and
            // only when that file exists on disk.
            if (instance.KeyParameterList == null || instance.KeyParameterList.Count == 0)
            {
                string componentPath = String.IsNullOrEmpty(family.Component) ? null : Path.Combine(family.DirectoryPath, family.Component);
                return componentPath != null && File.Exists(componentPath) ? componentPath : null;
            }
            // Dictionary.Add throws if two key parameters share a name.
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            foreach (AssetKeyParameter parameter in instance.KeyParameterList)
                parameters.Add(parameter.Name, parameter.Value);
            IRepresentationInstance made = Library.GetAssetInstance(new AssetInstanceServiceOptions(instance.EntityId, family.Id,
                new ReadOnlyDictionary<string, string>(parameters), instance.InstanceProperties, FactoryApiWellKnownFormats.InventorFormat, null, instance.NPLS_Model));
            // Null when the library gives no instance or the instance has no root content piece.
            return made == null || made.RootContentPiece == null ? null : made.RootContentPiece.AbsolutePath;
        }

        /// <summary>The occurrence placement for a model position that includes the pivot.</summary>
        private static Matrix GetOccurrenceTransform(Application app, Matrix3D position, Matrix3D pivot)
        {
            // Computes position times the inverse of the pivot. Worked: a position translating by
            // (10,0,0) and a pivot translating by (2,0,0) give a placement translating by (8,0,0).
            Matrix transform = FDMSyncUtils.ConvertMatrix3DToMatrix(app, position);
            Matrix inversePivot = FDMSyncUtils.ConvertMatrix3DToMatrix(app, pivot);
            inversePivot.Invert();
            transform.PostMultiplyBy(inversePivot);
            return transform;
        }

        private static void WriteAssetInstanceData(Application app, ComponentOccurrence occurrence, FactoryAssetInstanceModel instance)
        {
            // GetMatrixData fills all 16 values, which the "R" format below writes so they
            // round-trip exactly through GetPivotTransform.
            double[] pivot = new double[16];
            FDMSyncUtils.ConvertMatrix3DToMatrix(app, instance.Pivot).GetMatrixData(ref pivot);
            // A null Recipe writes empty family values, so GetOccurrenceIsFactoryAsset reads that
            // occurrence as no asset.
            SetInstanceValues(occurrence, new Dictionary<string, string>
            {
                { "Id", instance.EntityId },
                { "InstanceType", FactoryInsert },
                { "ComponentType", StandardComponent },
                { "FamilyId", instance.Recipe == null ? string.Empty : instance.Recipe.AssetID },
                { "FamilyVersion", instance.Recipe == null ? string.Empty : instance.Recipe.Version },
                { "FamilyName", instance.Recipe == null ? string.Empty : instance.Recipe.FamilyName },
                { "VariantID", instance.VariantID },
                { "LayerName", instance.LayerName },
                { "Pivot", String.Join(" ", pivot.Select(v => v.ToString("R", CultureInfo.InvariantCulture))) },
                { "KeyParameters", Serialize(instance.KeyParameterList, typeof(List<AssetKeyParameter>)) },
                { "NonKeyParameters", Serialize(instance.NonKeyParameterList, typeof(List<AssetKeyParameter>)) },
                { "InstanceProperties", Serialize(instance.InstanceProperties, typeof(FactoryAssetInstancePropertyModel)) },
                { "NPLSModel", Serialize(instance.NPLS_Model, typeof(AssetNPLSModel)) }
            });
        }

        private static void StoreLayers(Document document, List<FactoryLayerModel> layers)
        {
            SetAttribute(document.AttributeSets, LayoutSetName, LayersName, Serialize(layers, typeof(List<FactoryLayerModel>)));
        }

        /// <summary>"Domain_Process" for FactoryProcessModel, "Domain_MFA" for FactoryMFAModel.</summary>
        private static string DomainAttributeName(FactoryDomainModel domain)
        {
            // Worked: "FactoryProcessModel" loses "Factory" to "ProcessModel", then "Model" to
            // "Process", giving "Domain_Process"; a name without the prefix or suffix keeps that
            // part.
            string name = domain.GetType().Name;
            if (name.StartsWith("Factory", StringComparison.Ordinal))
                name = name.Substring("Factory".Length);
            if (name.EndsWith("Model", StringComparison.Ordinal))
                name = name.Substring(0, name.Length - "Model".Length);
            return DomainPrefix + name;
        }

        private static string GetInstanceValue(ComponentOccurrence occurrence, string name)
        {
            // The whole XML is parsed on every call; null when nothing is stored, and malformed
            // text makes LoadXml throw an XmlException.
            string xml = GetAttribute(occurrence.AttributeSets, FactorySetName, ObjectDataName);
            if (String.IsNullOrEmpty(xml))
                return null;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            // The key becomes part of the XPath, so it must be a valid element name; a present
            // element without VAL gives an empty string from GetAttribute.
            XmlElement element = doc.DocumentElement.SelectSingleNode(InstanceNodePath + "/" + name) as XmlElement;
            return element == null ? null : element.GetAttribute(ValueAttribute);
        }

        /// <summary>Sets values in the instance node, keeping the other values and object data.</summary>
        private static void SetInstanceValues(ComponentOccurrence occurrence, IDictionary<string, string> values)
        {
            string xml = GetAttribute(occurrence.AttributeSets, FactorySetName, ObjectDataName);
            XmlDocument doc = new XmlDocument();
            // With nothing stored, a new Inventor_Factory root is started; existing text is loaded
            // so that values not being set are kept.
            if (String.IsNullOrEmpty(xml))
                doc.AppendChild(doc.CreateElement(RootName));
            else
                doc.LoadXml(xml);

            // The instance node is created with its Type and Version attributes when missing, so
            // GetInstanceValue's XPath finds it afterwards.
            XmlElement node = doc.DocumentElement.SelectSingleNode(InstanceNodePath) as XmlElement;
            if (node == null)
            {
                node = doc.CreateElement(ObjectDataName);
                node.SetAttribute("Type", "38");
                node.SetAttribute("Version", "3");
                doc.DocumentElement.AppendChild(node);
            }
            foreach (KeyValuePair<string, string> value in values)
            {
                // An existing element of that key is updated in place, otherwise appended; null
                // values are written as empty strings.
                XmlElement element = node.SelectSingleNode(value.Key) as XmlElement;
                if (element == null)
                    element = (XmlElement)node.AppendChild(doc.CreateElement(value.Key));
                element.SetAttribute(ValueAttribute, value.Value ?? string.Empty);
            }
            // The whole document, including other nodes under the root, is written back as one
            // string attribute.
            SetAttribute(occurrence.AttributeSets, FactorySetName, ObjectDataName, doc.OuterXml);
        }

        private static string GetAttribute(AttributeSets attributeSets, string setName, string name)
        {
            // Null when either the set or the attribute is missing, and also when the stored value
            // is not a string.
            if (!attributeSets.get_NameIsUsed(setName))
                return null;
            AttributeSet attributeSet = attributeSets.get_Item(setName);
            if (!attributeSet.get_NameIsUsed(name))
                return null;
            return attributeSet.get_Item(name).Value as string;
        }

        private static void SetAttribute(AttributeSets attributeSets, string setName, string name, string value)
        {
            // The set is created on demand; an existing attribute gets its value overwritten,
            // otherwise a new string attribute is added.
            AttributeSet attributeSet = attributeSets.get_NameIsUsed(setName) ? attributeSets.get_Item(setName) : attributeSets.Add(setName);
            if (attributeSet.get_NameIsUsed(name))
                attributeSet.get_Item(name).Value = value;
            else
                attributeSet.Add(name, ValueTypeEnum.kStringType, value);
        }

        private static string Serialize(object value, Type type)
        {
            // Null is stored as an empty string, so Deserialize reads null and empty alike as
            // nothing stored.
            if (value == null)
                return string.Empty;
            // The invariant culture keeps the written text independent of the user's locale.
            using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture))
            {
                new XmlSerializer(type).Serialize(writer, value);
                return writer.ToString();
            }
        }

        /// <summary>
        /// The class constraint lets an empty or missing value come back as null, which callers
        /// replace with their own defaults.
        /// </summary>
        private static T Deserialize<T>(string xml) where T : class
        {
            if (String.IsNullOrEmpty(xml))
                return null;
            using (StringReader reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        #endregion
    }
}
