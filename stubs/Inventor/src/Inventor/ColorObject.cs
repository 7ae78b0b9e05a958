// Stand-in for the Inventor API: a colour made by TransientObjects.CreateColor.
namespace Inventor
{
    internal class ColorObject : Color
    {
        public byte Red { get; set; }
        public byte Green { get; set; }
        public byte Blue { get; set; }
    }
}
