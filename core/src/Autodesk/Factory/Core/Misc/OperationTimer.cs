// The product's own operation timer (missing from the sources), written from its callers.
using System;
using System.Diagnostics;

namespace Autodesk.Factory.Core.Misc
{
    /// <summary>Writes how long the operation took to the trace log when disposed.</summary>
    public sealed class OperationTimer : IDisposable
    {
        private readonly string m_name;
        private readonly Stopwatch m_watch = Stopwatch.StartNew();

        public OperationTimer(string name) { m_name = name; }

        public void Dispose() => Trace.WriteLine(m_name + ": " + m_watch.ElapsedMilliseconds + " ms");
    }
}
