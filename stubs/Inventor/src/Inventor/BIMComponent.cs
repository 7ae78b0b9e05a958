// Stand-in for the Inventor API: the BIM component of a definition (nothing of it is held).

namespace Inventor
{
    public interface BIMComponent
    {
    }
}
