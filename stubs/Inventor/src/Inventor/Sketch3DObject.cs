// Stand-in for the Inventor API: a 3D sketch holding lines and points.
namespace Inventor
{
    internal class Sketch3DObject : Sketch3D
    {
        internal readonly SketchEntities3DObject Entities = new SketchEntities3DObject();
        public SketchEntities3D SketchEntities3D => Entities;
    }
}
