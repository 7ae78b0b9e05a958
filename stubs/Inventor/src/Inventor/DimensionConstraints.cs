// Stand-in for the Inventor API: a sketch's dimensions.
namespace Inventor
{
    public interface DimensionConstraints
    {
        TwoPointDistanceDimConstraint AddTwoPointDistance(SketchPoint PointOne, SketchPoint PointTwo, DimensionOrientationEnum Orientation, Point2d TextPoint, bool Driven = false);
    }

    public interface TwoPointDistanceDimConstraint
    {
        ModelParameter Parameter { get; }
    }

    public enum DimensionOrientationEnum
    {
        kAlignedDim = 19201,
        kHorizontalDim = 19202,
        kVerticalDim = 19203
    }

    public partial interface PlanarSketch
    {
        DimensionConstraints DimensionConstraints { get; }
    }
}
