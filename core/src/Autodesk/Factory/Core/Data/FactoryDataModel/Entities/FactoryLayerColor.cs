using System;

namespace Autodesk.Factory.Core.Data.FactoryDataModel.Entities
{
    /// <summary>
    /// Colour of a factory layer: either an AutoCAD colour index (ByACI with ColorIndex) or an RGB
    /// value.
    /// </summary>
    public class FactoryLayerColor
    {
        public FactoryLayerColor()
        {
        }

        public FactoryLayerColor(byte red, byte green, byte blue)
        {
            Red = red;
            Green = green;
            Blue = blue;
        }

        public byte Red { get; set; }

        public byte Green { get; set; }

        public byte Blue { get; set; }

        /// <summary>True when the colour is given by ColorIndex rather than by Red/Green/Blue.</summary>
        public bool ByACI { get; set; }

        public short ColorIndex { get; set; }
    }
}
