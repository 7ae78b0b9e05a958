using Autodesk.Factory.Core.Misc;

using System.Linq;

namespace Autodesk.Factory.Common.Dwg
{
    /// <summary>
    /// Controls the generation of Overlay Reference entities.
    /// </summary>
    public class PointCloudPublishOption
    {
        /// <summary>
        /// Extracts icon bounding points from drawing views and creates a 2D IconBoundary block in
        /// the drawing.
        /// </summary>
        public bool Add2dBoundary { get; set; }

        /// <summary>
        /// Adds a 3D IPTCloud entity.
        /// </summary>
        public bool Add3dPointCloudEntity { get; set; }

        /// <summary>
        /// The *working drawing* full path.
        /// </summary>
        public string WorkingDrawingPath { get; set; }

        /// <summary>
        /// The CAD source model representing the point cloud.
        /// </summary>
        public Inventor.Document InvDocument { get; set; }

        /// <summary>
        /// The WCS transformation used to maintain the CAD source geometry's transformation
        /// to the drawing.  When bulk copying the drawing, this value is cached and re-used.
        /// </summary>
        public Inventor.Matrix InvWCSToDwgWCS { get; set; }

        /// <summary>
        /// Gets or sets the asset family id.
        /// </summary>
        public string AssetFamilyId { get; set; }
    }
}
