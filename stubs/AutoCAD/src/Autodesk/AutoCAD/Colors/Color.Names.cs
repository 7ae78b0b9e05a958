// Stand-in for the AutoCAD colour API (Autodesk.AutoCAD.Colors).
namespace Autodesk.AutoCAD.Colors
{
    public sealed partial class Color
    {
        private string m_colorName, m_bookName;
        public string ColorName => m_colorName ?? string.Empty;
        public string BookName => m_bookName ?? string.Empty;
        public bool HasColorName => !string.IsNullOrEmpty(m_colorName);
        /// <summary>
        /// A colour from a colour book, kept by its names. The stand-in has no colour books: the RGB
        /// comes from the system's colour of that name (black when there is none).
        /// </summary>
        public static Color FromNames(string colorName, string bookName)
        {
            var known = System.Drawing.Color.FromName(colorName ?? string.Empty);
            var color = FromRgb(known.R, known.G, known.B);
            color.m_colorName = colorName;
            color.m_bookName = bookName;
            return color;
        }
    }
}
