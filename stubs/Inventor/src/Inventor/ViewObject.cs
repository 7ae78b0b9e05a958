// Stand-in for the Inventor API: the view of a host without a screen or renderer; its bitmaps are blank
// (white) images of the asked size.
using System.Drawing;
using System.Drawing.Imaging;

namespace Inventor
{
    internal class ViewObject : View
    {
        public Camera Camera { get; } = new CameraObject();

        public void Fit()
        {
            Camera.Fit();
        }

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
