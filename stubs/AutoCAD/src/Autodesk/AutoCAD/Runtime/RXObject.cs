// Stand-in for the AutoCAD runtime API (Autodesk.AutoCAD.Runtime).
using System;
namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>Runtime-class look-up of the managed wrapper types.</summary>
    public abstract class RXObject : DisposableWrapper
    {
        public static RXClass GetClass(Type type) => RXClass.GetClass(type);
        /// <summary>The wrapper of the object behind the pointer.</summary>
        public static object Create(IntPtr unmanagedPointer, bool autoDelete) => Create(typeof(object), unmanagedPointer, autoDelete);
    }
}
