// Stand-in for the Inventor API: the extrusions, imported base features and solid bodies of a part (in memory only: the
// stand-in's file form keeps none of them, only the bodies a derived component brought).
namespace Inventor
{
    internal partial class FeaturesObject
    {
        internal readonly SurfaceBodiesObject Bodies = new SurfaceBodiesObject();
        internal readonly NonParametricBaseFeaturesObject BaseFeatures = new NonParametricBaseFeaturesObject();
        private ExtrudeFeaturesObject m_extrudes;
        public ExtrudeFeatures ExtrudeFeatures => m_extrudes ?? (m_extrudes = new ExtrudeFeaturesObject(this));
        public NonParametricBaseFeatures NonParametricBaseFeatures => BaseFeatures;
    }
}
