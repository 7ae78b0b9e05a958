// Stand-in for the Inventor API: measuring systems of templates.
namespace Inventor
{
    public enum SystemOfMeasureEnum
    {
        kDefaultSystemOfMeasure = 0,
        kEnglishSystemOfMeasure = 1,
        kMetricSystemOfMeasure = 2
    }
}
