// Stand-in for the Inventor API: the pick of a host without a screen. The host program answers it
// beforehand (InventorServerClass.PickAnswer, a planar face given by its plane); no answer is Esc, which
// gives null, as does a pick the answer does not fit.
namespace Inventor
{
    internal partial class CommandManagerObject
    {
        internal Plane PickAnswer { get; set; }

        public object Pick(SelectionFilterEnum SelectionFilter, string Prompt)
        {
            return SelectionFilter == SelectionFilterEnum.kPartFacePlanarFilter && PickAnswer != null ? new FaceObject(PickAnswer) : null;
        }
    }
}
