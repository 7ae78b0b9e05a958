// Stand-in for the AutoCAD runtime API: the runtime class of a managed wrapper type.
using System;
namespace Autodesk.AutoCAD.Runtime
{
    public class RXObject
    {
        public static RXClass GetClass(Type type) => RXClass.GetClass(type);
    }
}
