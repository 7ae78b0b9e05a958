/*
 * Holds a settable callback that takes an exception and returns a bool.
 */
using System;

namespace FW
{
    public class IAddInApplicationCli
    {
        public Func<Exception, bool> HandleException;
        /// <summary>
        /// Internal, so only code in this assembly creates instances.
        /// </summary>
        internal IAddInApplicationCli() {}
    }
}
