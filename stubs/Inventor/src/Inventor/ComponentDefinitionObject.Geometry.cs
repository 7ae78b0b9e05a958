// Stand-in for the Inventor API: a definition's origin planes, solid bodies (made by its extrusions), mass properties, 3D
// sketches and work surfaces (filled by an IGES import); in memory only.
namespace Inventor
{
    internal partial class ComponentDefinitionObject
    {
        internal readonly Sketches3DObject Sketches3DHeld = new Sketches3DObject();
        internal readonly WorkSurfacesObject WorkSurfacesHeld = new WorkSurfacesObject();
        public WorkPlanes WorkPlanes { get; } = new WorkPlanesObject();
        public SurfaceBodies SurfaceBodies => FeatureList.Bodies;
        public MassProperties MassProperties => new MassPropertiesObject(FeatureList);
        public Sketches3D Sketches3D => Sketches3DHeld;
        public WorkSurfaces WorkSurfaces => WorkSurfacesHeld;
    }
}
