/*
 * Copies manufacturing flow records (MFAOperation, MFAOperationProduct) from a FactoryMFAModel
 * onto an OperationInstance that lives in a ModelsContainer. A helper also wraps an operation
 * ObjectId into an instance. Each setter finds the matching record in the target model by id, then
 * maps that record's CADEntityHandle to a CAD-side instance through the container. When no
 * data-model record matches, a setter returns without changing anything. SetPrimaryResource alone
 * throws when the record exists but the container has no resource for its handle. The three
 * setters do not depend on each other and can be called in any order.
 */
using System;
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Models;

using Autodesk.Factory.Core.Data.FactoryDataModel;

namespace Autodesk.Factory.Models
{
    /// <summary>
    /// Defines several extension methods to Operation instances.
    /// </summary>
    public static class OperationExtensions
    {
        /// <summary>
        /// Returns an Operation instance associated to the given objectId and within a container.
        /// </summary>
        /// <param name="id">The objectId of the Operation.</param>
        /// <param name="parentContainer">The parent container of the instance.</param>
        /// <returns>Returns an Operation instance associated to the given objectId and a container.</returns>
        public static OperationInstance ToInstance(this ObjectId<Operation> id, ModelsContainer parentContainer)
        {
            // The container and id are passed on to the OperationInstance constructor without any
            // checks here.
            return new OperationInstance(parentContainer, id);
        }

        /// <summary>
        /// Defines the product for the given operation.
        /// </summary>
        /// <param name="operationInstance">The operation instance.</param>
        public static void SetOperationProduct(this OperationInstance operationInstance, 
                                               ModelsContainer modelsContainer, 
                                               MFAOperationProduct dmOperationProduct, 
                                               FactoryMFAModel targetMFADomain)
        {
            if (modelsContainer == null)
                throw new ArgumentNullException("modelsContainer");

            if (dmOperationProduct == null)
                throw new ArgumentNullException("dmOperationProduct");

            if (targetMFADomain == null)
                throw new ArgumentNullException("targetMFADomain");

            // Products are matched by Id against the record's ProductId, and the first match in
            // ProductList is used. When nothing matches, the operation is left untouched.
            MFAProduct part = targetMFADomain.ProductList.FirstOrDefault(p => p.Id == dmOperationProduct.ProductId);
            if (part == null)
                return;

            ProductInstance partInstance = modelsContainer.FindRootProductInstance(part.CADEntityHandle);
            if (partInstance == null)
                return;

            // The int casts truncate the quantity, so a Quantity of 2.7 becomes 2. The same
            // product instance is registered as both an input and an output of the operation.
            operationInstance.AddInputPart(partInstance, (int) dmOperationProduct.Quantity);
            operationInstance.AddOutputPart(partInstance, (int)dmOperationProduct.Quantity);

            // The batch size is written to the stored operation's InputProduct inside a write
            // scope, after both parts have been added.
            operationInstance.ObjectId.UseForWrite(r => r.InputProduct.BatchSize = (int)dmOperationProduct.BatchSize);
        }

        public static void SetBasicProperties(this OperationInstance operationInstance,
                                              MFAOperation dmMFAOperation)
        {
            if (dmMFAOperation == null)
                throw new ArgumentNullException("dmMFAOperation");

            // OperationType must be a GUID string. A null or malformed value makes the Guid
            // constructor throw before any property is assigned.
            operationInstance.OperationType = new Guid(dmMFAOperation.OperationType);
            operationInstance.ProcessingTime = dmMFAOperation.ProcessingTime;
            operationInstance.SetupTime = dmMFAOperation.SetupTime;
            operationInstance.DesiredProductionRateUnitPerDay = dmMFAOperation.DesiredProductionRateUnitPerDay;
            operationInstance.DesiredProductionRateUnitPerMin = dmMFAOperation.DesiredProductionRateUnitPerMin;
        }

        public static void SetPrimaryResource(this OperationInstance operationInstance,
                                              ModelsContainer parentContainer,
                                              MFAOperation dmMFAOperation, 
                                              FactoryMFAModel targetMFADomain)
        {
            if (parentContainer == null)
                throw new ArgumentNullException("parentContainer");

            if (dmMFAOperation == null)
                throw new ArgumentNullException("dmMFAOperation");

            if (targetMFADomain == null)
                throw new ArgumentNullException("targetMFADomain");

            // Set primary resource
            MFAStation resource = targetMFADomain.StationList.FirstOrDefault(r => r.EntityId == dmMFAOperation.StationId);
            // Stations are matched by EntityId against the operation's StationId. An operation
            // with no matching station keeps its current primary resource.
            if (resource == null) 
                return;

            ResourceInstance primaryResource = parentContainer.FindResourceInstance(resource.CADEntityHandle);
            // A station that exists in the data model but has no resource instance in the
            // container is treated as an error, unlike the missing-station case above.
            if (primaryResource == null)
                throw new InvalidOperationException("cannot find primary resource");
            operationInstance.PrimaryResourceInstance = primaryResource;
        }
    }
}
