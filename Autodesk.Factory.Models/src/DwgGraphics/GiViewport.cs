/*
 * Presents a fixed, non-perspective viewport, so drawables asking for view data get constant
 * answers. All four coordinate transforms are identity, so model, world and eye coordinates
 * coincide. The camera location, target and up vector are fixed static values. Perspective mapping
 * and pixel queries return origin points instead of transforming their input. The viewport reports
 * a zero id, a window id of 0, empty device corners and unit linetype factors.
 */
using System;
using AcGe = Autodesk.AutoCAD.Geometry;
using AcGi = Autodesk.AutoCAD.GraphicsInterface;
using AcDb = Autodesk.AutoCAD.DatabaseServices;

#pragma warning disable 618

namespace Autodesk.Factory.Models.DwgGraphics
{
    internal sealed class GIViewport : AcGi.Viewport
    {
        private readonly AcGi.ViewportDraw m_ViewportDraw;
        /// <summary>
        /// Camera values are shared by every instance and never change.
        /// </summary>
        private static readonly AcGe.Point3d       m_location = new AcGe.Point3d(0,-1,0);
        private static readonly AcGe.Point3d       m_target = new AcGe.Point3d(1,1,1);
        private static readonly AcGe.Vector3d      m_upVector = new AcGe.Vector3d(0, 0, 1);
        private static readonly AcGe.Vector3d      m_viewDir = new AcGe.Vector3d(1,1,2);

        /// <summary>
        /// A null ViewportDraw throws.
        /// </summary>
        public GIViewport(AcGi.ViewportDraw viewportDraw )
        {
            if ( viewportDraw == null )
                throw new ArgumentNullException( "viewportDraw" );

            m_ViewportDraw = viewportDraw;
        }

		public override AcGe.Matrix3d ModelToEyeTransform
		{
            get {
                return AcGe.Matrix3d.Identity;
            }
		}

		public override AcGe.Matrix3d EyeToModelTransform
		{
            get {
                return AcGe.Matrix3d.Identity;
            }
		}

		public override AcGe.Matrix3d WorldToEyeTransform
		{
            get {
                return AcGe.Matrix3d.Identity;
            }
		}

		public override AcGe.Matrix3d EyeToWorldTransform
		{
            get {
                return AcGe.Matrix3d.Identity;
            }
		}

		public override bool IsPerspective
		{
			get { 
                return false;
			}
		}

		/// <summary>
		/// Returns the origin whatever point is given, in both directions.
		/// </summary>
		public override AcGe.Point3d DoPerspective(AcGe.Point3d value)
		{
			return new AcGe.Point3d();
		}

		public override AcGe.Point3d DoInversePerspective(AcGe.Point3d value)
		{
			return new AcGe.Point3d();
		}

		/// <summary>
		/// Reports zero pixels in each direction for any point.
		/// </summary>
		public override AcGe.Point2d GetNumPixelsInUnitSquare(AcGe.Point3d givenWorldPoint)
		{
			return new AcGe.Point2d();
		}

		public override AcGe.Point3d CameraLocation
		{
            get {
                return m_location;
            }
		}

		public override AcGe.Point3d CameraTarget
		{
            get {
                return m_target;
            }
		}

		public override AcGe.Vector3d CameraUpVector
		{
            get {
                return m_upVector;
            }
		}

		/// <summary>
		/// Zero, which GIViewportDraw.IsValidId treats as invalid.
		/// </summary>
		public override IntPtr ViewportId
		{
			get {
				return IntPtr.Zero;
			}
		}

		public override int AcadWindowId
		{
			get {
                return 0;
			}
		}

		public override AcDb.Extents2d DeviceContextViewportCorners
		{
			get {
				return new AcDb.Extents2d();
			}
		}

		public override AcGi.FrontAndBackClipping FrontAndBackClipping
		{
			get {
				return new AcGi.FrontAndBackClipping();
			}
		}

		public override double LinetypeScaleMultiplier
		{
			get {
				return 1.0;
			}
		}

		public override double LinetypeGenerationCriteria
		{
			get {
				return 1.0;
			}
		}
	}
}
