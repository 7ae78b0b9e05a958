// Stand-in for the Inventor API: a camera (it keeps where it looks from and to; nothing is drawn).
namespace Inventor
{
    internal class CameraObject : Camera
    {
        public Point Eye { get; set; } = new PointObject { Z = 1 };
        public Point Target { get; set; } = new PointObject();
        public UnitVector UpVector { get; set; } = new UnitVectorObject(0, 1, 0);
        public void Fit() { }
        public void Apply() { }
    }
}
