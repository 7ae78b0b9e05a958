/*
 * Queries and edits the chains of operation instances held by a ModelsContainer, where each
 * instance links to the next through a connection whose EndOperationInstance is the following
 * instance. The search methods walk every root chain the same way and report the upstream
 * operation of each matching link, so each returned id stands for a connection.
 * ConvertToDirectPath switches a connection from an explicit polyline path to a direct one, and it
 * can erase the polyline once GetExplicitPathReferences finds no other user.
 * RepositionChildOperation uses it to clear paths before relinking a child, all within one
 * transaction.
 */
using Autodesk.AutoCAD.DatabaseServices;

using Autodesk.Factory.AutoCAD.Core.Utilities;

using Autodesk.Factory.AutoCAD.DatabaseServices;

using Autodesk.Factory.AutoCAD.Models;

using System.Linq;

using System.Runtime.CompilerServices;




namespace Autodesk.Factory.AutoCAD.Core.Utilities

{
    using System.Collections.Generic;

    using Autodesk.Factory.Models;



    public static class OperationUtils

    {

        /// <summary>
        /// Returns the ids of operations whose primary resource is startResource and whose
        /// successor's primary resource is endResource. One chain can add several ids, and the list
        /// is empty when no link matches.
        /// </summary>
        public static IList<ObjectId <Operation>> GetConnectionsBetween2Stations(

                                    ModelsContainer modelContainer,

                                    ObjectId<Resource> startResource, 

                                    ObjectId<Resource> endResource)

        {

            var operationConnections = new List<ObjectId<Operation>>();



            foreach(var operation in modelContainer.RootOperationInstances)

            {

                var operationInstance = operation.RootOperationInstance;



                // A chain ends at an instance that has no outgoing connection, or whose connection
                // has no end instance; such a trailing connection is never tested.
                while (operationInstance != null)

                {

                    var currentOperationConn = operationInstance.NextOperation;



                    if (currentOperationConn == null)

                        break;



                    var nextOperationInstance = currentOperationConn.EndOperationInstance;



                    if (nextOperationInstance == null)

                        break;



                    var currentResourceId = operationInstance.PrimaryResource;

                    var nextResourceId = nextOperationInstance.PrimaryResource;



                    if (currentResourceId == startResource && nextResourceId == endResource)

                    {

                        operationConnections.Add(operationInstance.ObjectId);

                    }



                    operationInstance = currentOperationConn?.EndOperationInstance;

                }

            }



            return operationConnections;



        }





        /// <summary>
        /// Uses the same walk and station test as GetConnectionsBetween2Stations, but counts only
        /// links whose connection is in ExplicitPath mode.
        /// </summary>
        public static IList<ObjectId<Operation>> GetExplicitPathConnnectionhBetween2Stations(

                                    ModelsContainer modelContainer,

                                    ObjectId<Resource> startResource,

                                    ObjectId<Resource> endResource)

        {

            var operationConnections = new List<ObjectId<Operation>>();



            foreach (var operation in modelContainer.RootOperationInstances)

            {

                var operationInstance = operation.RootOperationInstance;



                while (operationInstance != null)

                {

                    var currentOperationConn = operationInstance.NextOperation;



                    if (currentOperationConn == null)

                        break;



                    var nextOperationInstance = currentOperationConn.EndOperationInstance;



                    if (nextOperationInstance == null)

                        break;



                    if ((ConnectionMode)currentOperationConn.ConnectionPathMode == ConnectionMode.ExplicitPath)

                    {

                        var currentResourceId = operationInstance.PrimaryResource;

                        var nextResourceId = nextOperationInstance.PrimaryResource;



                        if (currentResourceId == startResource && nextResourceId == endResource)

                        {

                            operationConnections.Add(operationInstance.ObjectId);

                        }

                    }



                    operationInstance = currentOperationConn?.EndOperationInstance;

                }

            }



            return operationConnections;

        }





        /// <summary>
        /// operationId names the upstream operation, and the connection converted is its
        /// NextOperation. When removedUnreferencedPathLine is true, the old path polyline is erased
        /// once nothing else refers to it.
        /// </summary>
        public static void ConvertToDirectPath(ModelsContainer modelsContainer,

                                              ObjectId<Operation> operationId, bool removedUnreferencedPathLine)

        {

            var operationConn = operationId.Use(op => op.NextOperation);



            if (operationConn == null)

                return;

            var pathMode = operationConn.PathMode;

            // The old path id is captured before the writes below, because the second write
            // replaces it with a null id and the erase step still needs it.
            var linePath = operationConn.ExplicitPath;



            // Nothing needs to change when the connection is already direct and has no path.
            if (pathMode == ConnectionMode.Direct && linePath.IsNull)

            {

                //no change: just return

                return;

            }



            operationId.ForWrite((Operation op) =>

            {

                op.NextOperation.PathMode = ConnectionMode.Direct;



                return true;

            });



            //Nullify explicit path reference

            operationId.ForWrite((Operation op) =>

            {

                var opConn = op.NextOperation;

                ObjectId<Polyline> retVal = new ObjectId<Polyline>(ObjectId.Null);



                opConn.ExplicitPath = retVal;



                return retVal;

            });



            // The reference check runs only after this connection has been set to Direct and its
            // path cleared, so the connection no longer counts itself. Any other ExplicitPath
            // connection that still names the polyline keeps it from being erased.
            if (removedUnreferencedPathLine && !linePath.IsNull)

            {

                //see if there are any other operation connections referencing this path

                if (!GetExplicitPathReferences(modelsContainer, linePath).Any())

                {

                    //if no other operation connections reference this one then

                    //erase it

                    linePath.ForWrite(pl => pl.Erase());

                }

            }

        }



        /// <summary>
        /// Collects every upstream operation whose connection is in ExplicitPath mode and points at
        /// pathLineId. An empty list means no chain still uses that polyline.
        /// </summary>
        public static IList<ObjectId<Operation>> GetExplicitPathReferences(

                                                    ModelsContainer modelContainer, 

                                                    ObjectId<Polyline> pathLineId)

        {

            var operationConnections = new List<ObjectId<Operation>>();



            foreach (var operation in modelContainer.RootOperationInstances)

            {

                var operationInstance = operation.RootOperationInstance;



                while (operationInstance != null)

                {

                    var currentOperationConn = operationInstance.NextOperation;



                    if (currentOperationConn == null || currentOperationConn.EndOperationInstance == null)

                        break;



                    if ((ConnectionMode)currentOperationConn.ConnectionPathMode == ConnectionMode.ExplicitPath &&

                        currentOperationConn.ExplicitPath == pathLineId)

                    {

                        operationConnections.Add(operationInstance.ObjectId);

                    }



                    operationInstance = currentOperationConn?.EndOperationInstance;

                }

            }



            return operationConnections;

        }



        /// <summary>
        /// Moves operationToReposition, a child of operationInstance, so that it follows
        /// newPreviousOperation in the parent's chain. When newPreviousOperation is null, the move
        /// goes through ChangeRootOperation instead. Every early return inside the transaction
        /// leaves the transaction uncommitted.
        /// </summary>
        public static void RepositionChildOperation(

            this OperationInstance operationInstance,

            OperationInstance operationToReposition,

            OperationInstance newPreviousOperation)

        {

            if (operationToReposition == null)

            {

                throw new System.ArgumentNullException(nameof(operationToReposition));

            }



            //no change

            if (operationToReposition.Equals(newPreviousOperation))

            {

                return;

            }



            using (var transaction = operationInstance.ObjectId.Database.TransactionManager.StartTransaction())

            {

                //Only reposition if the same parent

                if ((operationToReposition.ParentOperationInstance == null) || !operationToReposition.ParentOperationInstance.Equals(operationInstance))

                    return;



                // Both the moved operation and the new previous operation must belong to this
                // parent; otherwise nothing changes.
                if ((newPreviousOperation != null) && !newPreviousOperation.ParentOperationInstance.Equals(operationInstance))

                    return;



                var oldNextOperationInstance = operationInstance.GetNextOperationInstance(operationToReposition);

                var oldPreviousOperationInstance = operationInstance.GetPreviousOperationInstance(operationToReposition);



                //no change

                if ((oldPreviousOperationInstance != null && oldPreviousOperationInstance.Equals(newPreviousOperation)) ||

                    (oldPreviousOperationInstance == null && newPreviousOperation == null))

                {

                    return;

                }



                //Change connection to direct if it's currently explicit

                ConvertToDirectPath(operationInstance.ParentContainer, operationToReposition.ObjectId, true);



                // The three connections converted leave the moved operation, its old predecessor
                // and its new predecessor. These are exactly the links whose ends change below,
                // and any explicit path they no longer use is erased.
                if (oldPreviousOperationInstance != null)

                    ConvertToDirectPath(operationInstance.ParentContainer, oldPreviousOperationInstance.ObjectId, true);



                if (newPreviousOperation != null)

                    ConvertToDirectPath(operationInstance.ParentContainer, newPreviousOperation.ObjectId, true);



                //Disconnect from original position

                if (newPreviousOperation == null)

                {

                    operationInstance.ChangeRootOperation(operationToReposition, true);

                }

                else

                {

                    // If the moved operation was the root, its old successor becomes the new root.
                    // Otherwise the old predecessor is linked straight to the old successor,
                    // closing the gap.
                    if (oldPreviousOperationInstance == null)

                    {

                        operationInstance.ObjectId.UseForWrite(o =>

                                    o.SetRootOperation(oldNextOperationInstance.ObjectId));

                    }

                    else

                    {

                        OperationInstance.ConnectOperations(

                            oldPreviousOperationInstance, oldNextOperationInstance);

                    }



                    //Insert next to new previous operation

                    var newPreviousOperationInstanceConn = newPreviousOperation?.NextOperation;



                    // The new successor must be read before newPreviousOperation is relinked,
                    // because afterwards that connection would end at the moved operation.
                    // Example: in A→B→C→D, moving D after A reads B here, links C to null, D to B
                    // and A to D, giving A→D→B→C.
                    var newNextOperationInstance = newPreviousOperationInstanceConn?.EndOperationInstance;

                                

                    OperationInstance.ConnectOperations(operationToReposition, newNextOperationInstance);



                    OperationInstance.ConnectOperations(newPreviousOperation, operationToReposition);

                }



                // The modified event fires only after the commit, with the Reposition code.
                transaction.Commit();

                operationInstance.ParentContainer.FireOperationInstanceContainerModified(

                    operationToReposition, Autodesk.Factory.Models.API.ModifyCode.Reposition);

            }

        }



        /// <summary>
        /// Returns false at once when optimization is off. Otherwise it walks each analysis job's
        /// operation chain and returns true at the first connection whose owner operation is among
        /// those that reference pathLineId as an explicit path.
        /// </summary>
        public static bool IsExplicitPathinAnalyzeSelectedJobs(

                FactoryDatabase database,

                ModelsContainer modelContainer,

                ObjectId<Polyline> pathLineId)

        {

            if ( !database.IsOptimizationActive)

            { 

                return false;

            }



            var referencingOperationIds = GetExplicitPathReferences(modelContainer, pathLineId);



            foreach (var jobId in database.AnalysisEngine.Jobs)

            {

                var jobOpInstance = jobId.Use(job => job.RootOperation);



                while (!jobOpInstance.IsNull)

                {

                    var operConn = jobOpInstance.Use(job => job.NextOperation);



                    if(operConn == null)

                        break;



                    var operInstanceId = operConn.OwnerOperation;



                    if(referencingOperationIds.Contains(operInstanceId))

                    {

                        return true;

                    }



                    // Advances along the job chain; the loop ends when the next id is null or a
                    // step has no connection.
                    jobOpInstance = operConn.NextOperation;

                }

            }

            return false;

        }

    }

}
