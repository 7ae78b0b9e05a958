/*
 * Turns an ordered run of Inventor sketch lines and arcs into an asset chain. The entities are
 * walked end to end into a polyline, AssetChainUtils.ParseAssetChain splits it into segments and
 * asset instances, and those instances are added to the assembly and placed one by one at their
 * segment's start connector. Consecutive placed components are connected connector to connector,
 * and non-standard segments can take a custom appearance. When every component was placed, the
 * source sketch entities are deleted unless they are control-polygon sides of a spline or carry a
 * pattern constraint. The return value is false only when such an entity had to be kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Factory.Core.AssetChaining;
using Autodesk.Factory.Core.AssetChaining.Utils;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Settings;
using Autodesk.Factory.Common;
using Autodesk.Factory.Common.Utility.Inv;
using static Autodesk.Factory.Common.Global;

using Inventor;

namespace Autodesk.Factory.Design.AssetInstance
{
    public static partial class InventorAssetChainUtils
    {
        private const string strCustomColorNamePrefix = "FactoryCustomColor_"; // added to custom color name so that we can identify these appearance as temporary   

        /// <summary>
        /// Convert the sketch line into asset chains
        /// It asssumes that each sketch line has a valid asset family id
        /// </summary>
        /// <param name="doc">The document containing the sketch lines</param>
        /// <param name="familyId">The asset chain family id</param>
        /// <param name="sketchEntities">A list of sketch line and/or sketch arcs</param>
        public static bool ConvertAssetChains(Inventor.Document doc, string familyId, IList<SketchEntity> sketchEntities)
        {
            // The entities must already be in chain order; the walk starts at the open end found
            // by GetStartPoint.
            AssetChainPolyline assetChainPols = CreateAssetChainPolyline(doc, sketchEntities);
            // The descriptor carries the chain family and the document's unit type into parsing;
            // Guid.Parse throws FormatException if familyId is not a GUID.
            assetChainPols.RouteDescriptor = new ChainRouteDescriptor()
            {
                Name = "",
                AssetChainFamilyId = Guid.Parse(familyId),
                UnitType = DocumentUtils.GetAssetUnitType(doc)
            };
            AssetChainUtils.ParseAssetChain(assetChainPols);
            // An empty parse adds nothing and deletes no sketch entities, yet still reports true.
            if (assetChainPols.ChainSegments.Count == 0 || assetChainPols.AssetInstances.Count == 0)
            {
                return true;
            }

            // Becomes false if any component cannot be placed, and then every sketch entity is
            // left in place.
            bool valid = true;

            Autodesk.Factory.Core.Data.Interfaces.IFactoryModelUtility factoryDataModelHandler = Autodesk.Factory.FactoryHost.Host.FactoryDataModelHandler;
            factoryDataModelHandler.AddLayers(doc, assetChainPols.Layers);
            // Layers are added before the instances; the loop below reads each added instance's
            // native Inventor occurrence.
            factoryDataModelHandler.AddAssetInstances(doc, assetChainPols.AssetInstances, null);

            // add appearances to chain commponents
            bool colorChain = LayerSettings.CurrentSettings.EnableCustomColor;
            Inventor.Asset customAppearance = null;
            // The custom appearance is resolved once and reused for every non-standard segment.
            if (colorChain)
            {
                System.Windows.Media.Color customColor = LayerSettings.CurrentSettings.CustomColor;
                customAppearance = GetCustomAppearance(doc as Inventor.AssemblyDocument, customColor);
            }

            // add position to chain commponents
            ComponentOccurrence prevComponent = null;
            ChainSegment prevSegment = null;
            // Segment i is paired with instance i, so ChainSegments needs at least as many entries
            // as AssetInstances.
            int count = assetChainPols.AssetInstances.Count;
            for (int i = 0; i < count; ++i)
            {
                ChainSegment chainSegment = assetChainPols.ChainSegments[i];
                ComponentOccurrence component = ((Autodesk.Factory.Core.Data.FactoryDataModel.Entities.FactoryEntity)assetChainPols.AssetInstances[i]).NativeObject as ComponentOccurrence;
                // A skipped component also skips the connection step, so the next placed component
                // connects to the last one that was placed.
                if (component == null)
                {
                    valid = false;
                    continue;
                }
                // Only this connector transform's origin is read here; the matrix itself is reused
                // below as the base of the placement.
                Matrix startConnectorMatrix = FDM_InventorAPI.FactoryData.GetConnectorTransform(component, chainSegment.StartConnector.FamilyConnector);
                if (startConnectorMatrix == null)
                {
                    valid = false;
                    continue;
                }
                Point startConnectorPnt;
                Vector vxTemp, vyTemp, vzTemp;
                startConnectorMatrix.GetCoordinateSystem(out startConnectorPnt, out vxTemp, out vyTemp, out vzTemp);
                // note the coordinate system we need has only z move, and it should be consistant with the connector position
                Matrix pivotMatrix = FDM_InventorAPI.FactoryData.GetPivotTransform(component);
                if (pivotMatrix == null)
                {
                    valid = false;
                    continue;
                }
                Point pivotPnt;
                Vector vzPivot;
                pivotMatrix.GetCoordinateSystem(out pivotPnt, out vxTemp, out vyTemp, out vzPivot);
                // transform the connector matrix so that it connector matrix has only z move 
                double dz = InventorApplication.TransientGeometry.CreateVector(startConnectorPnt.X - pivotPnt.X, startConnectorPnt.Y - pivotPnt.Y, startConnectorPnt.Z - pivotPnt.Z).DotProduct(vzPivot);
                // A pure translation by dz along z, composed into the placement last.
                Matrix pivotMatrixCopy = InventorApplication.TransientGeometry.CreateMatrix();
                pivotMatrixCopy.SetCoordinateSystem(InventorApplication.TransientGeometry.CreatePoint(0, 0, dz), InventorApplication.TransientGeometry.CreateVector(1, 0, 0), InventorApplication.TransientGeometry.CreateVector(0, 1, 0), InventorApplication.TransientGeometry.CreateVector(0, 0, 1));

                // calculate transformation for the current instance
                Point startPoint = InventorApplication.TransientGeometry.CreatePoint(chainSegment.StartConnectorLocation.X, chainSegment.StartConnectorLocation.Y, chainSegment.StartConnectorLocation.Z);
                // The direction is flattened to the XY plane before normalizing, so the placed
                // component's z axis stays vertical whatever z the segment direction has.
                Vector startDirection = InventorApplication.TransientGeometry.CreateVector(chainSegment.StartConnectorDirection.X, chainSegment.StartConnectorDirection.Y, 0);
                startDirection.Normalize();
                Vector zAxis = InventorApplication.TransientGeometry.CreateVector(0, 0, 1);
                // z cross x gives a right-handed y axis; a direction of (1,0,0) gives y = (0,1,0).
                Vector yAxis = zAxis.CrossProduct(startDirection);
                Matrix finalMatrix = InventorApplication.TransientGeometry.CreateMatrix();
                finalMatrix.SetCoordinateSystem(startPoint, startDirection, yAxis, zAxis);

                // final transformation
                Matrix transformMatrix = startConnectorMatrix;
                transformMatrix.Invert();
                // Inverting the connector frame and pre-multiplying by the target frame maps the
                // start connector onto the segment's start point and direction; the dz translation
                // is then composed in.
                transformMatrix.PreMultiplyBy(finalMatrix);
                transformMatrix.TransformBy(pivotMatrixCopy);
                component.Transformation = transformMatrix;

                // The previous segment's end connector is joined to this segment's start
                // connector; the first placed component has no predecessor.
                if (prevSegment != null && prevComponent != null)
                {
                    FDM_InventorAPI.FactoryData.ConnectAssetInstances(prevComponent, prevSegment.EndConnector.FamilyConnector, component, chainSegment.StartConnector.FamilyConnector);
                }
                prevSegment = chainSegment;
                prevComponent = component;

                // Only non-standard segments take the custom appearance, and only when custom
                // colour is enabled.
                if (!chainSegment.IsStandard)
                {
                    if (colorChain)
                    {
                        //Set appearance
                        component.Appearance = customAppearance;
                    }
                }

            }

            // Set to false only when a sketch entity without a reference component has to be kept.
            bool targetModelUpdated = true;

            // Deletion happens only when every component was placed; otherwise the sketch stays
            // intact and true is still returned.
            if (valid)
            {
                //Remove sketch entities
                foreach (SketchEntity sketchEntity in sketchEntities)
                {
                    // Entities with a reference component are skipped entirely, neither deleted
                    // nor counted as kept.
                    bool canDelete = true;
                    //Only we remove the entities which don't have reference component.
                    if (!sketchEntity.HasReferenceComponent)
                    {
                        //Do not delete sketch entities which does not have reference when:
                        //1. They are control points for a control points spline curve
                        //2. They are part of a pattern (array traingle)

                        //Condition 1
                        foreach (var sketchCurve in sketchEntity.Parent.SketchControlPointSplines)
                        {
                            SketchControlPointSpline ctrlPntSpline = sketchCurve as SketchControlPointSpline;
                            int controlPointCount = ctrlPntSpline.ControlPointCount;
                            // Checks sides 1 up to ControlPointCount - 1, so four control points
                            // give sides 1 to 3. The break leaves only this spline's loop, and the
                            // other splines are still checked.
                            for (int i = 1; i < controlPointCount; i++)
                            {
                                if (ctrlPntSpline.get_ControlPolygonSide(i) == sketchEntity)
                                {
                                    //Keep
                                    canDelete = false;
                                    break;
                                }
                            }
                        }

                        //Condition 2
                        if (canDelete)
                        {
                            foreach (var constraint in sketchEntity.Constraints)
                            {
                                if (constraint is PatternConstraint)
                                {
                                    //Keep
                                    canDelete = false;
                                    break;
                                }
                            }
                        }

                        // Keeping any entity makes the method return false, even though the chain
                        // components were created and placed.
                        if (canDelete)
                        {
                            sketchEntity.Delete();
                        }
                        else
                        {
                            targetModelUpdated = false;
                        }
                    }
                }
            }

            return targetModelUpdated;
        }

        /// <summary>
        /// Create an asset chain polyline from a list os sketch entities. The list of sketch entities must be ordered
        /// from start to end.
        /// </summary>
        /// <param name="doc">The document containing the sketch entites</param>
        /// <param name="sketchEntities">The sorted list of sketch entities</param>
        /// <returns>An asset chain polyline</returns>
        private static AssetChainPolyline CreateAssetChainPolyline(Inventor.Document doc, IList<SketchEntity> sketchEntities)
        {
            // An empty list yields null, not an empty polyline.
            if (sketchEntities.Count == 0)
            {
                return null;
            }

            AssetChainPolyline assetChainPol = new AssetChainPolyline();

            // get elevation
            PlanarSketch sketch = sketchEntities[0].Parent as PlanarSketch;
            Point origin;
            Vector vx, vy, rz;
            // Elevation is the z of the origin of the first entity's model-to-sketch transform;
            // only that first entity's sketch is consulted.
            sketch.ModelToSketchTransform.GetCoordinateSystem(out origin, out vx, out vy, out rz);
            assetChainPol.Elevation = origin.Z;
            assetChainPol.DefaultLayer = FDM_InventorAPI.FactoryData.GetCurrentLayerName(doc);

            // Get the first sketch and its other end point
            SketchPoint startPoint = GetStartPoint(sketchEntities);
            // currentStart is the point where the previous entity ended. Each entity is read from
            // that point to its other end, so an entity drawn backwards is still walked forwards.
            SketchPoint currentStart = startPoint;

            foreach (SketchEntity sketchEntity in sketchEntities)
            {
                // Only lines and arcs are handled; any other entity type adds no segment and
                // leaves currentStart unchanged.
                if (sketchEntity.Type == ObjectTypeEnum.kSketchLineObject)
                {
                    // get other end
                    SketchPoint otherEndPoint = GetOtherEndPoint(sketchEntity as SketchLine, currentStart);
                    assetChainPol.AddLineSegment(new AssetChainPolylineSegment
                    {
                        StartPoint = InventorPointToPoint3D(currentStart.Geometry3d),
                        EndPoint = InventorPointToPoint3D(otherEndPoint.Geometry3d)
                    });

                    // move on to next segemnt
                    currentStart = otherEndPoint;
                }
                else if (sketchEntity.Type == ObjectTypeEnum.kSketchArcObject)
                {
                    SketchArc sketchArc = sketchEntity as SketchArc;
                    // get other end
                    SketchPoint otherEndPoint = GetOtherEndPoint(sketchArc, currentStart);
                    // The sweep is signed by walking direction: positive when the walk leaves from
                    // the arc's start point, and negated when it leaves from its end. For example,
                    // a sweep of 1.57 walked from the end becomes -1.57.
                    assetChainPol.AddLineSegment(new AssetChainPolylineSegment
                    {
                        StartPoint = InventorPointToPoint3D(currentStart.Geometry3d),
                        EndPoint = InventorPointToPoint3D(otherEndPoint.Geometry3d),
                        Radius = sketchArc.Radius,
                        Angle = (sketchArc.StartSketchPoint == currentStart) ? sketchArc.SweepAngle : -sketchArc.SweepAngle
                    });
                    // move on to next segment
                    currentStart = otherEndPoint;
                }

                // Returning to the first point marks the chain closed and ends the walk, so any
                // later entities are ignored.
                if (currentStart == startPoint)
                {
                    assetChainPol.Closed = true;
                    break;
                }
            }

            return assetChainPol;
        }

        /// <summary>
        /// Copies the coordinates unchanged, with no unit conversion.
        /// </summary>
        private static System.Windows.Media.Media3D.Point3D InventorPointToPoint3D(Point pt)
        {
            return new System.Windows.Media.Media3D.Point3D(pt.X, pt.Y, pt.Z);
        }

        /// <summary>
        /// Returns the end that is not endPoint; if endPoint is neither end, the start point is
        /// returned.
        /// </summary>
        private static SketchPoint GetOtherEndPoint(SketchLine line, SketchPoint endPoint)
        {
            if (line.StartSketchPoint != endPoint)
            {
                return line.StartSketchPoint;
            }
            else
            {
                return line.EndSketchPoint;
            }
        }

        /// <summary>
        /// Same rule as the line overload, applied to the arc's end points.
        /// </summary>
        private static SketchPoint GetOtherEndPoint(SketchArc arc, SketchPoint endPoint)
        {
            if (arc.StartSketchPoint != endPoint)
            {
                return arc.StartSketchPoint;
            }
            else
            {
                return arc.EndSketchPoint;
            }
        }

        /// <summary>
        /// Both outputs stay null for entity types other than lines and arcs.
        /// </summary>
        private static void GetStartEndPoint(SketchEntity sketchEntity, out SketchPoint point1, out SketchPoint point2)
        {
            point1 = null;
            point2 = null;
            if (sketchEntity.Type == ObjectTypeEnum.kSketchLineObject)
            {
                SketchLine line = sketchEntity as SketchLine;
                point1 = line.StartSketchPoint;
                point2 = line.EndSketchPoint;
            }
            else if (sketchEntity.Type == ObjectTypeEnum.kSketchArcObject)
            {
                SketchArc arc = sketchEntity as SketchArc;
                point1 = arc.StartSketchPoint;
                point2 = arc.EndSketchPoint;
            }
        }

        /// <summary>
        /// Picks the end of the first entity that is not shared with the second, so the walk begins
        /// at the chain's open end.
        /// </summary>
        private static SketchPoint GetStartPoint(IList<SketchEntity> sketchEntities)
        {
            if (sketchEntities.Count > 0)
            {
                // get first sketch entity's start/end points
                SketchPoint startPoint1, endPoint1;
                GetStartEndPoint(sketchEntities[0], out startPoint1, out endPoint1);

                // A single entity is walked from its own start point.
                if (sketchEntities.Count == 1)
                {
                    return startPoint1;
                }
                else // get the second sketch entity's start/end points
                {
                    SketchPoint startPoint2, endPoint2;
                    GetStartEndPoint(sketchEntities[1], out startPoint2, out endPoint2);

                    // If entity 0 runs A to B and entity 1 runs B to C, A matches neither B nor C,
                    // so A is returned. If entity 0 runs B to A instead, its start B equals entity
                    // 1's start, so its end A is returned.
                    if (startPoint1 == startPoint2 || startPoint1 == endPoint2)
                    {
                        return endPoint1;
                    }
                    else
                    {
                        return startPoint1;
                    }
                }
            }
            else
            {
                return null;
            }
        }
    }
}
