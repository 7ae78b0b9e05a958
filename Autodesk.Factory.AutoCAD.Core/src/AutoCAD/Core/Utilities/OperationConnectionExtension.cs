/*
 * Finds the two points a connection between operations is laid out from. Each point is the base
 * point of an operation's primary resource, reached through chained Use lookups on object ids.
 * Either point falls back to the origin when no base point can be found.
 */
using Autodesk.AutoCAD.Geometry;

using Autodesk.Factory.AutoCAD.DatabaseServices;

using Autodesk.Factory.AutoCAD.Models;

using Autodesk.Factory.Models;



namespace Autodesk.Factory.AutoCAD.Core.Utilities

{

    public static class OperationConnectionExtension

    {

        public static void GetConnectionStartEndPoints(this Autodesk.Factory.Models.OperationConnection operationConn, out Point3d startPoint, out Point3d endPoint)

        {

            startPoint = Point3d.Origin;

            endPoint = Point3d.Origin;

            ObjectId<Operation> startOperationId = operationConn.StartOperation;

            Point3d? maybeStartPt = ResourceInstance.GetNullableBasePoint(startOperationId.Use(op => op.PrimaryResource)

                                                   .Use(res => res.BasePointId));

            if (maybeStartPt.HasValue)

                startPoint = maybeStartPt.Value;

            // The end point is also looked up starting from the start operation: the chain goes
            // through op.NextOperation.NextOperation and then takes that operation's primary
            // resource.
            Point3d? maybeEndPt = ResourceInstance.GetNullableBasePoint(startOperationId.Use(op => op.NextOperation.NextOperation)

                                                  .Use(op => op.PrimaryResource)

                                                  .Use(res => res.BasePointId));



            if (maybeEndPt.HasValue)

                endPoint = maybeEndPt.Value;

        }

    }

}
