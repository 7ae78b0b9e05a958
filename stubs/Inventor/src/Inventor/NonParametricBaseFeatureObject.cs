// Stand-in for the Inventor API: imported surfaces, kept as one composite of surface bodies.
namespace Inventor
{
    internal class NonParametricBaseFeatureObject : NonParametricBaseFeature
    {
        internal readonly SurfaceBodiesObject Bodies = new SurfaceBodiesObject();
        public bool IsComposite { get; set; }
        public SurfaceBodies SurfaceBodies => Bodies;
    }
}
