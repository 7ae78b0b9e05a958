// Stand-in for the Inventor API: the definition of an extrusion before it is made.
namespace Inventor
{
    public interface ExtrudeDefinition
    {
        void SetDistanceExtent(object Distance, PartFeatureExtentDirectionEnum ExtentDirection);
    }
}
