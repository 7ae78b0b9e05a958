// Stand-in for the Inventor API: whether a work plane is shown.
namespace Inventor
{
    public partial interface WorkPlane
    {
        bool Visible { get; set; }
    }
}
