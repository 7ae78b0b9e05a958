using System;

namespace Autodesk.Factory.Core.Data.FactoryDataModel.Entities
{
    /// <summary>
    /// Colour of a factory layer: an AutoCAD colour index (ByACI with ColorIndex), a named colour
    /// of a colour book (ByName) or an RGB value.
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

        /// <summary>True when the colour is given by name (ColorName in the colour book BookName).</summary>
        public bool ByName { get; set; }

        public string ColorName { get; set; }

        public string BookName { get; set; }
    }
}
