/*
 * Adapts a GIWorldDraw into a viewport draw for drawables that draw per viewport. It reuses the
 * world draw's traits and context, wraps its world geometry in a GIViewportGeometry and creates
 * its own fixed GIViewport. It reports a standard display regeneration with no abort and no
 * dragging, a fixed deviation and sequence number, and an isoline count read from the context's
 * database.
 */
using System;
using AcGe = Autodesk.AutoCAD.Geometry;
using AcGi = Autodesk.AutoCAD.GraphicsInterface;
using AcDb = Autodesk.AutoCAD.DatabaseServices;

#pragma warning disable 618

namespace Autodesk.Factory.Models.DwgGraphics
{
    internal class GIViewportDraw : AcGi.ViewportDraw
    {
        private readonly AcGi.DrawableTraits m_traits;
        private readonly AcGi.ViewportGeometry m_geom;
        private readonly AcGi.Context m_context;
        private readonly GIViewport m_viewport;

        public GIViewportDraw(GIWorldDraw worldDraw)
        {
            if ( worldDraw == null )
                throw new ArgumentNullException( "worldDraw" );

            // The traits object is shared, so traits set through SubEntityTraits here change the
            // world draw's traits too.
            m_traits = worldDraw.DrawableTraits;
			m_geom = new GIViewportGeometry(this, worldDraw.WorldGeometry);
			m_context = worldDraw.Context;
			m_viewport = new GIViewport(this);
       }

        public override AcGi.RegenType RegenType
		{
            get { 
                return AcGi.RegenType.StandardDisplay; 
            }
		}

		public override bool RegenAbort
		{
			get { 
                return false;
			}
		}

        public override AcGi.SubEntityTraits SubEntityTraits
        {
            get {
				return m_traits;
			}
		}

        /// <summary>
        /// RawGeometry and Geometry return the same object.
        /// </summary>
        public override AcGi.Geometry RawGeometry
		{
			get { 
                return m_geom;
			}
		}

		public override bool IsDragging
		{
            get { 
                return false;
			}
		}

        /// <summary>
        /// 0.1 for every deviation type and point.
        /// </summary>
        public override double Deviation(AcGi.DeviationType deviationType, AcGe.Point3d pointOnCurve)
		{
			return 0.1;
		}

		public override int NumberOfIsolines
		{
			get {
                return Context.Database.Isolines;
            }
		}

		public override AcGi.Context Context
		{
			get {
				return m_context;
			}
		}

        public override AcGi.Viewport Viewport
		{
			get { 
                return m_viewport;
            }
		}

        public override AcGi.ViewportGeometry Geometry
		{
			get { 
                return m_geom;
            }
		}

		public override int SequenceNumber {
			get { 
                return 10; 
            }
		}

		/// <summary>
		/// Any non-zero pointer counts as valid, so GIViewport's zero ViewportId does not.
		/// </summary>
		public override bool IsValidId(IntPtr id)
		{
			return id != IntPtr.Zero;
		}

		public override AcDb.ObjectId ViewportObjectId
		{
			get { return AcDb.ObjectId.Null; }
		}
	}
}
