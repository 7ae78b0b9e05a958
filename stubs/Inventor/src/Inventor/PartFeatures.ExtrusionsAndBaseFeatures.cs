// Stand-in for the Inventor API: a part's extrusions and imported base features.
namespace Inventor
{
    public partial interface PartFeatures
    {
        ExtrudeFeatures ExtrudeFeatures { get; }
        NonParametricBaseFeatures NonParametricBaseFeatures { get; }
    }
}
