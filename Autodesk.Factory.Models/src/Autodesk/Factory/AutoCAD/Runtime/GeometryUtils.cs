/*
 * Computes 3D bounding boxes of database objects and builds 2D arcs tangent to a line or to
 * another arc, plus tangency and size checks on Geometry types. The extent methods start a
 * transaction on the objects' database and fold each entity's box into a running Extents3d through
 * AddExtents, which skips objects with no readable extents. GetArcByTangentArc turns the first arc
 * into a tangent line and hands off to GetArcByTangentLine. The remaining helpers are stateless.
 */
using System;
using System.Collections.Generic;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Factory.Linq;
using System.Linq;

namespace Autodesk.Factory.AutoCAD.Runtime
{
    public static class GeometryUtils
    {
        /// <summary>
        /// Returned only for an empty sequence. A non-empty sequence is folded from
        /// EmptyExtents3d, so it never yields this value even if every object is skipped.
        /// </summary>
        static readonly Extents3d ZeroExtents3d = new Extents3d(Point3d.Origin, Point3d.Origin);
        /// <summary>
        /// Seed of the folds: adding extents to it gives exactly those extents (a zero seed would
        /// pull the origin into every result).
        /// </summary>
        static readonly Extents3d EmptyExtents3d = new Extents3d(new Point3d(double.MaxValue, double.MaxValue, double.MaxValue), new Point3d(double.MinValue, double.MinValue, double.MinValue));
        /// <summary>
        /// Opens the object for read in the caller's transaction and returns the widened box. It
        /// returns null for non-entities, Dimensions and unreadable extents. Extents3d is a struct,
        /// so the caller sees the change only through the returned copy.
        /// </summary>
        static Extents3d? AddExtents_(ObjectId id, Extents3d extent)
        {
            var entity = id.GetObject(OpenMode.ForRead) as Entity;

            //dot understand enough about this
            if (entity == null || entity is Dimension)
                return null;

            try
            {
                var otherExtent = entity.GeometricExtents;
                extent.AddExtents(otherExtent);
                return extent;
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                // Only these two statuses count as "no extents" and are swallowed; any other
                // AutoCAD error escapes the whole fold.
                if (ex.ErrorStatus != ErrorStatus.InvalidExtents && 
                    (int)ex.ErrorStatus != 312
                    ) throw; 
                return null;
            }
        }

        /// <summary>
        /// Parameter order fits the Aggregate accumulator; a skipped object leaves the running box
        /// unchanged.
        /// </summary>
        static Extents3d AddExtents(Extents3d extent, ObjectId id)
        {
            var value = AddExtents_(id, extent);
            if (value.HasValue)
                return value.Value;
            return extent;
        }

        /// <summary>
        /// Aggregate the extents of multiple boundaries into a single extent
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static Extents3d GetExtents3d(IEnumerable<ObjectId> ids)
        {
            // An empty sequence returns before any transaction, since there is no database to take
            // one from.
            if (ids == null)
                throw new ArgumentNullException("ids");
            else if (ids.IsEmpty()) return ZeroExtents3d;
            else
            {
                // The transaction comes from the first id's database and must stay open while the
                // fold opens every id.
                using (var transaction = ids.First().Database.TransactionManager.StartTransaction())
                {
                    // Example: from EmptyExtents3d, adding (0,0,0)-(1,2,0) gives exactly that box,
                    // then adding (3,-1,0)-(4,0,0) gives (0,-1,0)-(4,2,0).
                    return ids.Aggregate(EmptyExtents3d, AddExtents);
                }
            }
        }

        public static Extents3d CalculateGeometryBox(IEnumerable<ObjectId> ids)
        {
            return GetExtents3d(ids);
        }

        /// <summary>
        /// Folds the extents of every entity in the record. The out value stays EmptyExtents3d
        /// (minimum above maximum) when no entity contributes.
        /// </summary>
        public static void CalcBlockTableRecordExtent(BlockTableRecord blockTableRecord, out Extents3d extent)
        {
            if (blockTableRecord == null)
                throw new ArgumentNullException("blockTableRecord");
            // AsEnumerable is lazy; Aggregate walks every entity id while the transaction is still
            // open.
            using (var transaction = blockTableRecord.Database.TransactionManager.StartTransaction())
                extent = blockTableRecord.AsEnumerable().Aggregate(EmptyExtents3d, AddExtents);
        }

        /// <summary>
        /// The center lies both on the normal to tangentLine at tangentPoint and on the
        /// perpendicular bisector of the chord, so it is their intersection. When bulgeFlag is
        /// false, bulge gets tan(sweep/4). When it is true, bulge gets the arc's height over the
        /// chord. The same value and flag build the returned arc.
        /// </summary>
        public static CircularArc2d GetArcByTangentLine(Line2d tangentLine, Point2d tangentPoint, Point2d endPointOfArc, out double bulge, bool bulgeFlag=true, double? minRadius=null, double? maxRadius=null)
        {
            bulge = 0.0;
            var perpendicularLine = tangentLine.GetPerpendicularLine(tangentPoint);

            var lineSeg = new LineSegment2d(tangentPoint, endPointOfArc);
            var bisector = lineSeg.GetBisector();

            var intersectPoints = perpendicularLine.IntersectWith(bisector);
            // If the lines are parallel, as when endPointOfArc lies on tangentLine, bulge stays 0
            // and the arc is built from the two points as given.
            if (intersectPoints != null && !intersectPoints.IsEmpty())
            {
                var centerOfArc = intersectPoints[0];

                var lineSeg1 = new LineSegment2d(centerOfArc, tangentPoint);
                var lineSeg2 = new LineSegment2d(centerOfArc, endPointOfArc);

                // Example: tangent direction (1,0) at (0,0) with end (1,1) gives center (0,1),
                // radius 1 and angleBetween pi/2.
                var angleBetween = lineSeg1.Direction.GetAngleTo(lineSeg2.Direction);
                var arcRadius = centerOfArc.GetDistanceTo(tangentPoint);

                bool radiusAdjusted = false;
                if (minRadius != null && arcRadius < minRadius.Value)
                {
                    //Radius is smaller than minimum radius, need to adjust the line segment.
                    radiusAdjusted = true;
                    // Shifting against the unit center-to-tangent direction moves the center away
                    // from tangentPoint along the normal, to exactly minRadius. For radius 1 and
                    // minRadius 2, (0,1) becomes (0,2).
                    lineSeg2.TranslateBy(-lineSeg1.Direction.GetNormal().MultiplyBy(minRadius.Value - arcRadius));
                    arcRadius = minRadius.Value;
                }
                else if (maxRadius != null && arcRadius > maxRadius.Value)
                {
                    //Radius is larger than maximum radius, need to adjust the line segment.
                    radiusAdjusted = true;
                    lineSeg2.TranslateBy(lineSeg1.Direction.GetNormal().MultiplyBy(arcRadius - maxRadius.Value));
                    arcRadius = maxRadius.Value;
                }

                if (radiusAdjusted)
                {
                    // The new end lies arcRadius from the moved center along the old center-to-end
                    // direction, so the returned arc ends there, about (1.414,0.586) in the
                    // example, not at endPointOfArc.
                    centerOfArc = lineSeg2.StartPoint;
                    var vectorAtPerpendicular = lineSeg2.Direction.GetNormal();
                    var toPointAtPerpendicular = centerOfArc.Add(vectorAtPerpendicular.MultiplyBy(arcRadius));
                    lineSeg.Set(tangentPoint, toPointAtPerpendicular);
                }

                var vectorOfChord = lineSeg.Direction;
                var vector3dOfChord = new Vector3d(vectorOfChord.X, vectorOfChord.Y, 0);

                var vector = tangentLine.Direction;
                var vector3d = new Vector3d(vector.X, vector.Y, 0);

                // A chord turned more than 90 degrees from the tangent direction is treated as
                // sweeping beyond a half circle. The sweep then becomes 2 pi minus angleBetween,
                // and the height becomes radius plus the center-to-chord distance.
                var angle = vector3dOfChord.GetAngleTo(vector3d);
                if (Math.Abs(angle) > Math.PI / 2.0)
                {
                    if (!bulgeFlag)
                    {
                        angleBetween = 2 * Math.PI - angleBetween;
                        bulge = Math.Tan(angleBetween / 4.0);
                    }
                    else
                        //Compose information for AutoCAD Polyline segment.
                        bulge = arcRadius + centerOfArc.GetDistanceTo(lineSeg.MidPoint);
                }
                else
                {
                    // In the example the chord is 45 degrees off, giving tan(pi/8) ≈ 0.414 when
                    // bulgeFlag is false, or 1 - 0.707 ≈ 0.293 when it is true.
                    if (!bulgeFlag)
                        bulge = Math.Tan(angleBetween / 4.0);
                    else
                        bulge = arcRadius - centerOfArc.GetDistanceTo(lineSeg.MidPoint);
                }
                // The bulge is negated when chord × tangent points along +Z. For the example,
                // (1,1,0) × (1,0,0) = (0,0,-1), so it stays positive.
                var outerProduct = vector3dOfChord.CrossProduct(vector3d);
                outerProduct = outerProduct.GetNormal();
                if (outerProduct.IsEqualTo(Vector3d.ZAxis))
                {
                    bulge = -bulge;
                }
            }
            return new CircularArc2d(lineSeg.StartPoint, lineSeg.EndPoint, bulge, bulgeFlag);
        }

        public static CircularArc2d GetArcByTangentArc(CircularArc2d firstArc, Point2d tangentPoint, Point2d endPointOfSecondArc, out double bulge, bool bulgeFlag=true, double? minRadius = null, double? maxRadius = null)
        {
            // The first arc's tangent is reversed before delegating, so the second arc is built
            // against the opposite direction.
            var tangent = firstArc.GetTangent(tangentPoint);
            var tangent2 = new Line2d(tangentPoint, -tangent.Direction);
            return GetArcByTangentLine(tangent2, tangentPoint, endPointOfSecondArc, out bulge, bulgeFlag, minRadius, maxRadius);
        }

        public static bool IsTangent(LineSegment2d lineSeg, CircularArc2d arc, Point2d tangentPoint)
        {
            if (lineSeg == null)
                throw new ArgumentNullException("lineSeg");

            if (arc == null)
                throw new ArgumentNullException("arc");

            if (!lineSeg.IsOn(tangentPoint) || !arc.IsOn(tangentPoint))
                return false;

            var arcDirection = arc.GetTangent(tangentPoint).Direction.GetNormal();
            var lineSegDirection = lineSeg.Direction.GetNormal();

            // Unit directions compared with ==, so either sense of parallel counts as tangent.
            if (arcDirection == lineSegDirection || arcDirection == -lineSegDirection)
                return true;
            return false;
        }

        public static bool IsTangent(CircularArc2d arc1, CircularArc2d arc2, Point2d tangentPoint)
        {
            if (arc1 == null)
                throw new ArgumentNullException("arc1");

            if (arc2 == null)
                throw new ArgumentNullException("arc2");

            if (!arc1.IsOn(tangentPoint) || !arc2.IsOn(tangentPoint))
                return false;

            if (arc1.Center == arc2.Center) return true;
            
            else
            {
                // Two circles touch at a point only if it lies on the line through both centers.
                var line = new Line2d(arc1.Center, arc2.Center);
                return line.IsOn(tangentPoint);
            }

        }

        public static bool ArcAngleLessThanAngle(CircularArc2d arcToValidate, double angle)
        {
            // Arc length is radius times sweep, so this compares the sweep with angle in radians.
            // Radius 2 with a quarter arc gives pi versus pi for angle pi/2, so the result is
            // false.
            var arcLengthToCompare = angle * arcToValidate.Radius;
            var arcLength = arcToValidate.GetLength(arcToValidate.GetParameterOf(arcToValidate.StartPoint),
                arcToValidate.GetParameterOf(arcToValidate.EndPoint));

            return arcLength < arcLengthToCompare;
        }

        public static bool ArcAngleLargerThanAngle(CircularArc2d arcToValidate, double angle)
        {
            var arcLengthToCompare = angle * arcToValidate.Radius;
            var arcLength = arcToValidate.GetLength(arcToValidate.GetParameterOf(arcToValidate.StartPoint),
                arcToValidate.GetParameterOf(arcToValidate.EndPoint));

            return arcLength > arcLengthToCompare;
        }

        public static Point2d GetPointToMakeLineLongerThanMinimum(LineSegment2d lineSeg, double minimumLength)
        {
            if (lineSeg == null)
                throw new ArgumentNullException("lineSeg");

            if (lineSeg.Length > minimumLength)
                return lineSeg.EndPoint;

            // The new length equals minimumLength, and equal-length input also lands here. For
            // (0,0)-(1,0) with a minimum of 3, the result is (3,0).
            return lineSeg.StartPoint + lineSeg.Direction.GetNormal()*minimumLength;
        }
    }
}
