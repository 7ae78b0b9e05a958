// Stand-in for the Inventor API: an extrusion and the volume it adds (cm³).
namespace Inventor
{
    internal class ExtrudeFeatureObject : ExtrudeFeature
    {
        internal ExtrudeFeatureObject(double volume) { Volume = volume; }
        internal double Volume { get; }
    }
}
