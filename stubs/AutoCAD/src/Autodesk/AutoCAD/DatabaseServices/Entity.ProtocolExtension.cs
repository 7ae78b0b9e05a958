// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class Entity
    {
        /// <summary>The protocol extension of the class for this entity (curves have a subentity one), as a pointer; zero when none.</summary>
        public IntPtr QueryX(Autodesk.AutoCAD.Runtime.RXClass protocolClass) =>
            this is Curve && protocolClass == Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(AssocPersSubentityIdPE))
                ? Autodesk.AutoCAD.Runtime.DisposableWrapper.Register(new AssocPersSubentityIdPE()) : IntPtr.Zero;
    }
}
