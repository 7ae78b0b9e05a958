// Stand-in for the Inventor API: a part's imported base features, 1-based.
namespace Inventor
{
    public interface NonParametricBaseFeatures
    {
        int Count { get; }
        NonParametricBaseFeature this[object Index] { get; }
    }
}
