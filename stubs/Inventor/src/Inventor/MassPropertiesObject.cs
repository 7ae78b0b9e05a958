// Stand-in for the Inventor API: the volume of a part's solid bodies (cm³).
using System.Linq;
namespace Inventor
{
    internal class MassPropertiesObject : MassProperties
    {
        private readonly FeaturesObject m_features;
        internal MassPropertiesObject(FeaturesObject features) { m_features = features; }
        public double Volume => m_features.Bodies.Items.Where(b => b.IsSolid).Sum(b => b.Volume);
    }
}
