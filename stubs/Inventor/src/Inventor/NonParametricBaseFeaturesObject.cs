// Stand-in for the Inventor API: a list of imported base features.
using System.Collections.Generic;
namespace Inventor
{
    internal class NonParametricBaseFeaturesObject : NonParametricBaseFeatures
    {
        internal readonly List<NonParametricBaseFeatureObject> Items = new List<NonParametricBaseFeatureObject>();
        public int Count => Items.Count;
        public NonParametricBaseFeature this[object Index] => Items[(int)Index - 1];
    }
}
