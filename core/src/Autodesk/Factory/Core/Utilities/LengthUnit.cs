
namespace Autodesk.Factory.Core.Utilities
{
    public enum LengthUnit { Millimeters = 0, Centimeters = 1, Meters = 2, Inches = 3, Feet = 4, MillimetreLengthUnits, CentimeterLengthUnits, MeterLengthUnits, FeetLengthUnits, InchLengthUnits, FootLengthUnits, YardLengthUnits, MileLengthUnits, MicronLengthUnits, Default }
}
