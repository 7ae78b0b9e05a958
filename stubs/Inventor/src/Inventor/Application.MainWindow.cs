// Stand-in for the Inventor API: the main window handle of the application (the publish command
// makes its progress dialog modal to it).
namespace Inventor
{
    public partial interface Application
    {
        int MainFrameHWND { get; }
    }
}
