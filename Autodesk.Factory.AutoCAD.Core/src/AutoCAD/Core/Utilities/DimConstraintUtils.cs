using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.Factory.AutoCAD.Core.Utilities
{
    /// <summary>
    /// Dimension and parametric constraint Utilities 
    /// Return values which are not 0 always mean a error happened
    /// </summary>
    public static class DimConstraintUtils
    {
        /// <summary>
        /// Get Assoc Network from Modelspace
        /// </summary>
        /// <param name="createIfDoesNotExist">bool, True, create assoc network</param>
        /// <param name="assocNetworkId">out, assoc network object id</param>
        /// <returns>zero, successed</returns>
        public static ErrorStatus GetAssocNetwork(bool createIfDoesNotExist, out ObjectId assocNetworkId)
        {
            // Cleared first so every early return leaves the out value as ObjectId.Null.
            assocNetworkId = ObjectId.Null;
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            if (null == db)
                return ErrorStatus.NullHandle;

            // Uses the current space, so in paper space this looks up or creates that layout's
            // network rather than model space's. With createIfDoesNotExist false and no network
            // present, the id comes back null.
            ObjectId logicalNetworkId = AssocNetwork.GetInstanceFromObject(db.CurrentSpaceId, createIfDoesNotExist, true, "");
            if (logicalNetworkId.IsNull)
                return ErrorStatus.NullHandle;  // Unable to get Assoc New object id.

            assocNetworkId = logicalNetworkId;
            return ErrorStatus.OK;
        }

        /// <summary>
        /// Get 2d ConstraintGroup based on UCS
        /// </summary>
        /// <param name="createIfDoesNotExist">bool, True, Create ConstraintGroup if it doesn't exist</param>
        /// <param name="oConstrGroupObjID"></param>
        /// <returns></returns>
        // ReSharper disable once InconsistentNaming
        public static ErrorStatus Get2DConstraintGroup(bool createIfDoesNotExist, out ObjectId oConstrGroupObjID)
        {
            oConstrGroupObjID = ObjectId.Null;

            // Returns here unchanged when no network exists and creation was not requested, so
            // callers see NullHandle rather than NullObjectId.
            ErrorStatus es = GetAssocNetwork(createIfDoesNotExist, out var assocNetworkId);
            if (es != ErrorStatus.OK)
                return es;

            Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
            if (null == editor)
                return ErrorStatus.NullHandle;

            Matrix3d ucsCoordMatrix = editor.CurrentUserCoordinateSystem;
            Vector3d uAxis = ucsCoordMatrix.CoordinateSystem3d.Xaxis;
            Vector3d vAxis = ucsCoordMatrix.CoordinateSystem3d.Yaxis;
            Vector3d normalVector = ucsCoordMatrix.CoordinateSystem3d.Zaxis;

            // The work plane is lifted from the UCS origin along its Z axis by ELEVATION. For
            // example, ELEVATION 10 with a world UCS gives the plane z = 10.
            Plane ucsWorkPlane =
                new Plane(ucsCoordMatrix.CoordinateSystem3d.Origin +
                          (double)Application.GetSystemVariable("ELEVATION") * normalVector, uAxis, vAxis);

            // Get the current database and enable the transaction manager
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            TransactionManager tm = db.TransactionManager;
            using (Transaction tr = tm.StartTransaction())
            {
                // Open the Assoc network object
                using (AssocNetwork anet = (AssocNetwork)tm.GetObject(assocNetworkId, OpenMode.ForRead, false))
                {
                    if (null == anet)
                        return ErrorStatus.NullHandle;

                    // Assoc network has other Assoc actions like sweep,arraypath etc
                    ObjectIdCollection asscActCollec = anet.GetActions;
                    // Every coplanar group is matched and none stops the loop, so when several
                    // exist the last one in action order wins.
                    for (int actionIndex = 0; actionIndex < asscActCollec.Count; actionIndex++)
                    {
                        ObjectId objId = asscActCollec[actionIndex];

                        if (ObjectId.Null == objId)
                            continue;

                        // Filters by RX class before opening, so other action types such as sweeps
                        // are never opened.
                        if (!objId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Assoc2dConstraintGroup))))
                            continue;  // This not an Assoc2dConstraintGroup object
                        
                        // Open the 2D Constraint Group
                        using (AssocAction assocAction = (AssocAction)tm.GetObject(objId, OpenMode.ForRead, false))
                        {
                            if (null == assocAction)
                                continue;

                            // Check if the object's Plane same as UCS's plane has been found
                            if (((Assoc2dConstraintGroup)assocAction).WorkPlane.IsCoplanarTo(ucsWorkPlane))
                                oConstrGroupObjID = objId;
                        }
                    }
                }

                // If an object coplanar to the current UCS was not found and creation was
                // requested, create a new 2D Constraint Group Object that is coplanar to the UCS XY plane
                if (oConstrGroupObjID.IsNull & createIfDoesNotExist)
                {
                    // Open the Assoc network with write mode
                    using (AssocNetwork anet = (AssocNetwork)tm.GetObject(assocNetworkId, OpenMode.ForWrite, false))
                    {
                        if (null == anet)
                            return ErrorStatus.NullHandle;

                        // TileMode true means model space is active, so model extents are used;
                        // otherwise paper-space extents are used.
                        bool modelSpace = db.TileMode;
                        Point3d worldMin =  modelSpace ? db.Extmin : db.Pextmin;
                        Point3d worldMax = modelSpace ? db.Extmax : db.Pextmax;

                        Plane planeGroupWorkPlane = new Plane(ucsWorkPlane);

                        // Check if UCS is far away from drawing
                        if (worldMin.GetAsVector().Length > 1e8)
                        {
                            // Midpoint of the extents; e.g. min (0,0,0) and max (4,2,0) give
                            // (2,1,0).
                            Point3d midPoint = worldMin + (worldMax - worldMin) / 2.0;
                            PointOnSurface pntWorkPlane = ucsWorkPlane.GetClosestPointTo(midPoint);
                            planeGroupWorkPlane.Set(pntWorkPlane.GetPoint(), ucsWorkPlane.Normal);
                        }

                        using (Assoc2dConstraintGroup newConstrGroup = new Assoc2dConstraintGroup(planeGroupWorkPlane))
                        {
                            // The object must be added to the database first so it has an id for
                            // AddAction.
                            oConstrGroupObjID = db.AddDBObject(newConstrGroup);
                        }

                        // Until the AddAction is executed, the constraint
                        // group will not evaluate itself.
                        anet.AddAction(oConstrGroupObjID, true);
                    }
                }

                // Commit is reached only when no early return happens. Returning inside the using
                // disposes the transaction uncommitted, which discards a group created in this
                // call.
                tr.Commit();
            }

            // NullObjectId covers the case where no coplanar group exists and creation was not
            // requested.
            return oConstrGroupObjID == ObjectId.Null ? ErrorStatus.NullObjectId : ErrorStatus.OK;
        }

        /// <summary>
        /// Returns the persistent-subentity protocol extension along with the paths, so callers can
        /// reuse it for edge/vertex queries. Each path has only the entity itself as its single
        /// path element.
        /// </summary>
        public static ErrorStatus GetEntityFullSubentityPath(Entity entity, SubentityType subentityType, 
            out AssocPersSubentityIdPE assocPersSubentIdPE, out List<FullSubentityPath> oFullSubentPaths)
        {
            oFullSubentPaths = new List<FullSubentityPath>();
            assocPersSubentIdPE = null;

            // A zero pointer means the entity's class has no persistent-subentity protocol
            // extension, so its subentities cannot be addressed.
            IntPtr pPersSubentPtr = entity.QueryX(RXObject.GetClass(typeof(AssocPersSubentityIdPE)));
            if (pPersSubentPtr == IntPtr.Zero)
                return ErrorStatus.NullObjectPointer;

            // The false argument means the wrapper does not take ownership of the native pointer.
            var res = RXObject.Create(pPersSubentPtr, false) as AssocPersSubentityIdPE;
            if (null == res)
                return ErrorStatus.NullObjectPointer;

            assocPersSubentIdPE = res;

            foreach (var subentityId in res.GetAllSubentities(entity, subentityType))
            {
                FullSubentityPath cbSubentPath = new FullSubentityPath(new[] { entity.ObjectId }, subentityId);

                oFullSubentPaths.Add(cbSubentPath);
            }

            return ErrorStatus.OK;
        }

        /// <summary>
        /// Start and end vertices come back as separate paths; any other vertices of the edge are
        /// collected into the list, which is empty if there are none. On an AutoCAD error, the
        /// outputs keep what had been set so far and the error status is returned instead of
        /// thrown.
        /// </summary>
        public static ErrorStatus RetrieveEdgeVertexSubentPath(AssocPersSubentityIdPE assocPersSubentIdPE,
            Entity entity, SubentityId edgeSubentityId,
            out FullSubentityPath startPointSubentityPath, out FullSubentityPath endPointSubentityPath, 
            out List<FullSubentityPath> otherPointSubentityPaths)
        {
            startPointSubentityPath = FullSubentityPath.Null;
            endPointSubentityPath = FullSubentityPath.Null;
            ErrorStatus es = ErrorStatus.OK;
            SubentityId vertexStart = SubentityId.Null, vertexEnd = SubentityId.Null;
            SubentityId[] otherVertexes = null;

            otherPointSubentityPaths = new List<FullSubentityPath>();

            try
            {
                assocPersSubentIdPE.GetEdgeVertexSubentities(entity, edgeSubentityId,
                    ref vertexStart, ref vertexEnd, ref otherVertexes);

                startPointSubentityPath = new FullSubentityPath(new[] {entity.Id}, vertexStart);
                endPointSubentityPath = new FullSubentityPath(new[] { entity.Id }, vertexEnd);

                // The returned array is iterated directly, so a null array would throw here; that
                // exception is not an AutoCAD exception and propagates to the caller.
                foreach (var subentityId in otherVertexes)
                {
                    var pathPt = new FullSubentityPath(new[] { entity.Id }, subentityId);
                    otherPointSubentityPaths.Add(pathPt);
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                return ex.ErrorStatus;
            }
            catch (System.Exception)
            {
                // Anything other than an AutoCAD error is rethrown with its stack intact.
                throw;
            }

            return es;
        }
    }
}
