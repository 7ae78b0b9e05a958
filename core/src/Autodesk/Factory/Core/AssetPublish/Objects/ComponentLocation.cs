// The product's own placement record (missing from the sources), written from its callers.

namespace Autodesk.Factory.Core.AssetPublish.Objects
{
    /// <summary>A placement as the four columns of a 4x4 matrix: N (x axis), O (y axis), A (z axis), P (position).</summary>
    public class ComponentLocation
    {
        public double Nx { get; set; } public double Ny { get; set; } public double Nz { get; set; } public double Nw { get; set; }
        public double Ox { get; set; } public double Oy { get; set; } public double Oz { get; set; } public double Ow { get; set; }
        public double Ax { get; set; } public double Ay { get; set; } public double Az { get; set; } public double Aw { get; set; }
        public double Px { get; set; } public double Py { get; set; } public double Pz { get; set; } public double Pw { get; set; }
    }
}
