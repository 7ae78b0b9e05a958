/*
 * Hooks the current AppDomain's unhandled-exception event so that each exception no code catches
 * is written to the trace, and the flag keeps repeated Initialize calls from adding a second
 * handler.
 */
using System;
using System.Diagnostics;

namespace Autodesk.Factory.Utils.Exceptions
{
    /// <summary>Writes every exception that no code catches to the trace.</summary>
    public static class GlobalExceptionLogger
    {
        private static bool s_initialized;

        public static void Initialize()
        {
            if (s_initialized)
                return;
            s_initialized = true;
            AppDomain.CurrentDomain.UnhandledException += (sender, e) => Trace.WriteLine("Unhandled exception: " + e.ExceptionObject);
        }
    }
}
