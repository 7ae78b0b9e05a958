// Stand-in for the product's link to the point-cloud application ReCap, a separate program that is not
// here: it is never found installed, and launching it starts nothing.
namespace Autodesk.Factory.Interop.ReCapAutomation
{
    public static class ReCapAutomation
    {
        /// <summary>Whether the point-cloud application is installed; it is not here.</summary>
        public static bool IsReCapInstalled() => false;

        /// <summary>Starts the point-cloud application with the given file and arguments (the name's
        /// spelling is the callers'); not installed here, so nothing starts.</summary>
        public static void LanunchReCapApplication(string fileName, string arguments)
        {
        }
    }
}
