using System.Diagnostics;

namespace Autodesk.Factory.Common.Dwg
{
    /// <summary>Sets up the drawing-database side (RealDWG host) of an out-of-process program.</summary>
    public static class ApplicationServices
    {
        private static bool s_initialized;

        /// <summary>
        /// Sets up the drawing-database services once per process. Must be called from the main
        /// thread. No drawing-database library is loaded in this build (the 2D writing goes through
        /// the Inventor server), so this only marks the process as set up.
        /// </summary>
        public static void InitializeAcDbMgd()
        {
            if (s_initialized)
                return;
            s_initialized = true;
            Trace.WriteLine("Drawing database services initialized.");
        }
    }
}
