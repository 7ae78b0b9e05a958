// Stand-in for the Inventor API: the application's file dialog and active view.
namespace Inventor
{
    public partial interface Application
    {
        void CreateFileDialog(out FileDialog Dialog);
        View ActiveView { get; }
    }
}
