using System.Windows.Media;

namespace Autodesk.Factory.DwgUtils
{
    /// <summary>Defaults of the process objects written from a data model.</summary>
    public static class FDSModelUtils
    {
        /// <summary>Colour of station containers (a light grey).</summary>
        public static Color DefaultContainerColor => Color.FromArgb(255, 192, 192, 192);

        /// <summary>Colour of flow items whose product has no colour of its own (a mid blue).</summary>
        public static Autodesk.AutoCAD.GraphicsInterface.ColorRGBA DefaultFlowItemColor => new Autodesk.AutoCAD.GraphicsInterface.ColorRGBA(0, 128, 255, 255);
    }
}
