// Stand-in for the Inventor API: the application's file dialog.
namespace Inventor
{
    public partial interface Application
    {
        void CreateFileDialog(out FileDialog Dialog);
    }
}
