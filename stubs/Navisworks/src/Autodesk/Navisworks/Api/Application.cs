// Stand-in for the Navisworks host's Application (the host itself cannot be had here).
// It keeps the Idle subscribers; RaiseIdle is the host's idle tick, which the host raises when it has
// nothing else to do.
using System;

namespace Autodesk.Navisworks.Api
{
    public static class Application
    {
        public static event EventHandler Idle;

        public static void RaiseIdle()
        {
            Idle?.Invoke(null, EventArgs.Empty);
        }
    }
}
