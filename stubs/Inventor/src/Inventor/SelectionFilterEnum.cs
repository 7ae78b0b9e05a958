// Stand-in for the Inventor API: what an interactive pick may take (values of the stand-in's own).
namespace Inventor
{
    public enum SelectionFilterEnum
    {
        kPartFacePlanarFilter = 1
    }
}
