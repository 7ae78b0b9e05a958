using System;

namespace Autodesk.Factory.DwgUtils
{
    /// <summary>
    /// One context that a ContextSwapper replaces while it lives: the current object, the type
    /// that needs no swap, the replacement, and the setter that makes an object current.
    /// </summary>
    public class ContextSwapperConfiguration
    {
        public object ObjectToCheck { get; set; }

        public Type ExpectedType { get; set; }

        public object ReplacementObject { get; set; }

        public Action<object> SetCurrentContext { get; set; }

        /// <summary>
        /// Set while a ContextSwapper holds this context swapped, so nested swappers leave it.
        /// </summary>
        public bool AlreadySwapped { get; set; }
    }
}
