// The product's own UI-thread helper (missing from the sources), written from its callers: the
// automation methods marshal each call to the UI thread through it, and the add-in deinitializes it
// on shutdown.
using System;
using System.Threading;

namespace Autodesk.Factory.Core.Misc
{
    /// <summary>
    /// Runs calls on the UI thread through the synchronization context of the thread that first used
    /// this class (the host's UI thread, where the add-in starts). Without a context, or after
    /// <see cref="DeInitialize"/>, calls run on the calling thread.
    /// </summary>
    public static class RunInUiThread
    {
        private static SynchronizationContext s_uiContext;

        static RunInUiThread()
        {
            s_uiContext = SynchronizationContext.Current;
        }

        /// <summary>Runs the function on the UI thread and returns its result; its exceptions reach the caller.</summary>
        public static T WrapperInvoke<T>(Func<T> func)
        {
            SynchronizationContext context = s_uiContext;
            if (context == null)
            {
                return func();
            }
            T result = default(T);
            context.Send(_ => result = func(), null);
            return result;
        }

        /// <summary>Runs the action on the UI thread; its exceptions reach the caller.</summary>
        public static void WrapperInvoke(Action action)
        {
            WrapperInvoke<object>(() =>
            {
                action();
                return null;
            });
        }

        /// <summary>Drops the UI thread's context; later calls run on the calling thread.</summary>
        public static void DeInitialize()
        {
            s_uiContext = null;
        }
    }
}
