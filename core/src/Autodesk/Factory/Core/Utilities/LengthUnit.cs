
namespace Autodesk.Factory.Core.Utilities
{
    public enum LengthUnit { Millimeters = 0, Centimeters = 1, Meters = 2, Inches = 3, Feet = 4,
        // The names part 003 gives a layout's DocumentUnit.
        Centimeter, Millimeter, Inch, Foot, Meter, Micron, Unknown,
        MillimetreLengthUnits, CentimeterLengthUnits, MeterLengthUnits, FeetLengthUnits, InchLengthUnits, FootLengthUnits, YardLengthUnits, MileLengthUnits, MicronLengthUnits, Default }
}
