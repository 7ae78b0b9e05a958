// Stand-in for the AutoCAD runtime API (Autodesk.AutoCAD.Runtime).
using System;
using System.Collections.Generic;
namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>
    /// Wraps a native object pointer. The stand-in has no native objects: a pointer is a handle to a
    /// managed object registered with <see cref="Register"/>.
    /// </summary>
    public abstract class DisposableWrapper : IDisposable
    {
        private static readonly Dictionary<IntPtr, object> s_objects = new Dictionary<IntPtr, object>();
        private static long s_next = 1;
        public static IntPtr Register(object obj)
        {
            var ptr = new IntPtr(s_next++);
            s_objects[ptr] = obj;
            return ptr;
        }
        public static object Create(Type type, IntPtr unmanagedPointer, bool autoDelete)
        {
            if (!s_objects.TryGetValue(unmanagedPointer, out var obj) || !type.IsInstanceOfType(obj))
                throw new Exception(ErrorStatus.InvalidInput);
            return obj;
        }
        public void Dispose() { }
    }
}
