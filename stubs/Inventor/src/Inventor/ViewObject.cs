// Stand-in for the Inventor API: the view of a host without a screen or renderer; its bitmaps are its
// camera's (blank images of the asked size).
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
            Camera.SaveAsBitmap(FileName, Width, Height);
        }
    }
}
