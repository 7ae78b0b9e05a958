// Stand-in for the AutoCAD host's xref file locks (Autodesk.AutoCAD.ApplicationServices): a plain stand-in, no host program.
using System;
using Autodesk.AutoCAD.DatabaseServices;
namespace Autodesk.AutoCAD.ApplicationServices
{
    /// <summary>Edit lock on an xref's drawing while it is changed in place; the stand-in has no other users to lock out.</summary>
    public class XrefFileLock : IDisposable
    {
        private XrefFileLock(ObjectId xrefBlockId) { XrefBlockId = xrefBlockId; }
        public ObjectId XrefBlockId { get; }
        public static XrefFileLock LockFile(ObjectId xrefBlockId) => new XrefFileLock(xrefBlockId);
        public void Dispose() { }
    }
}
