// Stand-in for the Inventor API: a definition's BIM component (nothing of it is held).
namespace Inventor
{
    internal class BIMComponentObject : BIMComponent
    {
    }
}
