// Stand-in for the Inventor API: a window showing a document.
namespace Inventor
{
    public interface View
    {
        Camera Camera { get; }
        void Fit();
        void SaveAsBitmap(string FileName, int Width, int Height);
    }
}
