// The product's own exception logger (missing from the sources): once initialized, unhandled
// exceptions of the process are written to the trace log.
using System;
using System.Diagnostics;

namespace Autodesk.Factory.Core.LogFile
{
    public static class GlobalExceptionLogger
    {
        private static bool s_initialized;

        public static void Initialize()
        {
            if (s_initialized)
                return;
            s_initialized = true;
            AppDomain.CurrentDomain.UnhandledException += (s, e) => Trace.WriteLine("Unhandled exception: " + e.ExceptionObject);
        }
    }
}
