/*
 * Extension methods on AutoCAD polylines. They pass route-intelligence checks, lookup and removal
 * straight to AutoCADAssetChainUtils, and can strip zero-length segments in place.
 */
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Factory.AutoCAD.Core.Extensions
{
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.Factory.AutoCAD.Core.Utilities;

    public static class PolylineExtension
    {
        public static bool HasRouteIntelligence(this Polyline polyline)
        {
            return AutoCADAssetChainUtils.HasRouteIntelligence(polyline);
        }
        public static void RemoveRouteIntelligence(this Polyline polyline)
        {
            AutoCADAssetChainUtils.RemoveRouteIntelligence(polyline);
        }
        public static Autodesk.Factory.Core.AssetChaining.ChainRouteDescriptor ChainRouteDescriptor(this Polyline polyline)
        {
            return AutoCADAssetChainUtils.GetRouteIntelligence(polyline);
        }
        public static void RemoveCoincidentVertexes(this Polyline polyline) {
            for (int idx = 0; idx < polyline.NumberOfVertices; idx++) {
                if (polyline.GetSegmentType(idx) == SegmentType.Coincident) {
                    polyline.RemoveVertexAt(idx);
                    // Removing vertex idx shifts the next vertex into that slot, so idx steps back
                    // to re-check it, and NumberOfVertices is re-read as it shrinks. Example: with
                    // vertices A, A, B, index 0 is coincident and is removed, then index 0 is
                    // checked again as A to B.
                    idx--;
                }
            }
        }

    }
}
