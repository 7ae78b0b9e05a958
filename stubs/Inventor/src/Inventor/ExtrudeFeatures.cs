// Stand-in for the Inventor API: a part's extrusions.
namespace Inventor
{
    public interface ExtrudeFeatures
    {
        int Count { get; }
        ExtrudeDefinition CreateExtrudeDefinition(Profile Profile, PartFeatureOperationEnum Operation);
        ExtrudeFeature Add(ExtrudeDefinition Definition);
    }
}
