// Stand-in for the AutoCAD colour API (Autodesk.AutoCAD.Colors).
using System;
namespace Autodesk.AutoCAD.Colors
{
    /// <summary>A colour as a method plus an index (ByAci, ByLayer 256, ByBlock 0) or an RGB value (ByColor).</summary>
    [Serializable]
    public struct EntityColor
    {
        private readonly ColorMethod m_method;
        private readonly short m_index;
        private readonly byte m_r, m_g, m_b;
        /// <summary>An ACI index of 256 means ByLayer and 0 ByBlock, whatever the method given.</summary>
        public EntityColor(ColorMethod method, short index)
        {
            m_method = method == ColorMethod.ByAci && index == 256 ? ColorMethod.ByLayer : method == ColorMethod.ByAci && index == 0 ? ColorMethod.ByBlock : method;
            m_index = index; m_r = m_g = m_b = 0;
        }
        public EntityColor(ColorMethod method) : this(method, method == ColorMethod.ByLayer ? (short)256 : (short)0) { }
        public EntityColor(byte red, byte green, byte blue) { m_method = ColorMethod.ByColor; m_index = 0; m_r = red; m_g = green; m_b = blue; }
        public ColorMethod ColorMethod => m_method;
        public short ColorIndex => m_method == ColorMethod.ByLayer ? (short)256 : m_method == ColorMethod.ByBlock ? (short)0 : m_index;
        public bool IsByAci => m_method == ColorMethod.ByAci;
        public bool IsByLayer => m_method == ColorMethod.ByLayer;
        public bool IsByBlock => m_method == ColorMethod.ByBlock;
        public bool IsByColor => m_method == ColorMethod.ByColor;
        public bool IsNone => m_method == ColorMethod.None;
        public byte Red => IsByColor ? m_r : (byte)(LookUpRgb((byte)m_index) >> 16);
        public byte Green => IsByColor ? m_g : (byte)(LookUpRgb((byte)m_index) >> 8);
        public byte Blue => IsByColor ? m_b : (byte)LookUpRgb((byte)m_index);

        /// <summary>
        /// RGB of an AutoCAD colour index packed as 0xRRGGBB: 1-9 the named colours, 10-249 a
        /// hue wheel in steps of 15 degrees (five shades, each also at half saturation), 250-255 greys.
        /// </summary>
        public static int LookUpRgb(byte colorIndex)
        {
            int[] basic = { 0x000000, 0xFF0000, 0xFFFF00, 0x00FF00, 0x00FFFF, 0x0000FF, 0xFF00FF, 0xFFFFFF, 0x808080, 0xC0C0C0 };
            if (colorIndex < 10) return basic[colorIndex];
            if (colorIndex >= 250)
            {
                int[] greys = { 0x33, 0x50, 0x69, 0x82, 0xBE, 0xFF };
                int g = greys[colorIndex - 250];
                return (g << 16) | (g << 8) | g;
            }
            double hue = (colorIndex / 10 - 1) * 15.0;
            int shade = colorIndex % 10;
            double[] values = { 1.0, 1.0, 0.8, 0.8, 0.6, 0.6, 0.5, 0.5, 0.3, 0.3 };
            double v = values[shade], s = shade % 2 == 0 ? 1.0 : 0.5;
            double c = v * s, x = c * (1 - Math.Abs(hue / 60 % 2 - 1)), m = v - c;
            double r = 0, gr = 0, b = 0;
            if (hue < 60) { r = c; gr = x; } else if (hue < 120) { r = x; gr = c; } else if (hue < 180) { gr = c; b = x; }
            else if (hue < 240) { gr = x; b = c; } else if (hue < 300) { r = x; b = c; } else { r = c; b = x; }
            int R = (int)Math.Round((r + m) * 255), G = (int)Math.Round((gr + m) * 255), B = (int)Math.Round((b + m) * 255);
            return (R << 16) | (G << 8) | B;
        }
    }
}
