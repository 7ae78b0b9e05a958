/*
 * Declares a slice of Inventor's COM automation interfaces for late-bound use through IDispatch.
 * The server object exposes its Documents collection, software version and a license challenge and
 * response pair. Documents opens a file by full path, and Document reports its type and closes.
 * Members are dispatched by DispId, so each ID, not the declaration order, must match Inventor's
 * type library, while each Guid names the interface.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Inventor
{
    [ComImport, DefaultMember("Type"), TypeIdentifier, Guid("70109AA1-63C1-11D2-B78B-0060B0EC020B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Document
    {
        /// <summary>
        /// DispId 0, together with DefaultMember("Type"), makes Type the default property of
        /// Document.
        /// </summary>
        [DispId(0)]
        ObjectTypeEnum Type
        {
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x3000207)]
        void Close([In] bool SkipSave = false);
    }

    /// <summary>
    /// Extending IEnumerable lets callers walk the collection with foreach.
    /// </summary>
    [ComImport, TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("70109AA2-63C1-11D2-B78B-0060B0EC020B"), DefaultMember("Item")]
    public interface Documents : IEnumerable
    {
        /// <summary>
        /// Open hands back the _Document interface, marshalled as a COM interface pointer, not the
        /// Document interface declared above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x3000302)]
        _Document Open([In, MarshalAs(UnmanagedType.BStr)] string FullDocumentName, [In] bool OpenVisible = true);
    }

    [ComImport, DefaultMember("Type"), TypeIdentifier, Guid("EF42229B-CAC3-488D-BCC4-C992FC7795AE"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface InventorServerObject
    {
        [DispId(0)]
        ObjectTypeEnum Type
        {
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0)]
            get;
        }
        [DispId(0x3000103)]
        Documents Documents
        {
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x3000103)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(0x3000134)]
        SoftwareVersion SoftwareVersion
        {
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x3000134)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// The challenge comes back as a BSTR that is marshalled into a .NET string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x3018601)]
        string LicenseChallenge();
        /// <summary>
        /// The response is passed in as a BSTR marshalled from the given string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x3018602)]
        void LicenseResponse([In, MarshalAs(UnmanagedType.BStr)] string Response);
    }
}
