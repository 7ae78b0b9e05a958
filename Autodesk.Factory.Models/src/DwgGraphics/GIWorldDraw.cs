/*
 * Supplies a world-draw context used while reading DWG. The constructor builds one traits object,
 * one world geometry and one context from the given reader and its database, and the overridden
 * properties hand back those same instances for the object's whole lifetime. Several answers are
 * fixed: a standard-display regen type, never aborted and never dragging.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;

namespace Autodesk.Factory.Models.DwgGraphics
{
    /// <summary>
    /// A WorldDraw implementation used to read DWG.
    /// </summary>
    public sealed class GIWorldDraw : WorldDraw
    {
        private readonly Reader m_reader;
        private readonly GIDrawableTraits m_traits;
        private readonly GIWorldGeometry m_geom;
        private readonly Context m_context;

        /// <summary>
        /// Created empty in the constructor. The setter is private, so callers can add to the list
        /// or read it but cannot replace it.
        /// </summary>
        public List<Type> UnsupportedEntityTypes { get; private set; }

        public GIWorldDraw(Reader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");

            // The traits and geometry objects each receive this instance. RawGeometry and Geometry
            // both return the same geometry object.
            m_reader = reader;
            m_traits = new GIDrawableTraits(this);
            m_geom = new GIWorldGeometry(this, reader.Database);
            m_context = new GIContext(this, reader.Database);

            UnsupportedEntityTypes = new List<Type>();
        }

        #region CommonDraw overrides

        public override RegenType RegenType
        {
            get { return RegenType.StandardDisplay; }
        }

        public override bool RegenAbort
        {
            get { return false; }
        }

        public override SubEntityTraits SubEntityTraits
        {
            get { return m_traits; }
        }

        public override Geometry RawGeometry
        {
            get { return m_geom; }
        }

        public override bool IsDragging
        {
            get { return false; }
        }

        /// <summary>
        /// Returns 0.1 for every deviation type and point, with neither argument affecting the
        /// result.
        /// </summary>
        public override double Deviation(Autodesk.AutoCAD.GraphicsInterface.DeviationType deviationType, Point3d pointOnCurve)
        {
            return 0.1;
        }

        /// <summary>
        /// Read through Context, so it uses the Isolines value of the database behind the context
        /// created in the constructor.
        /// </summary>
        public override int NumberOfIsolines
        {
            get { return Context.Database.Isolines; }
        }

        #endregion // CommonDraw overrides

        public override Context Context
        {
            get { return m_context; }
        }

        public override WorldGeometry Geometry
        {
            get { return m_geom; }
        }

        internal Reader Reader
        {
            get { return m_reader; }
        }

        internal GIDrawableTraits DrawableTraits {
            get { return m_traits; }
        }

        internal GIWorldGeometry WorldGeometry {
            get { return m_geom; }
        }
    }
}
