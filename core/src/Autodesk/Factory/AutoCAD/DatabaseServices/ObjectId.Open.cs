using System;
using AcDb = Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.DatabaseServices
{
    public partial struct ObjectId<T>
    {
        /// <summary>Opens the object for write in a transaction of its own, runs the function and commits.</summary>
        public R ForWrite<R>(Func<T, R> function) => UseForWrite(function);

        public void ForWrite(Action<T> action) => UseForWrite(action);

        public T this[AcDb.OpenMode mode] => GetObject(mode);
    }
}
