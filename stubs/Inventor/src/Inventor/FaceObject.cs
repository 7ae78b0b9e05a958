// Stand-in for the Inventor API: a picked face, known by its surface only (the stand-in's documents hold
// no bodies' faces).
namespace Inventor
{
    internal class FaceObject : Face
    {
        public FaceObject(object geometry)
        {
            Geometry = geometry;
        }

        public object Geometry { get; }
    }
}
