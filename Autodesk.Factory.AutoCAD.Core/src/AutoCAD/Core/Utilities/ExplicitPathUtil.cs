using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.Models;

namespace Autodesk.Factory.AutoCAD.Core.Utilities
{
    /// <summary>Explicit paths of operation connections: a polyline in model space from the start to the end operation.</summary>
    public static class ExplicitPathUtil
    {
        /// <summary>A two-point polyline between the connection's operations, in model space.</summary>
        public static ObjectId<Polyline> CreateExplicitPathLine(Database database, OperationConnection operationConnection)
        {
            operationConnection.GetConnectionStartEndPoints(out Point3d start, out Point3d end);
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                var polyline = new Polyline();
                polyline.AddVertexAt(0, new Point2d(start.X, start.Y), 0, 0, 0);
                polyline.AddVertexAt(1, new Point2d(end.X, end.Y), 0, 0, 0);
                var modelSpace = (BlockTableRecord)transaction.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(database), OpenMode.ForWrite);
                var id = modelSpace.AppendEntity(polyline);
                transaction.AddNewlyCreatedDBObject(polyline, true);
                transaction.Commit();
                return new ObjectId<Polyline>(id);
            }
        }

        /// <summary>Makes the polyline the explicit path of the connection that leaves the operation.</summary>
        public static void AddResourcePathConstraints(ObjectId<Autodesk.Factory.AutoCAD.Models.Operation> operationId, ObjectId<Polyline> polylineId)
        {
            operationId.UseForWrite(operation =>
            {
                operation.NextOperation.ExplicitPath = polylineId;
                operation.NextOperation.PathMode = Autodesk.Factory.AutoCAD.Models.ConnectionMode.ExplicitPath;
            });
        }
    }
}
