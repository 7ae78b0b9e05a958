// Stand-in for the AutoCAD colour API (Autodesk.AutoCAD.Colors).
using System;
namespace Autodesk.AutoCAD.Colors
{
    [Serializable]
    public sealed partial class Color
    {
        private readonly EntityColor m_color;
        private Color(EntityColor color) { m_color = color; }
        public static Color FromColorIndex(ColorMethod method, short index) => new Color(new EntityColor(method, index));
        public static Color FromRgb(byte red, byte green, byte blue) => new Color(new EntityColor(red, green, blue));
        public static Color FromEntityColor(EntityColor color) => new Color(color);
        public EntityColor EntityColor => m_color;
        public ColorMethod ColorMethod => m_color.ColorMethod;
        public short ColorIndex => m_color.ColorIndex;
        public bool IsByColor => m_color.IsByColor;
        public bool IsByLayer => m_color.IsByLayer;
        public bool IsByBlock => m_color.IsByBlock;
        public bool IsByAci => m_color.IsByAci;
        public byte Red => m_color.Red;
        public byte Green => m_color.Green;
        public byte Blue => m_color.Blue;
    }
}
