// Stand-in for the Inventor API: unit kinds (the length units the callers test).
namespace Inventor
{
    public enum UnitsTypeEnum
    {
        kCentimeterLengthUnits = 11268,
        kMillimeterLengthUnits = 11269,
        kMeterLengthUnits = 11270,
        kMicronLengthUnits = 11271,
        kInchLengthUnits = 11272,
        kFootLengthUnits = 11273,
        kYardLengthUnits = 11274,
        kMileLengthUnits = 11275,
        kDefaultDisplayLengthUnits = 11266,
        kDefaultDisplayAngleUnits = 11267
    }
}
