/*
 * Records the drawing traits that entities set while they draw, and turns their ByLayer and
 * ByBlock values into concrete line weights, RGBA colors and solid-or-dashed line types for a
 * client renderer. SetupForEntity copies an entity's layer, linetype, color, scale, weight, mapper
 * and transparency into this object. ClientLineWeight, ColorRGBAFromEntityColor and Linetype then
 * read those values back and resolve them. ByLayer values are resolved from the layer table record
 * opened read-only from the Layer id. ByBlock values are resolved against a stack of entities
 * filled through PushBlockEntity and emptied through PopBlockEntity, and that stack is searched
 * from the most recently pushed entity outward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AcCm = Autodesk.AutoCAD.Colors;
using AcGi = Autodesk.AutoCAD.GraphicsInterface;
using AcDb = Autodesk.AutoCAD.DatabaseServices;

#pragma warning disable 618

namespace Autodesk.Factory.Models.DwgGraphics
{
    internal sealed class GIDrawableTraits : AcGi.DrawableTraits
    {
        private readonly AcGi.WorldDraw      m_worldDraw;
        /// <summary>
        /// Single color store behind both Color and TrueColor, so setting either one replaces what
        /// the other returns.
        /// </summary>
        private AcCm.EntityColor             m_entityColor;
		/// <summary>
		/// Enclosing block entities, with the most recently pushed on top; the ByBlock lookups
		/// assign a restored copy back to this field, so it cannot be readonly.
		/// </summary>
		private Stack<AcDb.Entity>           m_blockEntityStack = new Stack<AcDb.Entity>();

		public GIDrawableTraits( AcGi.WorldDraw worldDraw )
		{
			if ( worldDraw == null )
				throw new ArgumentNullException( "worldDraw" );

			m_worldDraw = worldDraw;

            // Starts at a scale of one rather than the default zero.
            LineTypeScale = 1.0;
		}

		/// <summary>
		/// Setting an index stores it as an ACI color; reading returns the index of whatever color
		/// is stored, including one set through TrueColor.
		/// </summary>
		public override short Color {
			get	{ 
                return m_entityColor.ColorIndex; 
            }
			set	{ 
                m_entityColor = new AcCm.EntityColor(AcCm.ColorMethod.ByAci, value); 
            }
		}

		public override AcCm.EntityColor TrueColor {
			get	{ 
                return m_entityColor; 
            }
			set	{ 
                m_entityColor = value;
                // A color of None is replaced by ByLayer, so the RGBA conversion resolves it
                // through the layer instead.
                if ( m_entityColor.IsNone )
                    m_entityColor = new AcCm.EntityColor(AcCm.ColorMethod.ByLayer); // Can't be none
            }
		}

        public override AcCm.Transparency Transparency { get; set; }

        public override AcDb.ObjectId Layer { get; set; }

        public override AcDb.ObjectId LineType { get; set; }

		/// <summary>
		/// Selection markers are ignored.
		/// </summary>
		public override void SetSelectionMarker( IntPtr markerId ) {
        }

		public override AcGi.FillType FillType { get; set; }

		public override AcDb.LineWeight LineWeight { get; set; }

		public override double LineTypeScale { get; set; }

		public override double Thickness { get; set; }

        public bool IsAttribute { get; set; }

		public AcGi.WorldDraw WorldDraw 
		{ 
			get {
                return m_worldDraw; 
            }
		}

		/// <summary>
		/// The pushed entity stays on the stack, supplying ByBlock values, until PopBlockEntity
		/// removes it.
		/// </summary>
		public void PushBlockEntity(AcDb.Entity entity)
		{
			m_blockEntityStack.Push( entity );
		}

		/// <summary>
		/// Returns null rather than throwing when nothing has been pushed.
		/// </summary>
		public AcDb.Entity PopBlockEntity()
		{
			if ( m_blockEntityStack.Count == 0 )
				return null;

			return m_blockEntityStack.Pop();
		}

		public AcDb.Entity TopBlockEntity
		{
			get {
				if ( m_blockEntityStack.Count == 0 )
					return null;

				return m_blockEntityStack.Peek();
			}
		}

        /// <summary>
        /// Resolved line weight, or -1.0 when no concrete weight can be found.
        /// </summary>
        internal double ClientLineWeight
        {
            get {
                return GetClientLineWeight( LineWeight, Layer );
            }
        }

        /// <summary>
        /// Explicit weights from LineWeight000 to LineWeight211 are their enum value times 0.001,
        /// so LineWeight025 (value 25) gives 0.025. ByLayer uses the layer's weight unless it is
        /// ByLayerDefault, and ByBlock searches the block stack. Any other value, or no match,
        /// leaves -1.0.
        /// </summary>
        private double GetClientLineWeight( AcDb.LineWeight lwt, AcDb.ObjectId layerId )
        {
            double lineWeight = -1.0;

            if ( lwt >= AcDb.LineWeight.LineWeight000 &&
                 lwt <= AcDb.LineWeight.LineWeight211 )
            {
                lineWeight = (int)lwt * 0.001;
            }
            else if ( lwt == AcDb.LineWeight.ByLayer )
            {
                AcDb.LayerTableRecord layer = layerId.GetObject( AcDb.OpenMode.ForRead ) as AcDb.LayerTableRecord;

                AcDb.LineWeight layerLwt = layer.LineWeight;
                if ( layerLwt != AcDb.LineWeight.ByLayerDefault )
                    lineWeight = (int)layerLwt * 0.001;
            }
            else if ( lwt == AcDb.LineWeight.ByBlock)
            {
                // Copies the stack with the same top: Reverse enumerates bottom first, and the new
                // stack pushes in that order. This lets the destructive search below be undone.
                Stack<AcDb.Entity> saveStack = new Stack<AcDb.Entity>(m_blockEntityStack.Reverse());

                bool found = false;
                // Pops outward until an entity with its own weight is found. For example, with an
                // inner ByBlock reference on top of an outer one at LineWeight030, the inner one
                // is skipped and 0.030 is returned. That weight may itself be ByLayer, so the
                // recursion uses the entity's own layer.
                while ( m_blockEntityStack.Count != 0 && !found )
                {
                    AcDb.Entity entity = m_blockEntityStack.Pop();
                    AcDb.LineWeight blockLineWeight = entity.LineWeight;
                    if (blockLineWeight != AcDb.LineWeight.ByBlock)
                    {
                        lineWeight = GetClientLineWeight( blockLineWeight, entity.LayerId );
                        found = true;
                    }
                }

                // Puts the saved copy back, so reading the property leaves the stack contents as
                // they were.
                m_blockEntityStack = saveStack;
            }

            return lineWeight;
        }

        internal AcGi.ColorRGBA ColorRGBAFromEntityColor
        {
            get {
                return GetColorRGBAFromEntityColor(m_entityColor, Transparency, Layer);
            }
        }

        private static AcGi.ColorRGBA GetColorRGBAFromEntityColor(
                                        AcCm.EntityColor eColor,
                                        AcCm.Transparency transparency,
                                        AcDb.ObjectId layerId)
        {
            AcCm.EntityColor entColor = eColor;
            // Alpha starts opaque at 255, and only ByAlpha transparency changes it; ByLayer
            // transparency keeps 255.
            byte transparencyValue = 255;

            if ( transparency.IsByAlpha )
                transparencyValue = transparency.Alpha;
            else if ( transparency.IsByLayer )
            {
            }

            // Layer resolution comes first so that a layer's ACI color is then converted by the
            // branch below.
            if (entColor.IsByLayer)
			{
				AcDb.LayerTableRecord layer = layerId.GetObject(AcDb.OpenMode.ForRead) as AcDb.LayerTableRecord;
				entColor = layer.EntityColor;
			}

			if ( entColor.IsByAci )
			{ 
				short i = entColor.ColorIndex;

				// Red is taken from bits 16 to 23, green from 8 to 15 and blue from 0 to 7; for
				// example, 0xFF8000 gives red 255, green 128, blue 0.
				int col = AcCm.EntityColor.LookUpRgb ((byte)i);
                
				byte red	= (byte)((col >> (16)) & 0xff);
				byte green	= (byte)((col >> ( 8)) & 0xff);
				byte blue	= (byte)((col >> ( 0)) & 0xff);

				return new AcGi.ColorRGBA(red, green, blue, transparencyValue);

			}

            // if it is ByColor, it's automatically rgb

            return new AcGi.ColorRGBA(entColor.Red, entColor.Green, entColor.Blue, transparencyValue);
        }

		internal AcGi.Linetype Linetype
		{
			get {
				return GetLinetype(LineType, Layer);
			}
		}

		/// <summary>
		/// Only two patterns come out: the name Continuous (any case) gives Solid, and every other
		/// name gives Dashed. ByLayer swaps in the layer's linetype name first, and ByBlock defers
		/// to the block stack.
		/// </summary>
		private AcGi.Linetype GetLinetype(AcDb.ObjectId linetypeId, AcDb.ObjectId layerId)
		{
			AcDb.LinetypeTableRecord linetypeRecord = linetypeId.GetObject(AcDb.OpenMode.ForRead) as AcDb.LinetypeTableRecord;

			string ltName = linetypeRecord.Name;

			if ( ltName.Equals("ByLayer", StringComparison.OrdinalIgnoreCase) )
			{ 
				AcDb.LayerTableRecord layer = layerId.GetObject(AcDb.OpenMode.ForRead) as AcDb.LayerTableRecord;
				AcDb.ObjectId linetypeId2 = layer.LinetypeObjectId;

				AcDb.LinetypeTableRecord linetypeRecord2 = linetypeId2.GetObject(AcDb.OpenMode.ForRead) as AcDb.LinetypeTableRecord;

				ltName = linetypeRecord2.Name;
			}
			else if ( ltName.Equals("ByBlock", StringComparison.OrdinalIgnoreCase) )
			{
				return GetLinetypeFromBlock();
			}

			if ( ltName.Equals("Continuous", StringComparison.OrdinalIgnoreCase) )
				return AcGi.Linetype.Solid;

			return AcGi.Linetype.Dashed;		
		}

        /// <summary>
        /// Defaults to Solid when the stack is empty or every entity on it is ByBlock. Otherwise
        /// the first entity with another linetype is resolved through GetLinetype against its own
        /// layer, and the stack is then restored as in GetClientLineWeight.
        /// </summary>
        private AcGi.Linetype GetLinetypeFromBlock()
        {
            AcGi.Linetype result = AcGi.Linetype.Solid;

            Stack<AcDb.Entity> saveStack = new Stack<AcDb.Entity>(m_blockEntityStack.Reverse());

            bool found = false;
            while ( m_blockEntityStack.Count != 0 && !found )
            {
                AcDb.Entity entity = m_blockEntityStack.Pop();
                AcDb.ObjectId linetypeId = entity.LinetypeId;
                AcDb.LinetypeTableRecord linetypeRecord = linetypeId.GetObject(AcDb.OpenMode.ForRead) as AcDb.LinetypeTableRecord;
                string ltName = linetypeRecord.Name;
                if (!ltName.Equals("ByBlock", StringComparison.OrdinalIgnoreCase))
                {
                    result = GetLinetype(linetypeId, entity.LayerId);
                    found = true;
                }
            }

            m_blockEntityStack = saveStack;
            return result;
        }

        /// <summary>
        /// Not receiving is checked before not casting, so an entity that neither casts nor
        /// receives gets ShadowsDoesNotReceive.
        /// </summary>
        private static AcGi.ShadowFlags ToShadowFlags(AcDb.Entity entity)
		{
			bool castsShadows		= entity.CastShadows;
			bool receivesShadows	= entity.ReceiveShadows;

			if ( castsShadows && receivesShadows ) 
				return AcGi.ShadowFlags.ShadowsCastAndReceive;

			if ( !receivesShadows )
				return AcGi.ShadowFlags.ShadowsDoesNotReceive;

			if ( !castsShadows )
				return AcGi.ShadowFlags.ShadowsDoesNotCast;

			return AcGi.ShadowFlags.ShadowsIgnore;
		}

		/// <summary>
		/// Writes through the overridden setters, so a true color of None becomes ByLayer and an
		/// indexed color is stored as ACI.
		/// </summary>
		private static void SetupDrawableTraits(AcDb.Entity entity, AcGi.DrawableTraits traits)
		{
			traits.Layer		= entity.LayerId;
			traits.LineType		= entity.LinetypeId;


			AcCm.Color color = entity.Color;

			if ( color.IsByColor ) 
			{
				AcCm.EntityColor clr = color.EntityColor;
                traits.TrueColor = clr;
            }
			else
            {
				traits.Color = color.ColorIndex;
            }

 			traits.LineTypeScale= entity.LinetypeScale;
			traits.LineWeight	= entity.LineWeight;

			AcGi.Mapper trueColorMapper = entity.MaterialMapper;
			// A null mapper leaves the previous Mapper in place.
			if ( trueColorMapper != null ) 
				traits.Mapper = trueColorMapper;

			traits.Transparency	= entity.Transparency;
		}

		public override void SetupForEntity (AcDb.Entity entity)
		{
            SetupDrawableTraits(entity, this);
		}


		/// <summary>
		/// Lights are ignored.
		/// </summary>
		public override void AddLight(AcDb.ObjectId lightId)
		{
		}

		/// <summary>
		/// Layer flags are ignored.
		/// </summary>
		protected override void SetLayerFlags(AcGi.DrawableTraits.LayerFlags flags)
		{
		}

		public override int DrawFlags { get; set; }

		public override AcGi.Mapper Mapper { get; set; }

		public override AcDb.ObjectId Material { get; set; }

		public override AcDb.PlotStyleDescriptor PlotStyleDescriptor { get; set; }

		public override bool Sectionable { get; set; }

        public override AcGi.ShadowFlags ShadowFlags { get; set; }

		public override AcDb.ObjectId VisualStyle { get; set; }

		/// <summary>
		/// No highlight properties are kept; every query returns null and every set is dropped.
		/// </summary>
		public override object GetHighlightProperty(AcGi.DrawableTraits.HighlightProperty propertyType)
		{
			return null;
		}

		public override void SetHighlightProperty(AcGi.DrawableTraits.HighlightProperty propertyType, object value)
		{
		}

		public override AcGi.Linetype LinePattern { get; set; }

		public override AcGi.SelectionFlags SelectionFlags { get; set; }

		public override AcGi.Fill Fill { get; set; }

		public override bool SelectionOnlyGeometry { get; set; }
	}
}
