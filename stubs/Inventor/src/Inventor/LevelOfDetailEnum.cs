// Stand-in for the Inventor API: kinds of level of detail representation.
namespace Inventor
{
    public enum LevelOfDetailEnum
    {
        kMasterLevelOfDetail = 53761,
        kAllComponentsSuppressedLevelOfDetail = 53762,
        kAllPartsSuppressedLevelOfDetail = 53763,
        kAllContentCenterSuppressedLevelOfDetail = 53764,
        kCustomLevelOfDetail = 53765
    }
}
