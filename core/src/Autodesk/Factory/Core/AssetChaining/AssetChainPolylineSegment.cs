// The product's own asset chaining (missing from the sources), from its callers: one piece of a route,
// straight, or an arc (Radius and signed sweep Angle, positive counter-clockwise seen from above).
using System.Windows.Media.Media3D;

namespace Autodesk.Factory.Core.AssetChaining
{
    public class AssetChainPolylineSegment
    {
        public Point3D StartPoint { get; set; }
        public Point3D EndPoint { get; set; }
        public double Radius { get; set; }
        public double Angle { get; set; }
        public bool IsArc => Radius > 0 && Angle != 0;
    }
}
