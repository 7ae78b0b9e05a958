// Stand-in for the Inventor API: the side of the sketch plane a feature extends to.
namespace Inventor
{
    public enum PartFeatureExtentDirectionEnum
    {
        kPositiveExtentDirection = 20993,
        kNegativeExtentDirection = 20994,
        kSymmetricExtentDirection = 20995
    }
}
