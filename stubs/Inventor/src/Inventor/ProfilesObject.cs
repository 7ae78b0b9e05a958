// Stand-in for the Inventor API: a solid profile from the closed loops of a sketch's segments (shoelace area of each loop).
using System;
using System.Collections.Generic;
namespace Inventor
{
    /// <summary>
    /// Chains straight segments end to end into loops and sums each closed loop's shoelace area.
    /// AddForSolid ignores Combine and Paths, whereas Inventor uses Paths to pick which loops the
    /// profile takes.
    /// </summary>
    internal class ProfilesObject : Profiles
    {
        private const double Tolerance = 1e-9;
        private readonly PlanarSketchObject m_sketch;
        internal ProfilesObject(PlanarSketchObject sketch) { m_sketch = sketch; }

        /// <summary>All closed loops together; throws when the sketch encloses no area.</summary>
        public Profile AddForSolid(bool Combine = true, object Paths = null, object Reserved = null)
        {
            double area = ClosedArea(m_sketch.Segments);
            if (area <= 0)
                throw new ArgumentException("The sketch has no closed profile.");
            return new ProfileObject(area);
        }

        internal static double ClosedArea(List<SketchSegment> segments)
        {
            var unused = new List<SketchSegment>(segments);
            double total = 0;
            while (unused.Count > 0)
            {
                SketchSegment first = unused[0];
                unused.RemoveAt(0);
                double sx = first.X1, sy = first.Y1, cx = first.X2, cy = first.Y2;
                double twiceArea = sx * cy - cx * sy;
                bool closed = false;
                while (true)
                {
                    if (Near(cx, cy, sx, sy)) { closed = true; break; }
                    int next = unused.FindIndex(s => Near(s.X1, s.Y1, cx, cy) || Near(s.X2, s.Y2, cx, cy));
                    if (next < 0) break;
                    SketchSegment s2 = unused[next];
                    unused.RemoveAt(next);
                    bool forward = Near(s2.X1, s2.Y1, cx, cy);
                    double nx = forward ? s2.X2 : s2.X1, ny = forward ? s2.Y2 : s2.Y1;
                    twiceArea += cx * ny - nx * cy;
                    cx = nx; cy = ny;
                }
                if (closed)
                    total += Math.Abs(twiceArea) / 2;
            }
            return total;
        }

        private static bool Near(double x1, double y1, double x2, double y2) => Math.Abs(x1 - x2) <= Tolerance && Math.Abs(y1 - y2) <= Tolerance;
    }
}
