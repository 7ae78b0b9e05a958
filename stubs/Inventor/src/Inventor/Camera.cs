// Stand-in for the Inventor API: the camera of a view.
namespace Inventor
{
    public interface Camera
    {
        Point Eye { get; set; }
        Point Target { get; set; }
        UnitVector UpVector { get; set; }
        void Fit();
        void Apply();
    }
}
