/*
 * Times the span from construction to Dispose, usually a using block, and traces the operation's
 * name with the elapsed milliseconds.
 */
using System;
using System.Diagnostics;

namespace Autodesk.Factory.Core.Misc
{
    /// <summary>Traces how long the operation named at construction took, when disposed.</summary>
    public sealed class OperationTimer : IDisposable
    {
        private readonly string m_operation;
        /// <summary>
        /// The watch starts when the object is made, not at some later call.
        /// </summary>
        private readonly Stopwatch m_watch = Stopwatch.StartNew();

        public OperationTimer(string operation)
        {
            m_operation = operation;
        }

        public void Dispose()
        {
            m_watch.Stop();
            Trace.WriteLine(string.Format("{0}: {1} ms", m_operation, m_watch.ElapsedMilliseconds));
        }
    }
}
