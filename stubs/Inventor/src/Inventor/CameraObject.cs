// Stand-in for the Inventor API: a camera (it keeps where it looks from and to, and its scene; nothing is
// drawn: its bitmaps are blank (white) images of the asked size, as there is no renderer).
using System.Drawing;
using System.Drawing.Imaging;

namespace Inventor
{
    internal class CameraObject : Camera
    {
        public Point Eye { get; set; } = new PointObject { Z = 1 };
        public Point Target { get; set; } = new PointObject();
        public UnitVector UpVector { get; set; } = new UnitVectorObject(0, 1, 0);
        public object SceneObject { get; set; }
        public void Fit() { }
        public void Apply() { }

        public void SaveAsBitmap(string FileName, int Width, int Height)
        {
            using (var bitmap = new Bitmap(Width, Height))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                    graphics.Clear(System.Drawing.Color.White);
                bitmap.Save(FileName, ImageFormat.Png);
            }
        }
    }
}
