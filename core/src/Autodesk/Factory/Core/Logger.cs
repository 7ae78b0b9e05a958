using System.Diagnostics;

namespace Autodesk.Factory.Core
{
    /// <summary>Writes the product's log lines to the trace.</summary>
    public static class Logger
    {
        public static void LogMessage(string format, params object[] args)
        {
            Trace.WriteLine(args.Length > 0 ? string.Format(format, args) : format);
        }
    }
}
