// Stand-in for the Inventor API: how a feature combines with the part.
namespace Inventor
{
    public enum PartFeatureOperationEnum
    {
        kJoinOperation = 20481,
        kCutOperation = 20482,
        kIntersectOperation = 20483,
        kNewBodyOperation = 20485
    }
}
