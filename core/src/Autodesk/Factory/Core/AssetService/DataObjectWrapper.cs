// The product's own drag-and-drop wrapper (missing from the sources), written from its caller (part
// 007's AssetBrowserEventHandler, which hands the result to AssetBrowserForm.DoDragDrop(IStream)):
// a family travels as a stream holding its id (UTF-16 text), which the drop target looks up.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using Autodesk.Factory.Core.AssetService.Objects;

namespace Autodesk.Factory.Core.AssetService
{
    /// <summary>
    /// Turns a family into an OLE stream for drag and drop. The stream holds only the family id as
    /// UTF-16 text, so the drop target has to look the family up by that id.
    /// </summary>
    public static class DataObjectWrapper
    {
        /// <summary>
        /// Encoding.Unicode writes UTF-16 little-endian with no byte-order mark, so a 36-character
        /// Guid string gives 72 bytes.
        /// </summary>
        public static IStream Wrap(Family family) => new ManagedStream(Encoding.Unicode.GetBytes(family.Id.ToString()));

        /// <summary>An OLE stream over a memory stream.</summary>
        private sealed class ManagedStream : IStream
        {
            private readonly MemoryStream m_stream;

            /// <summary>
            /// Position goes back to 0 after the write so that the first Read returns the id from
            /// its start.
            /// </summary>
            public ManagedStream(byte[] data) { m_stream = new MemoryStream(); m_stream.Write(data, 0, data.Length); m_stream.Position = 0; }

            public void Read(byte[] pv, int cb, IntPtr pcbRead)
            {
                int read = m_stream.Read(pv, 0, cb);
                // The count pointers are optional in IStream, so each is written only when the
                // caller passed one.
                if (pcbRead != IntPtr.Zero) Marshal.WriteInt32(pcbRead, read);
            }

            public void Write(byte[] pv, int cb, IntPtr pcbWritten)
            {
                m_stream.Write(pv, 0, cb);
                if (pcbWritten != IntPtr.Zero) Marshal.WriteInt32(pcbWritten, cb);
            }

            public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition)
            {
                // The OLE seek origins 0, 1 and 2 match SeekOrigin Begin, Current and End, so the
                // cast maps them directly.
                long position = m_stream.Seek(dlibMove, (SeekOrigin)dwOrigin);
                if (plibNewPosition != IntPtr.Zero) Marshal.WriteInt64(plibNewPosition, position);
            }

            public void SetSize(long libNewSize) => m_stream.SetLength(libNewSize);

            public void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten)
            {
                // Copies at most what is left after the current position. For example, with 72
                // bytes, position 10 and cb 100, it copies 62.
                var buffer = new byte[Math.Min(cb, m_stream.Length - m_stream.Position)];
                int read = m_stream.Read(buffer, 0, buffer.Length);
                pstm.Write(buffer, read, IntPtr.Zero);
                if (pcbRead != IntPtr.Zero) Marshal.WriteInt64(pcbRead, read);
                if (pcbWritten != IntPtr.Zero) Marshal.WriteInt64(pcbWritten, read);
            }

            /// <summary>
            /// Commit and Revert have nothing to do, because the data lives only in the memory
            /// stream.
            /// </summary>
            public void Commit(int grfCommitFlags) { }
            public void Revert() { }
            public void LockRegion(long libOffset, long cb, int dwLockType) => throw new COMException("Locking not supported", unchecked((int)0x80030100));
            public void UnlockRegion(long libOffset, long cb, int dwLockType) => throw new COMException("Locking not supported", unchecked((int)0x80030100));

            public void Stat(out System.Runtime.InteropServices.ComTypes.STATSTG pstatstg, int grfStatFlag)
            {
                pstatstg = new System.Runtime.InteropServices.ComTypes.STATSTG { type = 2 /* STGTY_STREAM */, cbSize = m_stream.Length };
            }

            /// <summary>
            /// The clone gets its own copy of the bytes at the same position, so reading one does
            /// not move the other.
            /// </summary>
            public void Clone(out IStream ppstm)
            {
                var clone = new ManagedStream(m_stream.ToArray());
                clone.m_stream.Position = m_stream.Position;
                ppstm = clone;
            }
        }
    }
}
