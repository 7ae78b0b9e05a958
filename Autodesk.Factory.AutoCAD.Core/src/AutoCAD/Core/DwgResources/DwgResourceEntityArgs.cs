/*
 * Immutable holder for a database, the ids of the entities to act on and an optional base point;
 * the database and the ids must not be null.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Factory.AutoCAD.Core.DwgResources {
    public class DwgResourceEntityArgs {

        public DwgResourceEntityArgs(Database database, IEnumerable<ObjectId> entityIds, Point3d? basePoint) {
            if (database == null) {
                throw new ArgumentNullException("database");
            }
            this.Database = database;

            if (entityIds == null) {
                throw new ArgumentNullException("entityIds");
            }
            this.EntityIds = entityIds;

            // BasePoint is stored without checks and may be null when no base point is given.
            this.BasePoint=basePoint;
        }
        public Database Database { get; private set; }
        public IEnumerable<ObjectId> EntityIds { get; private set; }
        public Point3d? BasePoint { get; private set; }
    }
}
