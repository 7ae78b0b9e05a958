/*
 * Supplies the graphics-interface context for drawing outside a display or plot: it reports no
 * PostScript output, no plot generation and no boundary clipping, and returns the database given
 * at construction.
 */
using System;
using AcGi = Autodesk.AutoCAD.GraphicsInterface;
using AcDb = Autodesk.AutoCAD.DatabaseServices;

#pragma warning disable 618

namespace Autodesk.Factory.Models.DwgGraphics
{
    internal sealed class GIContext : AcGi.Context
    {
        private readonly AcGi.WorldDraw      m_worldDraw;
        private readonly AcDb.Database       m_db;

        /// <summary>
        /// Both arguments are required; a null either one throws before any field is set.
        /// </summary>
        public GIContext( AcGi.WorldDraw worldDraw, AcDb.Database db )
        {
            if ( worldDraw == null )
                throw new ArgumentNullException( "worldDraw" );

            if ( db == null )
                throw new ArgumentNullException( "db" );

            m_worldDraw = worldDraw;
            m_db = db;
        }

		public override bool IsPostScriptOut
		{
			get { return false; }
		}

		public override bool IsPlotGeneration
		{
			get { return false; }
		}

		public override AcDb.Database Database
		{
			get { return m_db; }
		}

		public override bool IsBoundaryClipping
		{
			get { return false; }
		}
	}
}
