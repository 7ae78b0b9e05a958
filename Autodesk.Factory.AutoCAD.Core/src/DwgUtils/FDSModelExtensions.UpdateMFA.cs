/*
 * Brings a drawing database and a target MFA model into line with a source MFA model. For
 * settings, four preference payloads are deserialized from the AnalysisSetting strings, copied
 * into the drawing's preference objects and saved. A change notification follows, and then the
 * target's settings are replaced. For stations and products, FindDifference fills added, updated
 * and deleted lists from the source and target lists. Each entry then creates, updates or removes
 * a drawing object and makes the same change in the target list, using new records that carry the
 * drawing handles. For operations, every existing root operation in the drawing is removed and
 * each chain is rebuilt from the source by following connection ids.
 */
#region Namespace References

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Factory.AutoCAD.Core;
using Autodesk.Factory.AutoCAD.Core.DwgResources;
using Autodesk.Factory.AutoCAD.Models;
using Autodesk.Factory.Common.Dwg;
using Autodesk.Factory.Core.Data.Exceptions;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Models;
using Autodesk.Factory.Models.RealDWG.Core;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion Namespace Referencess

namespace Autodesk.Factory.DwgUtils
{
    public static partial class FDSModelExtensions
    {
        #region UpdateMFADataModelUtility Members

        /// <summary>
        /// Updates the MFA settings.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <param name="settings">The settings.</param>
        /// <param name="targetMFADomain">The target MFA domain.</param>
        /// <exception cref="System.ArgumentNullException">
        /// settings - settings.
        /// or
        /// targetMFADomain - targetMFADomain.
        /// </exception>
        internal static void UpdateMFASettings( this Database database, AnalysisSetting settings, FactoryMFAModel targetMFADomain )
        {
            // Both arguments are checked before anything is written, so a missing argument leaves
            // the drawing preferences and the target model untouched.
            if ( settings == null )
                throw new ArgumentNullException( "settings" );
            if ( targetMFADomain == null )
                throw new ArgumentNullException( "targetMFADomain" );

            var factoryDatabase = new FactoryDatabase( database );
            var modelContainer = factoryDatabase.ResourceService.FactoryModel.ModelsContainer;

            // Each string is deserialized separately; the `as` cast yields null instead of
            // throwing when the deserialized object is not of the requested type.
            var sourceStationPreferences = FactoryPreferences.DeserializeFromString<ResourcePreferences>( settings.StationPreferences ) as ResourcePreferences;
            var sourceOperationPreferences = FactoryPreferences.DeserializeFromString<OperationPreferences>( settings.OperatationPreferences ) as OperationPreferences;
            var sourceMeterPreferences = FactoryPreferences.DeserializeFromString<MeterPreferences>( settings.MeterPreferences ) as MeterPreferences;
            var meterUnitDefaults = FactoryPreferences.DeserializeFromString<MeterUnitDefaults>( settings.MeterUnitDefaults ) as MeterUnitDefaults;

            // stations settings
            var stationPreferences = modelContainer.ResourcePreferences;
            // Station and operation preferences are the container's existing objects, overwritten
            // in place and saved. The two meter preference objects are obtained through
            // CreateInstance for the database instead.
            stationPreferences.CopyData( sourceStationPreferences );
            stationPreferences.Save();
            //operatation settings
            var operatationPreferences = modelContainer.OperationPreferences;
            operatationPreferences.CopyData( sourceOperationPreferences );
            operatationPreferences.Save();
            //meter settings
            var meterPreferences = FactoryPreferences.CreateInstance<MeterPreferences>( database );
            meterPreferences.CopyData( sourceMeterPreferences );
            meterPreferences.Save();
            //meter defaults settings
            var meterDefaultsPreferences = FactoryPreferences.CreateInstance<MeterUnitDefaults>( database );
            meterDefaultsPreferences.CopyData( meterUnitDefaults );
            meterDefaultsPreferences.Save();

            // The notification is raised only after all four preference sets have been saved, so
            // anything reacting to it reads the complete new state.
            FactoryPreferences.FireFactoryPreferencesUpdated( database );

            // The target model's settings are replaced last, so an exception in any earlier step
            // leaves them at their previous value.
            targetMFADomain.Settings = settings;
        }

        /// <summary>
        /// Updates the MFA stations.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <param name="sourceMFADomain">The source MFA domain.</param>
        /// <param name="targetMFADomain">The target MFA domain.</param>
        /// <param name="targetLayoutDomain">The target layout domain.</param>
        internal static void UpdateMFAStations(
            this Database database,
            FactoryMFAModel sourceMFADomain, FactoryMFAModel targetMFADomain, FactoryLayoutModel targetLayoutDomain )
        {
            // The three buckets are filled by FindDifference. Because Cast and ToList build new
            // lists, later edits to the target StationList do not change the buckets being
            // iterated.
            var addedList = new List<ICADEntityModel>();
            var updatedList = new List<ICADEntityModel>();
            var deletedList = new List<ICADEntityModel>();

            FindDifference( sourceMFADomain.StationList.Cast<ICADEntityModel>().ToList(), targetMFADomain.StationList.Cast<ICADEntityModel>().ToList(), addedList, updatedList, deletedList );

            // Deletions run before additions and updates. Each bucket element is cast to
            // MFAStation by the foreach, so an element of another type throws
            // InvalidCastException.
            foreach ( MFAStation station in deletedList )
            {
                DeleteMFAStation( database, station );
                targetMFADomain.StationList.Remove( station );
            }

            foreach ( MFAStation station in addedList )
            {
                // AddMFAStation returns a fresh record holding the handle of the newly created
                // drawing resource, and that record is appended to the end of the target list.
                var updatedStation = AddMFAStation( database, station, targetLayoutDomain.AssetInstanceList );
                targetMFADomain.StationList.Add( updatedStation );
            }

            foreach ( MFAStation station in updatedList )
            {
                var updatedStation = UpdateMFAStation( database, station, targetLayoutDomain.AssetInstanceList );
                // The rebuilt record replaces the old one at the same index, found by the source
                // station's handle. If no target station has that handle, FindIndex returns -1 and
                // RemoveAt throws ArgumentOutOfRangeException.
                var index = targetMFADomain.StationList.FindIndex( s => s.CADEntityHandle == station.CADEntityHandle );
                targetMFADomain.StationList.RemoveAt( index );
                targetMFADomain.StationList.Insert( index, updatedStation );
            }
        }

        /// <summary>
        /// Updates the MFA products.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <param name="sourceMFADomain">The source MFA domain.</param>
        /// <param name="targetMFADomain">The target MFA domain.</param>
        internal static void UpdateMFAProducts(
            this Database database,
            FactoryMFAModel sourceMFADomain, FactoryMFAModel targetMFADomain )
        {
            var addedList = new List<ICADEntityModel>();
            var updatedList = new List<ICADEntityModel>();
            var deletedList = new List<ICADEntityModel>();

            FindDifference( sourceMFADomain.ProductList.Cast<ICADEntityModel>().ToList(), targetMFADomain.ProductList.Cast<ICADEntityModel>().ToList(), addedList, updatedList, deletedList );

            // Products are processed in a different order from stations: additions first, then
            // updates, and deletions last.
            foreach ( MFAProduct product in addedList )
            {
                var updatedProduct = AddMFAProduct( database, product );
                targetMFADomain.ProductList.Add( updatedProduct );
            }

            foreach ( MFAProduct product in updatedList )
            {
                var updatedProduct = UpdateMFAProduct( database, product );
                // The position is looked up by the handle of the drawing product that
                // UpdateMFAProduct returned, and the record is replaced in place so the list order
                // is kept.
                var index = targetMFADomain.ProductList.FindIndex( p => p.CADEntityHandle == updatedProduct.CADEntityHandle );
                targetMFADomain.ProductList.RemoveAt( index );
                targetMFADomain.ProductList.Insert( index, updatedProduct );
            }

            foreach ( MFAProduct product in deletedList )
            {
                DeleteMFAProduct( database, product );
                targetMFADomain.ProductList.Remove( product );
            }
        }

        /// <summary>
        /// Updates the MFA operations.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <param name="sourceMFADomain">The source MFA domain.</param>
        /// <param name="targetMFADomain">The target MFA domain.</param>
        /// <exception cref="System.ArgumentNullException">
        /// sourceMFADomain - sourceMFADomain
        /// or
        /// targetMFADomain - targetMFADomain
        /// </exception>
        internal static void UpdateMFAOperations(
            this Database database,
            FactoryMFAModel sourceMFADomain, FactoryMFAModel targetMFADomain )
        {
            // A null source operation list counts as a null source, because the whole rebuild
            // reads from it.
            if ( null == sourceMFADomain || null == sourceMFADomain.OperatationList )
                throw new ArgumentNullException( "sourceMFADomain" );
            if ( null == targetMFADomain )
                throw new ArgumentNullException( "targetMFADomain" );

            // Only root operations start a chain. Every other operation is reached by following
            // connections from a root's first operation.
            var rootOperations = sourceMFADomain.OperatationList.FindAll( o => o.IsRootOperation );

            var factoryDatabase = new FactoryDatabase( database );
            var modelsContainer = factoryDatabase.ResourceService.FactoryModel.ModelsContainer;

            // The root operations are copied into a list before removal so that the removals do
            // not change the sequence being enumerated. All old roots are removed, including any
            // that have no counterpart in the source.
            modelsContainer.RootOperationInstances.ToList().ForEach( o => modelsContainer.RemoveRootOperation( o ) );

            foreach ( var dmRootOperation in rootOperations )
            {
                var rootOperationInstance = new OperationInstance( modelsContainer, dmRootOperation.Name );
                rootOperationInstance.SetBasicProperties( dmRootOperation );

                // The product link is set only when a product with the matching OperationProductId
                // exists in the source. Otherwise the root is kept without a product.
                var dmOperationProduct = sourceMFADomain.OperationProductList.FirstOrDefault( op => op.Id == dmRootOperation.OperationProductId );
                if ( null != dmOperationProduct )
                {
                    rootOperationInstance.SetOperationProduct( modelsContainer, dmOperationProduct, targetMFADomain );
                }

                // RootOperationId names the first operation of the chain. If that operation is not
                // found, the root is still created but stays empty.
                var dmFirstOperation = sourceMFADomain.OperatationList.FirstOrDefault( o => o.Id == dmRootOperation.RootOperationId );
                if ( null == dmFirstOperation )
                    continue;

                var firstOperationInstance = rootOperationInstance.CreateRootOperation( dmFirstOperation.Name );
                firstOperationInstance.SetBasicProperties( dmFirstOperation );
                firstOperationInstance.SetPrimaryResource( modelsContainer, dmFirstOperation, targetMFADomain );

                // The walk goes from an operation, through its NextConnectionId, to a connection,
                // then through that connection's ToOperationId to the next operation. For example,
                // A links to c1, c1 leads to B, and B links to c2. If c2 is not in the list, the
                // walk builds A→B and stops.
                var prevOperationInstance = firstOperationInstance;
                var dmOperationConnection = sourceMFADomain.OperationConnectionList.FirstOrDefault( oc => oc.Id == dmFirstOperation.NextConnectionId );
                while ( null != dmOperationConnection )
                {
                    // An empty target id marks the previous operation as the last one in the
                    // chain.
                    if ( string.IsNullOrEmpty( dmOperationConnection.ToOperationId ) )
                        break; // current operation is the end one

                    var dmNextOperation = sourceMFADomain.OperatationList.FirstOrDefault( o => o.Id == dmOperationConnection.ToOperationId );
                    if ( null == dmNextOperation )
                        break; // current operation is the end one

                    var operationConnection = prevOperationInstance.ConnectTo( dmNextOperation.Name );
                    operationConnection.SetBasicProperties( dmOperationConnection );
                    // SetExplicitPath is called only for connections whose RoutingType equals
                    // ConnectionMode.Explicit. Other routing types get only their basic
                    // properties.
                    if ( dmOperationConnection.RoutingType == (int)ConnectionMode.Explicit )
                    {
                        SetExplicitPath( operationConnection, dmOperationConnection, database );
                    }

                    // ConnectTo creates the next operation instance as the connection's end. That
                    // instance is then filled in and becomes the starting point for the next step
                    // of the walk.
                    var currentOperationInstance = operationConnection.EndOperationInstance;
                    currentOperationInstance.SetBasicProperties( dmNextOperation );
                    currentOperationInstance.SetPrimaryResource( modelsContainer, dmNextOperation, targetMFADomain );

                    prevOperationInstance = currentOperationInstance;
                    dmOperationConnection = sourceMFADomain.OperationConnectionList.FirstOrDefault( oc => oc.Id == dmNextOperation.NextConnectionId );
                }
            }
        }

        private static MFAStation AddMFAStation( this Database database, MFAStation mfaStation, IList<FactoryAssetInstanceModel> assetInstances )
        {
            if ( null == mfaStation )
                throw new ArgumentNullException( "mfaStation" );

            // The position is optional; without one, null is passed to the resource arguments.
            // When a position is present, each coordinate is divided by the database's unit
            // conversion factor. For example, with a factor of 25.4, X = 254 becomes 10.
            Point3d? resPosition = null;

            if ( mfaStation.Position.HasValue )
            {
                var scaleFactor = database.GetUnitsConversionFactor();
                resPosition = new Point3d( mfaStation.Position.Value.X, mfaStation.Position.Value.Y, mfaStation.Position.Value.Z ).DivideBy( scaleFactor );
            }

            // The associated entity ids are resolved against the layout's asset instances. Their
            // handles are stored in the returned record alongside the new resource's handle.
            var associatedEntityIds = GetMFAStationAssociatedCADEntityIds( database, mfaStation, assetInstances );
            var args = new DwgResourceEntityArgs( database, associatedEntityIds, resPosition );

            var factoryDatabase = new FactoryDatabase( database );
            var resource = factoryDatabase.ResourceService.CreateResourceInstance( args, mfaStation.Name );
            resource.SetBasicProperties( mfaStation );

            // A new record is returned rather than the input being changed. Its fields are copied
            // from the input, except CADEntityHandle, which comes from the resource just created
            // in the drawing.
            var dmStationInstance = new MFAStation();
            dmStationInstance.EntityId = mfaStation.EntityId;
            dmStationInstance.Name = mfaStation.Name;
            dmStationInstance.CADEntityHandle = resource.ObjectId.Handle.Value;
            dmStationInstance.AssociatedCADEntityHandles = associatedEntityIds.Select( id => id.Handle.Value ).ToList();
            dmStationInstance.Position = mfaStation.Position;
            dmStationInstance.OperatationIds = mfaStation.OperatationIds;
            dmStationInstance.Identifier = mfaStation.Identifier;
            dmStationInstance.SetupCostRate = mfaStation.SetupCostRate;
            dmStationInstance.ProcessingCostRate = mfaStation.ProcessingCostRate;
            dmStationInstance.IdleCostRate = mfaStation.IdleCostRate;
            dmStationInstance.PercentageUptime = mfaStation.PercentageUptime;
            dmStationInstance.EnergyConsumptionRate = mfaStation.EnergyConsumptionRate;

            return dmStationInstance;
        }

        private static MFAStation UpdateMFAStation( this Database database, MFAStation sourceMFAStation, IList<FactoryAssetInstanceModel> assetInstances )
        {
            if ( null == sourceMFAStation )
                throw new ArgumentNullException( "sourceMFAStation" );

            var factoryDatabase = new FactoryDatabase( database );

            // The station must already exist in the drawing under its handle. If it does not, a
            // FactoryDataModelException is thrown before anything is changed.
            var resource = factoryDatabase.ResourceService.FactoryModel.ModelsContainer.FindResourceInstance( sourceMFAStation.CADEntityHandle );
            if ( resource == null )
                throw new FactoryDataModelException( "Resource instance does not exist in AutoCADFactoryDataModelUtility.UpdateMFAStation()." );

            Point3d? resPosition = null;

            if ( sourceMFAStation.Position.HasValue )
            {
                var scaleFactor = database.GetUnitsConversionFactor();
                resPosition = new Point3d( sourceMFAStation.Position.Value.X, sourceMFAStation.Position.Value.Y, sourceMFAStation.Position.Value.Z ).DivideBy( scaleFactor );
            }

            var associatedEntityIds = GetMFAStationAssociatedCADEntityIds( database, sourceMFAStation, assetInstances );
            // The resource update runs inside a transaction that is committed explicitly. If an
            // exception occurs before Commit, disposing the transaction aborts the update.
            using ( var t = database.TransactionManager.StartTransaction() )
            {
                var resourceArgs = new DwgResourceEntityArgs( database, associatedEntityIds, resPosition );
                factoryDatabase.ResourceService.UpdateResourceInstance( resourceArgs, resource, sourceMFAStation.Name );

                t.Commit();
            }

            // The basic properties are applied after the commit, and the record returned is built
            // the same way as in AddMFAStation.
            resource.SetBasicProperties( sourceMFAStation );

            var dmStationInstance = new MFAStation();
            dmStationInstance.EntityId = sourceMFAStation.EntityId;
            dmStationInstance.Name = sourceMFAStation.Name;
            dmStationInstance.CADEntityHandle = resource.ObjectId.Handle.Value;
            dmStationInstance.AssociatedCADEntityHandles = associatedEntityIds.Select( id => id.Handle.Value ).ToList();

            dmStationInstance.Position = sourceMFAStation.Position;
            dmStationInstance.OperatationIds = sourceMFAStation.OperatationIds;
            dmStationInstance.Identifier = sourceMFAStation.Identifier;
            dmStationInstance.SetupCostRate = sourceMFAStation.SetupCostRate;
            dmStationInstance.ProcessingCostRate = sourceMFAStation.ProcessingCostRate;
            dmStationInstance.IdleCostRate = sourceMFAStation.IdleCostRate;
            dmStationInstance.PercentageUptime = sourceMFAStation.PercentageUptime;
            dmStationInstance.EnergyConsumptionRate = sourceMFAStation.EnergyConsumptionRate;

            return dmStationInstance;
        }

        private static void DeleteMFAStation( this Database database, MFAStation mfaStation )
        {
            if ( null == mfaStation )
                throw new ArgumentNullException( "mfaStation" );

            var factoryDatabase = new FactoryDatabase( database );

            var resource = factoryDatabase.ResourceService.FactoryModel.ModelsContainer.FindResourceInstance( mfaStation.CADEntityHandle );
            // A station whose resource is not found is skipped without an error. When the resource
            // is found, its base point is removed before the resource instance itself.
            if ( resource != null )
            {
                factoryDatabase.ResourceService.RemoveBasePoint( resource );
                factoryDatabase.ResourceService.RemoveResourceInstance( resource );
            }
        }

        private static MFAProduct AddMFAProduct( this Database database, MFAProduct mfaProduct )
        {
            if ( null == mfaProduct )
                throw new ArgumentNullException( "mfaProduct" );

            var factoryDatabase = new FactoryDatabase( database );
            // The product instance is created in the models container, and the returned record
            // keeps the input's Id and Name together with the new instance's handle.
            var product = new Models.ProductInstance( factoryDatabase.ResourceService.FactoryModel.ModelsContainer, mfaProduct.Name );

            var dmProductInstance = new MFAProduct()
            {
                Id = mfaProduct.Id,
                Name = mfaProduct.Name,
                CADEntityHandle = product.ObjectId.Handle.Value
            };

            return dmProductInstance;

        }

        private static MFAProduct UpdateMFAProduct( this Database database, MFAProduct mfaProduct )
        {
            if ( null == mfaProduct )
                throw new ArgumentNullException( "mfaProduct" );

            var factoryDatabase = new FactoryDatabase( database );

            var product = factoryDatabase.ResourceService.FactoryModel.ModelsContainer.FindRootProductInstance( mfaProduct.CADEntityHandle );
            // A missing product throws InvalidOperationException here, whereas a missing station
            // in UpdateMFAStation throws FactoryDataModelException.
            if ( null == product )
                throw new InvalidOperationException( "Product to update is not exist" );

            // DisplayName is assigned only when it differs from the source name, so an unchanged
            // name is not written again.
            if ( product.DisplayName != mfaProduct.Name )
            {
                product.DisplayName = mfaProduct.Name;
            }

            var dmProductInstance = new MFAProduct()
            {
                Id = mfaProduct.Id,
                CADEntityHandle = product.ObjectId.Handle.Value,
                Name = mfaProduct.Name
            };

            return dmProductInstance;
        }

        private static void DeleteMFAProduct( this Database database, MFAProduct mfaProduct )
        {
            if ( null == mfaProduct )
                throw new ArgumentNullException( "mfaProduct" );

            var factoryDatabase = new FactoryDatabase( database );

            var modelContainer = factoryDatabase.ResourceService.FactoryModel.ModelsContainer;

            var product = modelContainer.FindRootProductInstance( mfaProduct.CADEntityHandle );
            // A product whose root instance cannot be found by its handle is skipped without an
            // error.
            if ( null != product )
            {
                modelContainer.RemoveRootProductInstance( product );
            }
        }

        #endregion UpdateMFADataModelUtility Members
    }
}
