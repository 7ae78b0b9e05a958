/*
 * Managed view of the Inventor Server application object as an IDispatch COM interface. It exposes
 * the version, the license challenge and response pair used by Program, and the object type.
 */
namespace Inventor
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeIdentifier with the Guid gives this embedded interop type its identity, so it matches
    /// the server's interface by Guid rather than by assembly.
    /// </summary>
    [Guid("EF42229B-CAC3-488D-BCC4-C992FC7795AE"), TypeIdentifier, DefaultMember("Type"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface InventorServerObject
    {
        /// <summary>
        /// Each DispId must match the server's dispatch id. InternalCall with
        /// MethodCodeType.Runtime means there is no managed body and calls are routed through COM.
        /// </summary>
        [DispId(50331956)]
        SoftwareVersion SoftwareVersion { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(50331956)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(50431489)]
        string LicenseChallenge();
        [DispId(50431490)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void LicenseResponse([In, MarshalAs(UnmanagedType.BStr)] string Response);
        /// <summary>
        /// DispId 0 is the default dispatch member, matching DefaultMember("Type") on the
        /// interface.
        /// </summary>
        [DispId(0)]
        ObjectTypeEnum Type { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] get; }
    }
}
