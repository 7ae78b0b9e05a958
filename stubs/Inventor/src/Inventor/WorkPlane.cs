// Stand-in for the Inventor API: a work plane (the three origin planes).
namespace Inventor
{
    public partial interface WorkPlane
    {
        string Name { get; }
    }
}
