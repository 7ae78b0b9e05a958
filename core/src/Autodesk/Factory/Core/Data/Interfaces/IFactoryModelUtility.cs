/*
 * Declares the host contract that moves data between a CAD document and the FactoryModel classes,
 * with documents and native entities typed as object so each host passes its own types. Reading
 * returns a FactoryModel or asset instance models, and writing takes lists of instance, layer or
 * floor models and mostly returns model lists. Progress is reported through an optional Action
 * ticker on the bulk instance methods or through the SyncProgressArgs event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.DataModel;

namespace Autodesk.Factory.Core.Data.Interfaces
{
    /// <summary>
    /// What a CAD host (AutoCAD, Inventor) offers to read its layout document as a FactoryModel and
    /// to change the document from the model: asset instances and their properties, layers,
    /// floors, and the whole document from a model.
    /// </summary>
    public interface IFactoryModelUtility
    {
        /// <summary>
        /// When domainTypes is omitted, only DomainType.Layout is asked for; callers then read the
        /// result with GetLayoutModel or GetProcessModel, which return null for a domain that is
        /// not in Domains.
        /// </summary>
        FactoryModel GetFactoryModelFromCADLayout(object entity, DomainType domainTypes = DomainType.Layout);

        bool EnsureLayoutDocumentFactoryDataModelSchemaIsUpToDate(object entity);

        FactoryAssetInstanceModel UpgradeNativeObjectToFactoryInstance(object nativeCADInstanceEntity, string familyId);

        bool UpdateAssetInstanceToLatestVersion(FactoryAssetInstanceModel assetInstance);

        bool UpdateAssetInstanceLayer(FactoryAssetInstanceModel instance);

        FactoryAssetInstanceModel GetAssetInstanceModel(object nativeCADInstanceEntity);

        IList<FactoryAssetInstanceModel> GetAssetInstanceModels(IList<object> nativeCADInstanceEntities);

        /// <summary>
        /// progressTicker defaults to null, so callers that need no progress feedback can leave it
        /// out; AddAssetInstances and UpdateAssetInstances take it the same way.
        /// </summary>
        void DeleteAssetInstances(object targetDocumentEntity, IList<FactoryAssetInstanceModel> instances, Action progressTicker = null);

        IList<FactoryAssetInstanceModel> AddAssetInstances(object targetDocumentEntity, IList<FactoryAssetInstanceModel> instances, Action progressTicker = null);

        IList<FactoryAssetInstanceModel> CopyAssetInstances(object sourceDocumentEntity, object targetDocumentEntity, Matrix3D transform);

        IList<FactoryAssetInstanceModel> UpdateAssetInstances(object targetDocumentEntity, IList<FactoryAssetInstanceModel> sourceInstances, IList<FactoryAssetInstanceModel> targetInstances, Action progressTicker = null);

        IList<FactoryLayerModel> AddLayers(object targetDocumentEntity, IList<FactoryLayerModel> layers);

        IList<FactoryLayerModel> UpdateLayers(object targetDocumentEntity, IList<FactoryLayerModel> sourceLayers, IList<FactoryLayerModel> targetLayers);

        void DeleteLayers(object targetDocumentEntity, IList<FactoryLayerModel> layers);

        void InferConnections(object targetDocumentEntity);

        IList<FactoryFloor> AddFloors(object targetDocumentEntity, IList<FactoryFloor> sourceFloors);

        IList<FactoryFloor> UpdateFloors(object targetDocumentEntity, IList<FactoryFloor> sourceFloors, IList<FactoryFloor> targetFloors);

        /// <summary>
        /// Returns a bool, so a caller can test the same document and model here before calling
        /// UpdateFromDataModel.
        /// </summary>
        bool NeedToUpdateFromDataModel(object documentEntity, FactoryModel factoryModel);

        void UpdateFromDataModel(object documentEntity, FactoryModel factoryModel);

        void UpdateNonFactoryModel(object documentEntity, string filePath);

        /// <summary>
        /// Property values are kept in the invariant culture, so a value typed in the current
        /// culture goes through Property.ConvertToInvariantCultureRepresentation before it is
        /// passed in.
        /// </summary>
        bool AddAssetInstanceProperty(object nativeCADInstanceEntity, string groupName, Property property);

        bool UpdateAssetInstanceProperty(object nativeCADInstanceEntity, string groupName, Property property);

        /// <summary>
        /// Carries several groups in one call, whereas AddAssetInstanceProperty and
        /// UpdateAssetInstanceProperty each take a single group name and a single Property.
        /// </summary>
        bool UpdateAssetInstanceProperties(object nativeCADInstanceEntity, Dictionary<string, List<Property>> groupsAndProperties);

        bool DeleteAssetInstanceProperty(object nativeCADInstanceEntity, string groupName, string propertyName);

        event EventHandler<SyncProgressArgs> OnSyncProgressChanged;

        /// <summary>
        /// Callers report sync progress through this method with a ratio and a message, because C#
        /// lets only the implementing class invoke OnSyncProgressChanged.
        /// </summary>
        void RaiseProgressChangedEvent(double ratio, string msg);
    }
}
