/*
 * Declares native entry points, from Win32, COM, C runtime, MFC and ATL functions to add-in
 * framework calls, and adds managed helpers around them. The helpers raise E_POINTER from null
 * checks on COM wrapper pointers, build, compare and release BSTR wrappers, tear down SAFEARRAYs
 * and forward dockable-window events. Initialize needs a GCHandle from AllocateHandle, stores its
 * load-error text there, and raises the count aeh that Cleanup and DomainUnload lower. A
 * reference-counted Monitor object must exist, through InitializeLock, before the 32-entry exit
 * tables are allocated. TRACE is defined so that the Trace.WriteLine call in UnregisterAdp is
 * compiled in.
 */
#define TRACE

using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;

internal static partial class Module1
{
	/// <summary>
	/// FixedAddressValueType keeps each of these statics at one address for the life of the domain,
	/// so native code can hold pointers to them.
	/// </summary>
	[FixedAddressValueType]
	internal static int uninitialized;

	/// <summary>
	/// ResetNativeVtablesProgress sets this back to NotStarted; like the other Progress fields
	/// here, it starts from that value again after a reset.
	/// </summary>
	[FixedAddressValueType]
	internal static b.Progress nativeVtablesProgress;

	/// <summary>
	/// Returned to NotStarted by ResetNativeProgress.
	/// </summary>
	[FixedAddressValueType]
	internal static b.Progress nativeProgress;

	/// <summary>
	/// DomainUnload does its unload work only while this is nonzero, and ResetInitialized sets it
	/// back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int initialized;

	/// <summary>
	/// Cleared to false by ResetDefaultDomainFlag with a plain store.
	/// </summary>
	[FixedAddressValueType]
	internal static bool isDefaultDomain;

	/// <summary>
	/// Returned to NotStarted by ResetPerProcessProgress.
	/// </summary>
	[FixedAddressValueType]
	internal static b.Progress perProcessProgress;

	/// <summary>
	/// Returned to NotStarted by ResetPerAppDomainProgress.
	/// </summary>
	[FixedAddressValueType]
	internal static b.Progress perAppDomainProgress;

	/// <summary>
	/// End marker of the app-domain exit table. _initatexit_app_domain sets it equal to the begin
	/// pointer, which marks the table empty, so it holds an encoded value and not a raw address.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Raw GCHandle value for the lock object, or null when none is stored. GetLockHandle turns it
	/// back into a GCHandle, and SetLockObject nulls it before storing a new object.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* lockHandle;

	/// <summary>
	/// Counts AddLockRef calls that ReleaseLockRef has not yet matched. It restarts at 0 whenever
	/// AddLockRef creates a new lock object.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockRefCount;

	/// <summary>
	/// Capacity of the app-domain exit table in entries: 32 for the 256-byte block, at 8 bytes per
	/// function pointer.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Encoded start of the 256-byte block from AllocHGlobal. It has to go through DecodePointer
	/// before any entry is read or called.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Reverses EncodePointer for the same process, so the exit-table pointers written by
	/// _initatexit_m and _initatexit_app_domain can be used. The ReliabilityContract lets it be
	/// called inside constrained execution regions.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* DecodePointer([In] void* _Ptr);

	/// <summary>
	/// Turns a pointer into a value that only DecodePointer can turn back into a usable address.
	/// Both exit-table setups store their block address only in this encoded form.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	public unsafe static extern void* EncodePointer([In] void* _Ptr);

	/// <summary>
	/// As in the other DllImport declarations here, Cdecl means the caller pops the arguments.
	/// SetLastError = true makes the runtime save the thread's last Win32 error right after the
	/// call, so Marshal.GetLastWin32Error can read it.
	/// </summary>
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CContentBrowserActionData* ConstructContentBrowserActionData(CContentBrowserActionData* p0);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestructContentBrowserActionData(CContentBrowserActionData* p0);

	/// <summary>
	/// Hands an invalid parameter to the C runtime handler, which does not return to the caller.
	/// </summary>
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _invalid_parameter_noinfo_noreturn();

	/// <summary>
	/// Single-argument form. The sized overload delete(void*, ulong) below also takes the block
	/// size, which AssignBstr and ConstructBstr pass as 24.
	/// </summary>
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeleteCharArray(sbyte* p0);

	/// <summary>
	/// Copies p2 bytes from p1 to p0 and returns p0. Unlike memcpy, the two ranges may overlap.
	/// </summary>
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* memmove(void* p0, void* p1, ulong p2);

	/// <summary>
	/// This has no DllImport: MethodImplOptions.Unmanaged with PreserveSig marks a native body that
	/// is called directly, and its int result arrives as returned, never turned into an exception.
	/// A nonzero result means the section was set up; p1 is the spin count and p2 holds the flags.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int InitializeCriticalSectionEx(_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);

	/// <summary>
	/// Releases what InitializeCriticalSectionEx set up. No thread may hold or enter the section
	/// afterwards.
	/// </summary>
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// Fills p2 bytes at p0 with the low byte of p1 and returns p0. Example: p1 = 0x141 writes the
	/// byte 0x41.
	/// </summary>
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* memset(void* p0, int p1, ulong p2);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeleteException(CException* p0);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleaseAtlModule(ATL.aj* p0);

	/// <summary>
	/// Returns a negative, zero or positive value from the first differing byte, compared as
	/// unsigned. It returns zero when p2 is 0.
	/// </summary>
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int memcmp(void* p0, void* p1, ulong p2);

	/// <summary>
	/// Writes the full path of module p0 into buffer p1, which holds p2 characters; a null p0 means
	/// the process executable. It returns the character count without the terminator. A result
	/// equal to p2 means the path was cut short, and 0 means failure, with the error kept in the
	/// saved last-error value.
	/// </summary>
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint GetModuleFileNameW(HINSTANCE__* p0, [Out] char* p1, uint p2);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* NewArray(ulong p0);

	/// <summary>
	/// Returns the character count stored with the BSTR, without the terminator, and 0 for a null
	/// BSTR. Embedded null characters are counted.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern uint SysStringLen([In] char* p0);

	/// <summary>
	/// Frees what the VARIANT holds, such as a BSTR or an interface reference, and sets its type to
	/// VT_EMPTY. DestructComVariant and DestructVariant call it and ignore the HRESULT.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int VariantClear([In][Out] tagVARIANT* p0);

	/// <summary>
	/// The int result comes back as an HRESULT-style code; nothing in this declaration turns a
	/// failure into an exception.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int ExecuteContentBrowserAction(CContentBrowserActionData* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetContentBrowserActionName(CContentBrowserActionData* p0, ATL.CComBSTR* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int DataMediumGetFullFileName(DataMedium* p0, char** p1);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestructMaintainState(AFX_MAINTAIN_STATE2* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern AFX_MODULE_STATE* AfxGetStaticModuleState();

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MAINTAIN_STATE2* ConstructMaintainState([Out] AFX_MAINTAIN_STATE2* p0, [In] AFX_MODULE_STATE* p1);

	/// <summary>
	/// Copies the null-terminated text into a new BSTR. It returns null when p0 is null or memory
	/// runs out, and the result must later be freed with SysFreeString.
	/// </summary>
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* SysAllocString([In] char* p0);

	/// <summary>
	/// Throws and does not return. ThrowHResult relies on this, so its call to AfxThrowOleException
	/// is never reached for E_OUTOFMEMORY.
	/// </summary>
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void AfxThrowMemoryException();

	/// <summary>
	/// Throws an MFC OLE exception that carries the status code p0, and does not return.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern void AfxThrowOleException(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestructContentBuilderAddinApplication([In][Out] CContentBuilderAddinApplication* p0);

	/// <summary>
	/// DestructComBstr calls this with the pointer read from the wrapper's first field.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern void SysFreeString([In] char* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern void FreeCharBuffer(sbyte* p0);

	/// <summary>
	/// Counts wide characters up to the first null, so p0 must point to a terminated string.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern ulong wcslen([In] char* p0);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void DeleteArray([In] void* p0);

	/// <summary>
	/// The result is undefined when the two ranges overlap; memmove handles that case.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* memcpy(void* p0, void* p1, ulong p2);

	/// <summary>
	/// The @ prefix lets the C# keyword new serve as a name. AssignBstr and ConstructBstr call it
	/// for 24 bytes and treat a null result as out of memory.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern void* @new(ulong p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern void ThrowLengthError();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern int __CxxQueryExceptionSize();

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxDetectRethrow(void* p0);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	/// <summary>
	/// Frees a block from the C runtime heap; a null pointer does nothing.
	/// </summary>
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void free(void* p0);

	/// <summary>
	/// Sized array form. p1 must be the size the block was allocated with.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern void DeleteArray(void* p0, ulong p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0, ulong p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegisterCommand(FW.CBaseAddInApplication* p0, [In] char* p1, uint p2, int p3);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegisterCommandById(FW.CBaseAddInApplication* p0, [In] char* p1, uint p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern CommandCategory* GetCommandCategory(FW.CBaseAddInApplication* p0, [In] char* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern CommandCategory* GetDefaultCommandCategory(FW.CBaseAddInApplication* p0);

	/// <summary>
	/// [MarshalAs(UnmanagedType.U1)] sends the final bool as one byte, the size of a native C++
	/// bool, and not as the four-byte BOOL that is the default.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int CreateButtonDefinition(FW.CBaseAddInApplication* p0, [In] char* p1, int p2, int p3, uint p4, uint p5, uint p6, uint p7, [In] CommandCategory* p8, DocumentTypeEnum p9, CommandTypesEnum p10, [MarshalAs(UnmanagedType.U1)] bool p11);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CreateButtonDefinitionFromResource(FW.CBaseAddInApplication* p0, [In] sbyte* p1, int p2, uint p3, uint p4, uint p5, uint p6, uint p7, uint p8, uint p9, [In] CommandCategory* p10, DocumentTypeEnum p11, CommandTypesEnum p12, [MarshalAs(UnmanagedType.U1)] bool p13);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern CommandBar* GetCommandBar(FW.CCommandBar* p0);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern RibbonTab* GetRibbonTab(FW.CRibbonTab* p0);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern HINSTANCE__* GetResourceHandle(FW.CLocalizedWinApp* p0);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern Environment* GetEnvironment(FW.CEnvironment* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern void DestructRibbon(FW.CRibbon* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Ribbon* GetRibbon(FW.CRibbon* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern RibbonPanel* GetRibbonPanel(FW.CRibbonPanel* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern CommandControls* GetRibbonPanelCommandControls(FW.CRibbonPanel* p0);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern CommandControls* GetRibbonPanelSlideoutControls(FW.CRibbonPanel* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern Document* GetCommandDocument(FW.CBaseCommand* p0);

	/// <summary>
	/// Deactivate calls this and the four other Destroy*Wnd functions in a fixed order. None of
	/// them returns anything, so failures cannot be seen there.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void DestroyContentPreviewWnd();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CContentPreviewWnd* GetContentPreviewWnd([MarshalAs(UnmanagedType.U1)][In] bool p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void DestroyPropertiesWnd();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFactoryPropertiesWnd* GetPropertiesWnd([MarshalAs(UnmanagedType.U1)][In] bool p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void DestroyAnnotationSearchWnd();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern CAnnotationSearchWnd* GetAnnotationSearchWnd([MarshalAs(UnmanagedType.U1)][In] bool p0);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void DestroyLayoutBrowserWnd();

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CLayoutBrowserWnd* GetLayoutBrowserWnd([MarshalAs(UnmanagedType.U1)][In] bool p0);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void DestroyContentBrowserWnd();

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern CContentBrowserWnd* GetContentBrowserWnd([MarshalAs(UnmanagedType.U1)][In] bool p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern void AssignString(ATL.fn* p0, [In] char* p1);

	/// <summary>
	/// Raises the array's lock count. Each lock must be matched by SafeArrayUnlock before
	/// SafeArrayDestroy can succeed.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int SafeArrayLock([Out] tagSAFEARRAY* p0);

	/// <summary>
	/// Fails with E_UNEXPECTED when the lock count is already zero. DestroySafeArray stops at that
	/// failure and returns it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SafeArrayUnlock([Out] tagSAFEARRAY* p0);

	/// <summary>
	/// p0 is the element VARTYPE, p1 the number of dimensions and p2 an array of p1 bounds. It
	/// returns null on failure.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern tagSAFEARRAY* SafeArrayCreate(ushort p0, uint p1, [In] tagSAFEARRAYBOUND* p2);

	/// <summary>
	/// Refuses a locked array with DISP_E_ARRAYISLOCKED, which is why DestroySafeArray unlocks the
	/// array first.
	/// </summary>
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int SafeArrayDestroy([In][Out] tagSAFEARRAY* p0);

	/// <summary>
	/// Dimension p1 counts from 1, not 0, and the bound is written to p2.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SafeArrayGetLBound([In] tagSAFEARRAY* p0, uint p1, [Out] int* p2);

	/// <summary>
	/// Example: a one-dimension array with lower bound 0 and five elements reports 4 here, so the
	/// element count is upper minus lower plus one.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int SafeArrayGetUBound([In] tagSAFEARRAY* p0, uint p1, [Out] int* p2);

	/// <summary>
	/// [return: MarshalAs(UnmanagedType.U1)] reads the native result as one byte, so only that byte
	/// decides true or false.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool GetEnvironmentInternalName([Out] ATL.CComBSTR* p0, [In] Environment* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern fm* AssemblyDocumentGetComponentDefinition([In] AssemblyDocument* p0, [Out] fm* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ButtonDefinitionSetEnabled([Out] ButtonDefinitionObject* p0, short p1);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool IsFactoryEnvironmentActive();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool IsFactoryDocumentActive();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern int CommandControlsAddButton([Out] CommandControls* p0, [In] ButtonDefinitionObject* p1, short p2, short p3, [In] char* p4, short p5, [Out] CommandControl** p6);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ButtonDefinitionSetTooltip([Out] ButtonDefinitionObject* p0, [In] char* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern fc* UserInterfaceManagerGetCommandControls([In] UserInterfaceManager* p0, [Out] fc* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HINSTANCE__* AfxLoadLibrary([In] char* p0);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleaseStringBuffer(ATL.fn* p0, int p1);

	/// <summary>
	/// Cuts the last path element in place and keeps the folder. Example: C:\a\b.dll becomes C:\a.
	/// It returns nonzero only when something was removed.
	/// </summary>
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int PathRemoveFileSpecW([In][Out] char* p0);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern char* GetStringBuffer(ATL.fn* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern int ViewGetDocument([In] View* p0, [Out] Document** p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern fj* ConstructAddInSitePtr([Out] fj* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern eo* ApplicationGetActiveDocument([In] Application* p0, [Out] eo* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern int CommandManagerGetActiveCommand([In] CommandManager* p0, [Out] char** p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ViewSetWidth([In] View* p0, int p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ViewGetWidth([In] View* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ViewGetHeight([In] View* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ViewSetWindowState([In] View* p0, WindowsSizeEnum p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern WindowsSizeEnum ViewGetWindowState([In] View* p0);

	/// <summary>
	/// Fills p1 with the window's bounds in screen coordinates and returns 0 on failure.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int GetWindowRect([In] HWND__* p0, [Out] tagRECT* p1);

	/// <summary>
	/// Returns null when p0 has no parent or owner window, or when the call fails.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HWND__* GetParent([In] HWND__* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern CWnd* WndFromHandle([In] HWND__* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ViewGetHWnd([In] View* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern fl* ApplicationGetTransientObjects([In] Application* p0, [Out] fl* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int CommandBarAddButton([In] FW.CCommandBar* p0, [In] ButtonDefinitionObject* p1, int p2, [Out] CommandBarControl** p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern fh* ControlDefinitionsGetItem([In] ControlDefinitions* p0, [Out] fh* p1, [In] _variant_t* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern fb* CommandManagerGetControlDefinitions([In] CommandManager* p0, [Out] fb* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern int ControlDefinitionsGetItemRaw([In] ControlDefinitions* p0, [In] tagVARIANT* p1, [Out] ControlDefinition** p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CommandManagerGetControlDefinitionsRaw([In] CommandManager* p0, [Out] ControlDefinitions** p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ApplicationGetCommandManagerRaw([In] Application* p0, [Out] CommandManager** p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern int CommandControlSetName([In] CommandControl* p0, [In] char* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern int CommandControlsAddButtonPopup([Out] CommandControls* p0, [In] ButtonDefinitionObject* p1, [In] ObjectCollection* p2, short p3, short p4, [In] char* p5, short p6, [Out] CommandControl** p7);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ObjectCollectionAdd([In] ObjectCollection* p0, [In] IDispatch* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CreateObjectCollection([Out] ObjectCollection** p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern fc* RibbonPanelGetCommandControlsPtr([In] RibbonPanel* p0, [Out] fc* p1);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RibbonActivateTab(FW.CRibbon* p0, [In] char* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern int EnvironmentManagerGetCurrent([In] EnvironmentManager* p0, [Out] Environment** p1, [In] char** p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern int AssemblyDocumentGetEnvironmentManager([In] AssemblyDocument* p0, [Out] EnvironmentManager** p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int EnvironmentGetAdditionalRibbonTabs([In] Environment* p0, [Out] tagVARIANT* p1);

	/// <summary>
	/// Allocates a full, separate copy in *p1, which the caller must later destroy on its own.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int SafeArrayCopy([In] tagSAFEARRAY* p0, [Out] tagSAFEARRAY** p1);

	/// <summary>
	/// Writes the element VARTYPE of the array to p1; it fails for arrays created without type
	/// information.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int SafeArrayGetVartype([In] tagSAFEARRAY* p0, [Out] ushort* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int EnvironmentSetDefaultRibbonTab([In] Environment* p0, [In] char* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int EnvironmentSetInheritAllRibbonTabs([In] Environment* p0, short p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int CreateCommandBar([In] FW.CCommandBar* p0, uint p1, [In] char* p2, [MarshalAs(UnmanagedType.U1)][In] bool p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int FindCommandBar([In] FW.CCommandBar* p0, [In] char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern void DestructCommandBar(FW.CCommandBar* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern FW.CCommandBar* ConstructCommandBar([In] FW.CCommandBar* p0, [In] FW.IAddInApplication* p1);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int CreateEnvironment([In] FW.CEnvironment* p0, uint p1, [In] char* p2, uint p3, [MarshalAs(UnmanagedType.U1)][In] bool p4);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool HasEnvironment();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int RibbonTabAddPanel([Out] FW.CRibbonTab* p0, uint p1, [In] char* p2, [In] char* p3, [In] char* p4, short p5, [In] FW.CRibbonPanel* p6);

	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int RibbonPanelAddSplitButton([Out] FW.CRibbonPanel* p0, [In] char* p1, [In] std.eq* p2, [In] char* p3, short p4, short p5, [In] char* p6, short p7);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RibbonPanelAddButton([Out] FW.CRibbonPanel* p0, [In] char* p1, [In] char* p2, short p3, short p4, [In] char* p5, short p6);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int RibbonPanelAddLargeButton([In] FW.CRibbonPanel* p0, [In] ButtonDefinitionObject* p1, short p2, [In] char* p3, short p4, [In] char* p5, short p6);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int RibbonPanelAddComboBox([Out] FW.CRibbonPanel* p0, [In] ComboBoxDefinitionObject* p1, [In] char* p2, short p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern void ComboBoxDefinitionGetInternalName([In] ComboBoxDefinitionObject* p0, [Out] _bstr_t* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RibbonPanelAddButtonPopup([Out] FW.CRibbonPanel* p0, [In] std.eq* p1, short p2, short p3, [In] char* p4, short p5, [In] char* p6, [MarshalAs(UnmanagedType.U1)][In] bool p7);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RibbonPanelSetDisplayName([Out] RibbonPanel* p0, [In] char* p1);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RibbonPanelAddLargeButton([Out] FW.CRibbonPanel* p0, [In] char* p1, short p2, [In] char* p3, short p4, [In] char* p5, short p6);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int RibbonPanelAddButton([Out] FW.CRibbonPanel* p0, [In] ButtonDefinitionObject* p1, [In] char* p2, short p3, short p4, [In] char* p5, short p6);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int RibbonPanelAddSplitButtonWithDefinition([Out] FW.CRibbonPanel* p0, [In] ButtonDefinitionObject* p1, [In] std.eq* p2, [In] char* p3, short p4, short p5, [In] char* p6, short p7);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RibbonTabAddPanel([Out] FW.CRibbonTab* p0, uint p1, [In] char* p2, [In] char* p3, [In] FW.CRibbonPanel* p4);

	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int AttachRibbonPanel([In] FW.CRibbonPanel* p0, [In] RibbonPanel* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int RibbonTabFindPanel([Out] FW.CRibbonTab* p0, [In] char* p1, [Out] RibbonPanel** p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestructRibbonPanel([Out] FW.CRibbonPanel* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern FW.CRibbonPanel* ConstructRibbonPanel([Out] FW.CRibbonPanel* p0, [In] FW.IAddInApplication* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RibbonTabGetInternalName([Out] RibbonTab* p0, [In][Out] _bstr_t* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int RibbonCreateTab([Out] FW.CRibbon* p0, uint p1, [In] char* p2, [In] char* p3, [In] char* p4, short p5, short p6, [MarshalAs(UnmanagedType.U1)][In] bool p7, [In] FW.CRibbonTab* p8);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int AttachRibbonTab([In] FW.CRibbonTab* p0, [Out] RibbonTab* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern eu* RibbonFindTab([Out] FW.CRibbon* p0, [In] eu* p1, [In] char* p2);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestructRibbonTab([In][Out] FW.CRibbonTab* p0);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern FW.CRibbonTab* ConstructRibbonTab([In][Out] FW.CRibbonTab* p0, [In] FW.IAddInApplication* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int RibbonCreateSimpleTab([Out] FW.CRibbon* p0, [In] char* p1, short p2, short p3, [In] char* p4, short p5);

	/// <summary>
	/// OnDockableWindowShow forwards here with its own arguments. p3 is marked In and Out, so the
	/// handling code is both read and written through it.
	/// </summary>
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void HandleDockableWindowShow([In] DockableWindow* p0, EventTimingEnum p1, [In] NameValueMap* p2, [In][Out] HandlingCodeEnum* p3);

	/// <summary>
	/// OnDockableWindowHide forwards here in the same argument order.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern void HandleDockableWindowHide([In] DockableWindow* p0, EventTimingEnum p1, [In] NameValueMap* p2, [In][Out] HandlingCodeEnum* p3);

	/// <summary>
	/// OnDockableWindowHelp forwards here. This form takes no EventTimingEnum.
	/// </summary>
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void HandleDockableWindowHelp([In] DockableWindow* p0, [In] NameValueMap* p1, [In][Out] HandlingCodeEnum* p2);

	/// <summary>
	/// p1 is a length in bytes, not characters. The bytes are copied as they are and a terminator
	/// is added after them.
	/// </summary>
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern char* SysAllocStringByteLen(sbyte* p0, uint p1);

	/// <summary>
	/// Byte length of the BSTR without the terminator. For text made by SysAllocString it is twice
	/// SysStringLen; for example, three characters give 6.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern uint SysStringByteLen([In] char* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern int EnvironmentGetInternalName([In] Environment* p0, [Out] char** p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern int ObjectsEnumeratorGetItem([In] ObjectsEnumerator* p0, int p1, [Out] IDispatch** p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ObjectsEnumeratorGetCount([In] ObjectsEnumerator* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int ControlDefinitionsExecute([In] FW.CControlDefinitions* p0, [In] NameValueMap* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int EnvironmentListRemove([In] EnvironmentList* p0, int p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int EnvironmentListAdd([In] EnvironmentList* p0, [In] Environment* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ez* EnvironmentListGetItem([In] EnvironmentList* p0, [Out] ez* p1, int p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern int EnvironmentListGetCount([In] EnvironmentList* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int EnvironmentSetDefaultTab([In] FW.CEnvironment* p0, [In] char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestructEnvironment([In] FW.CEnvironment* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern FW.CEnvironment* ConstructEnvironment([Out] FW.CEnvironment* p0, [In] FW.IAddInApplication* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ex* UserInterfaceManagerGetDockableWindows([In] UserInterfaceManager* p0, [Out] ex* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern Application* GetApplication();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int CreateDockableWindow([In] CDockableWindow* p0);

	/// <summary>
	/// Clears p0 before copying, so p0 must already hold a valid VARIANT and not raw memory.
	/// Content held by p1, such as a BSTR, is duplicated and not shared.
	/// </summary>
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int VariantCopy([In][Out] tagVARIANT* p0, [In] tagVARIANT* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ApplicationGetActiveDocumentRaw([In] Application* p0, [Out] Document** p1);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void PumpMessages();

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern _bstr_t* EnvironmentGetInternalNameBstr([In] Environment* p0, [Out] _bstr_t* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern sbyte* ConvertBstrToString([In] char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int OnEnvironmentChange([In] FW.CBaseAddInApplication* p0, [In] Environment* p1, EnvironmentStateEnum p2, EventTimingEnum p3, [In] NameValueMap* p4, [In][Out] HandlingCodeEnum* p5);

	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int RibbonSetTabVisible([In] FW.CRibbon* p0, [In] char* p1, short p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int RibbonRemoveTab([Out] FW.CRibbon* p0, [In] char* p1);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern FW.CRibbon* ConstructRibbon([Out] FW.CRibbon* p0, [In] FW.IAddInApplication* p1);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool IsFactoryDocument([In] Document* p0, [In][MarshalAs(UnmanagedType.U1)] bool p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[return: MarshalAs(UnmanagedType.U1)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern bool IsFactoryDocumentPtr([In] eo* p0);

	/// <summary>
	/// Converts p1 to the type p3 and stores the result in p0, with p2 holding the conversion
	/// flags. p0 and p1 may be the same VARIANT.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int VariantChangeType([Out] tagVARIANT* p0, [In] tagVARIANT* p1, ushort p2, ushort p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern int NameValueMapGetValue([In] NameValueMap* p0, [In][Out] tagVARIANT* p1, [In] tagVARIANT* p2);

	/// <summary>
	/// Sets the type to VT_EMPTY without freeing anything, so it belongs only on fresh memory. On a
	/// VARIANT that holds data it drops the data without releasing it.
	/// </summary>
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void VariantInit(tagVARIANT* p0);

	/// <summary>
	/// Returns nonzero when a message was found. p4 decides whether the message is removed from the
	/// queue, and p2 and p3 bound the message range, with both 0 meaning all messages.
	/// </summary>
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int PeekMessageW(tagMSG* p0, HWND__* p1, uint p2, uint p3, uint p4);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RibbonTabPutVisible([In][Out] RibbonTab* p0, short p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern void RibbonTabPutEnabled([In][Out] RibbonTab* p0, short p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int GetDocumentFileName([Out] Document* p0, [Out] ATL.ft* p1);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void DestructDocumentDirtySuppressor([Out] DocumentDirtySuppressor* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern DocumentDirtySuppressor* ConstructDocumentDirtySuppressor([In][Out] DocumentDirtySuppressor* p0, [In] Document* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool IsUserInteractionAllowed();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern en* RibbonsGetItem([In] Ribbons* p0, [Out] en* p1, [In] _variant_t* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern ey* ApplicationGetUserInterfaceManager([In] Application* p0, [Out] ey* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ew* UserInterfaceManagerGetRibbons([In] UserInterfaceManager* p0, [Out] ew* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern short RibbonTabGetVisible([In] RibbonTab* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern int RibbonTabSetVisible([In] RibbonTab* p0, short p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern ev* RibbonGetTabs([In] Ribbon* p0, [Out] ev* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern eu* RibbonTabsGetItem([In] RibbonTabs* p0, [Out] eu* p1, [In] _variant_t* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern short RibbonGetIsContextual([In] Ribbon* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern short ApplicationGetReady([In] Application* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void ContentBrowserOnProjectChanged([In] CContentBrowserWnd* p0, [In] DesignProject* p1, EventTimingEnum p2, [In] NameValueMap* p3, [In][Out] HandlingCodeEnum* p4);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern void RefreshContentBrowser();

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int DocumentGetFullFileName([In] Document* p0, [Out] char** p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern _bstr_t* CommandManagerGetActiveCommandName([In] CommandManager* p0, [Out] _bstr_t* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern fg* ApplicationGetCommandManager([In] Application* p0, [Out] fg* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern eo* GetActiveFactoryDocument(eo* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool IsAssemblyDocument([In] eo* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ApplicationGetActiveEditObject([In] Application* p0, [Out] IDispatch** p1);

	/// <summary>
	/// Runtime helper for C++ dynamic_cast: p0 is the object, p1 its vtable offset, and p2 and p3
	/// the source and target type descriptors. A nonzero p4 makes a failed cast throw instead of
	/// returning null.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* __RTDynamicCast([In] void* p0, int p1, [In] void* p2, [In] void* p3, int p4);

	/// <summary>
	/// SetDesignApplication is the caller shown here; it passes only the design-application
	/// pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void AssignDesignApplication([In] FW.IDesignApplication* p0);

	/// <summary>
	/// Deactivate returns this HRESULT as its own result, after all five windows are destroyed.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int DeactivateBaseAddIn([In] FW.CBaseAddInApplication* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int ControlDefinitionsExecuteCommand([Out] FW.CControlDefinitions* p0, [In] char* p1, [MarshalAs(UnmanagedType.U1)][In] bool p2, [MarshalAs(UnmanagedType.U1)][In] bool p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool FileManagerFileExists([In] FW.CFileManager* p0, [In] char* p1);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool ConfigurationManagerLoad([In] FW.CConfigurationManager* p0, [In] char* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern StatusEnum ApplicationGetStatus([In] Application* p0);

	/// <summary>
	/// Shows a modal message box with the given text, style flags and help context ID, and returns
	/// the ID of the button the user pressed.
	/// </summary>
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int AfxMessageBox([In] char* p0, uint p1, uint p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern char* GetStringBufferDefault(ATL.fn* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool GetVersionNumbers([Out] int* p0, [Out] int* p1, [Out] int* p2, [Out] int* p3, [Out] int* p4);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void DestructAppStateManager([Out] FW.CAddInAppStateManager* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern FW.CAddInAppStateManager* ConstructAppStateManager([Out] FW.CAddInAppStateManager* p0, [In] FW.IAddInApplication* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int ActivateBaseAddIn([In] FW.CBaseAddInApplication* p0, [In] IDispatch* p1, short p2, short p3, short p4, short p5, short p6);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern void DestructBaseAddIn([Out] FW.CBaseAddInApplication* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern FW.CBaseAddInApplication* ConstructBaseAddIn([In][Out] FW.CBaseAddInApplication* p0);

	/// <summary>
	/// Returns VARCMP_LT, VARCMP_EQ or VARCMP_GT (0, 1 or 2) and not a signed difference. p2 is the
	/// locale and p3 holds the comparison flags.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int VarBstrCmp([In] char* p0, [In] char* p1, uint p2, uint p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int LoadString([Out] ATL.ft* p0, HINSTANCE__* p1, uint p2);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int LoadString([Out] ATL.ft* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.ft* ConstructString([Out] ATL.ft* p0, [In] char* p1);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestructString([In][Out] ATL.ft* p0);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ATL.ft* ConstructString([In][Out] ATL.ft* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern char* ConvertStringToBstr([In] sbyte* p0);

	/// <summary>
	/// Throws a _com_error that carries p0 and does not return. Because of this, the IsNotNull,
	/// IsNull and DereferenceCommandManager helpers never read past the raise, and the bstr helpers
	/// never return a null wrapper.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _com_issue_error(int p0);

	/// <summary>
	/// Counts bytes up to the first null, so p0 must point to a terminated string.
	/// </summary>
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ulong strlen([In] sbyte* p0);

	/// <summary>
	/// Raises a C++ exception for object p0, described by the throw information p1, and does not
	/// return.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void _CxxThrowException([In] void* p0, [In] _s__ThrowInfo* p1);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.IAtlStringMgr* GetDefaultStringManager([In][Out] ATL.ft* p0);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.ft* ConstructString([In][Out] ATL.ft* p0, [In][Out] ATL.IAtlStringMgr* p1);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ConcatenateStrings([In] ATL.fn* p0, [In] char* p1, int p2, [In] char* p3, int p4);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int GetStringLength([In][Out] ATL.fn* p0);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestructFilePath([In] CFilePath* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern CFilePath* ConstructFilePath([Out] CFilePath* p0, [In] char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void InitializeLogging();

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int GetLanguageId();

	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern FW.MeasureSystemEnum GetMeasureSystem();

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void RegisterAddInApplication([In] FW.IAddInApplication* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void UnregisterAddInApplication([In] FW.IAddInApplication* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern fj* AddInSiteGetApplication([In] ApplicationAddInSite* p0, [Out] fj* p1);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetApplication([In][Out] Application* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal unsafe static extern ATL.CAtlComModule* ConstructAtlComModule([Out] ATL.CAtlComModule* p0);

	/// <summary>
	/// Returns null on success and the original handle on failure.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern void* LocalFree(void* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* _getFiberPtrId();

	/// <summary>
	/// Runs exit-time handlers and static destructors but leaves the process running.
	/// DefaultDomainExit calls it only when aej is set.
	/// </summary>
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void _cexit();

	/// <summary>
	/// Suspends the calling thread for p0 milliseconds; 0 gives up the rest of the current time
	/// slice.
	/// </summary>
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void Sleep(uint p0);

	/// <summary>
	/// Ends the process at once, without running exit handlers.
	/// </summary>
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void abort();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal static extern void __security_init_cookie();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int __FrameUnwindFilter([In] _EXCEPTION_POINTERS* p0);

	[DllImport(" ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void terminate();

	/// <summary>
	/// Works with _Init_thread_lock, _Init_thread_unlock and _Init_thread_notify to coordinate
	/// one-time initialization across threads. p0 is a timeout in milliseconds.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool _Init_thread_wait(uint p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal static extern void _Init_thread_notify();

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_unlock();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal static extern void _Init_thread_lock();

	/// <summary>
	/// Empty body, so calling it releases nothing held through p.
	/// </summary>
	internal unsafe static void DestroyStringValue(std.al* p)
	{
	}

	/// <summary>
	/// Empty body; the buffer at p is left as it is.
	/// </summary>
	internal unsafe static void DestroyStringBuffer(std.an._Bxty* p)
	{
	}

	/// <summary>
	/// Reinterprets p as a CFactoryAddInServer pointer at the same address, with no offset
	/// adjustment, and hands it to agj.
	/// </summary>
	internal unsafe static void DestroyAddInServerObject(ATL.aq* p)
	{
		agj((CFactoryAddInServer*)p);
	}

	/// <summary>
	/// Each of InitializeGuid1 to InitializeGuid4 writes one separate field, so the four can run in
	/// any order.
	/// </summary>
	internal static void InitializeGuid4()
	{
		// These GUID fields are reset to GUID_NULL at startup.
		lm = GUID_NULL;
	}

	internal static void InitializeGuid3()
	{
		lk = GUID_NULL;
	}

	internal static void InitializeGuid2()
	{
		li = GUID_NULL;
	}

	internal static void InitializeGuid1()
	{
		lg = GUID_NULL;
	}

	/// <summary>
	/// Empty body, so nothing inside the critical section at p is released by this call.
	/// </summary>
	internal unsafe static void DestructComCriticalSection(ATL.CComCriticalSection* p)
	{
	}

	/// <summary>
	/// Empty body; p is not read.
	/// </summary>
	internal unsafe static void DestructComObjectRootBase(ATL.CComObjectRootBase* p)
	{
	}

	/// <summary>
	/// The cast reads p as a VARIANT starting at its first byte. The HRESULT from VariantClear is
	/// discarded, so a failed clear goes unseen.
	/// </summary>
	internal unsafe static void DestructComVariant(ATL.CComVariant* p)
	{
		// The VARIANT is cleared in place, which releases whatever it holds.
		VariantClear((tagVARIANT*)p);
	}

	/// <summary>
	/// Does no work and always returns 0.
	/// </summary>
	internal static int _AfxInitManaged()
	{
		return 0;
	}

	/// <summary>
	/// Never returns normally, because both MFC throw functions raise. Example: hr = 0x80004005
	/// skips the first branch and goes to AfxThrowOleException(hr), while hr = 0x8007000E ends in
	/// AfxThrowMemoryException.
	/// </summary>
	internal static void ThrowHResult(int hr)
	{
		// This code is E_OUTOFMEMORY, which raises an MFC memory exception. All other codes raise
		// an OLE exception carrying the HRESULT.
		if (hr == -2147024882)
		{
			AfxThrowMemoryException();
		}
		AfxThrowOleException(hr);
	}

	/// <summary>
	/// The field is not cleared after freeing, so the wrapper must not be freed or read again
	/// afterwards.
	/// </summary>
	internal unsafe static void DestructComBstr(ATL.CComBSTR* p)
	{
		// The BSTR pointer is the first field; SysFreeString accepts null.
		SysFreeString(*(char**)p);
	}

	/// <summary>
	/// All parameters are ignored, including the HandlingCode pointer, which keeps whatever value
	/// the caller set.
	/// </summary>
	internal unsafe static int OnDocumentEventDefault(IUtilApplicationEventsHandler* p, short A_0, Document* A_1, char* A_2, EventTimingEnum A_3, NameValueMap* A_4, HandlingCodeEnum* A_5)
	{
		// These default handlers return E_NOTIMPL, which tells the caller the event is not handled
		// here.
		return -2147467263;
	}

	/// <summary>
	/// Gives the same E_NOTIMPL result as OnDocumentEventDefault; the view and context are not
	/// read.
	/// </summary>
	internal unsafe static int OnViewEventDefault(IUtilApplicationEventsHandler* p, View* A_0, EventTimingEnum A_1, NameValueMap* A_2, HandlingCodeEnum* A_3)
	{
		return -2147467263;
	}

	/// <summary>
	/// p and the command ID are ignored, and the result is always E_NOTIMPL.
	/// </summary>
	internal unsafe static int OnActivateCommandDefault(IUtilUserInputEventsHandler* p, CommandIDEnum A_0)
	{
		return -2147467263;
	}

	/// <summary>
	/// Gives the same E_NOTIMPL result as OnActivateCommandDefault, for the end of a command.
	/// </summary>
	internal unsafe static int OnTerminateCommandDefault(IUtilUserInputEventsHandler* p, CommandIDEnum A_0)
	{
		return -2147467263;
	}

	/// <summary>
	/// None of the selection, device or point arguments is read, and the result is always
	/// E_NOTIMPL.
	/// </summary>
	internal unsafe static int OnSelectDefault(IUtilUserInputEventsHandler* p, ObjectsEnumerator* A_0, SelectionDeviceEnum A_1, Point* A_2, Point2d* A_3, View* A_4)
	{
		return -2147467263;
	}

	/// <summary>
	/// The pointer is passed on to DeactivateBaseAddIn by reinterpreting it, with no offset
	/// adjustment.
	/// </summary>
	internal unsafe static int Deactivate([In][Out] CFactoryAddinApplication* p)
	{
		// The dockable windows are destroyed before the UI thread helper is deinitialized and
		// before the base add-in is deactivated, so no window is still alive when the base add-in
		// shuts down.
		DestroyContentBrowserWnd();
		DestroyPropertiesWnd();
		DestroyContentPreviewWnd();
		DestroyAnnotationSearchWnd();
		DestroyLayoutBrowserWnd();
		// This runs after all five windows are gone and before the base deactivation. An exception
		// here propagates and skips DeactivateBaseAddIn.
		global::Autodesk.Factory.Core.Misc.RunInUiThread.DeInitialize();
		// The HRESULT from the base deactivation is passed on unchanged; failures while destroying
		// the windows above are not reported.
		return DeactivateBaseAddIn((FW.CBaseAddInApplication*)p);
	}

	/// <summary>
	/// p is not read; only A_0 is passed to AssignDesignApplication.
	/// </summary>
	internal unsafe static void SetDesignApplication([In][Out] CFactoryAddinApplication* p, FW.IDesignApplication* A_0)
	{
		AssignDesignApplication(A_0);
	}

	/// <summary>
	/// ahx gets the add-in pointer unchanged. An exception from it propagates to the caller and is
	/// not turned into an HRESULT.
	/// </summary>
	internal unsafe static int OnReady(CFactoryAddinApplication* p)
	{
		// This always returns S_OK, whatever the call above does.
		ahx(p);
		return 0;
	}

	/// <summary>
	/// Help events carry no before/after timing, so unlike Show and Hide no EventTimingEnum is
	/// forwarded. p is not read.
	/// </summary>
	internal unsafe static int OnDockableWindowHelp([In][Out] CFactoryAddinApplication* p, [In][Out] DockableWindow* pDockableWindow, [Out] NameValueMap* Context, [Out] HandlingCodeEnum* HandlingCode)
	{
		// These event forwarders always return S_OK; any handling result reaches the host only
		// through HandlingCode.
		HandleDockableWindowHelp(pDockableWindow, Context, HandlingCode);
		return 0;
	}

	/// <summary>
	/// p is not read. The window, timing, context and handling-code pointer go to
	/// HandleDockableWindowHide in the same order.
	/// </summary>
	internal unsafe static int OnDockableWindowHide(CFactoryAddinApplication* p, [In][Out] DockableWindow* pDockableWindow, EventTimingEnum BeforeOrAfter, [Out] NameValueMap* Context, [Out] HandlingCodeEnum* HandlingCode)
	{
		HandleDockableWindowHide(pDockableWindow, BeforeOrAfter, Context, HandlingCode);
		return 0;
	}

	/// <summary>
	/// Same forwarding as OnDockableWindowHide, to the Show handler.
	/// </summary>
	internal unsafe static int OnDockableWindowShow([In][Out] CFactoryAddinApplication* p, [In][Out] DockableWindow* pDockableWindow, EventTimingEnum BeforeOrAfter, [Out] NameValueMap* Context, [Out] HandlingCodeEnum* HandlingCode)
	{
		HandleDockableWindowShow(pDockableWindow, BeforeOrAfter, Context, HandlingCode);
		return 0;
	}

	/// <summary>
	/// The HRESULT from DestroySafeArray is discarded. If the unlock or the destroy fails, the
	/// wrapper still holds the array pointer afterwards.
	/// </summary>
	internal unsafe static void DestructSafeArray(ATL.el* p)
	{
		DestroySafeArray(p);
	}

	/// <summary>
	/// Passes the same pointer to amn.
	/// </summary>
	internal unsafe static void DestructVector(std.eq* p)
	{
		amn(p);
	}

	/// <summary>
	/// The wrapper's first eight bytes are read as the interface pointer. Example: IsNotNull(p, 0)
	/// returns false when that field is 0 and true for any other value, while IsNotNull(p, 1)
	/// raises before the field is read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotNull(es* p, int @null)
	{
		// A nonzero second argument raises E_POINTER through _com_issue_error. Otherwise this
		// tests whether the wrapped interface pointer in the first field is set.
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)p != 0L;
	}

	/// <summary>
	/// Same check as the es overload; only the wrapper type differs.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotNull([In][Out] et* p, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)p != 0L;
	}

	/// <summary>
	/// Same check again, for the ep wrapper.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotNull(ep* p, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)p != 0L;
	}

	/// <summary>
	/// Same check again, for the fe wrapper.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotNull([In][Out] fe* p, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)p != 0L;
	}

	/// <summary>
	/// Returns the stored interface pointer itself and adds no reference, so the caller does not
	/// own a reference from this call.
	/// </summary>
	internal unsafe static CommandManager* DereferenceCommandManager(fg* p)
	{
		// A null interface pointer raises E_POINTER instead of being returned to the caller.
		ulong num = (ulong)(*(long*)p);
		if (num == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (CommandManager*)(void*)num;
	}

	/// <summary>
	/// Same check as the other IsNotNull overloads, for the eo wrapper.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotNull(eo* p, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)p != 0L;
	}

	/// <summary>
	/// Empty body; p is not read.
	/// </summary>
	internal unsafe static void DestroyStringAllocator(std.ak* p)
	{
	}

	/// <summary>
	/// Because the array is unlocked first, this expects an array that was locked once. Example: if
	/// the array was never locked, SafeArrayUnlock returns E_UNEXPECTED, the destroy is skipped,
	/// and that code is returned with the pointer kept.
	/// </summary>
	internal unsafe static int DestroySafeArray([In][Out] ATL.el* p)
	{
		int result = 0;
		// An array that is already null is left alone and returns 0. The destroy runs only after a
		// successful unlock, and the field is cleared only after a successful destroy; on failure
		// the pointer and the HRESULT are kept.
		ulong num = (ulong)(*(long*)p);
		if (num != 0L)
		{
			result = SafeArrayUnlock((tagSAFEARRAY*)num);
			if (result >= 0)
			{
				// The array pointer is read again from the field; it holds the same value as num
				// at this point.
				result = SafeArrayDestroy(*(tagSAFEARRAY**)p);
				if (result >= 0)
				{
					*(long*)p = 0L;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Only the single block addressed by the first field of p goes to ags, and that field keeps
	/// its old value afterwards.
	/// </summary>
	internal unsafe static void FreeListHead(std.fq* p)
	{
		// Nodes are 48 bytes and freed one at a time; pointer arrays are freed in units of 8 bytes
		// each.
		ags(*(void**)p, 1uL, 48uL);
	}

	internal unsafe static void DestroyNarrowStringBuffer(std.am._Bxty* p)
	{
	}

	/// <summary>
	/// The element size is 8, the size of one char* in a 64-bit process. Example: _Count = 4
	/// describes 32 bytes. p is not read.
	/// </summary>
	internal unsafe static void DeallocatePointers(std.fs* p, char** _Ptr, ulong _Count)
	{
		ags((void*)_Ptr, _Count, 8uL);
	}

	/// <summary>
	/// Reinterprets p as the pointer allocator at the same address; no object is created.
	/// </summary>
	internal unsafe static std.fs* GetPointerAllocator(std.fo* p)
	{
		return (std.fs*)p;
	}

	/// <summary>
	/// Copies the first eight-byte field of p into result and returns result, so the iterator holds
	/// the pointer stored in that field.
	/// </summary>
	internal unsafe static std.ej* GetListBegin(std.er* p, std.ej* result)
	{
		*(long*)result = *(long*)p;
		return result;
	}

	/// <summary>
	/// Example: _Count = 3 describes 3 × 48 = 144 bytes, passed to ags as a count and a size. p is
	/// not read.
	/// </summary>
	internal unsafe static void DeallocateNodes(std.fx* p, std.fu* _Ptr, ulong _Count)
	{
		ags((void*)_Ptr, _Count, 48uL);
	}

	/// <summary>
	/// Reinterprets p as the node allocator at the same address, as GetPointerAllocator does.
	/// </summary>
	internal unsafe static std.fx* GetNodeAllocator(std.fq* p)
	{
		return (std.fx*)p;
	}

	/// <summary>
	/// The flag comes first here, while IsNotNull takes it second. Example: IsNull(0, p) returns
	/// true when the wrapper's first field is 0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNull(int @null, [In][Out] ez* p)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		// This is the inverse of IsNotNull: true when the wrapped pointer is zero, with the same
		// E_POINTER raise for a nonzero flag.
		return (byte)(*(long*)p == 0L ? 1 : 0) != 0;
	}

	/// <summary>
	/// Same check as the ez overload, for the fj wrapper.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNull(int @null, fj* p)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return (byte)(*(long*)p == 0L ? 1 : 0) != 0;
	}

	/// <summary>
	/// Same check again, for the fl wrapper.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNull(int @null, fl* p)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return (byte)(*(long*)p == 0L ? 1 : 0) != 0;
	}

	internal static long Distance(std.ej _First, std.ej _Last)
	{
		// The tag is a default empty value; its type chooses how aoq is called, and its contents
		// carry nothing.
		std.input_iterator_tag inputIterator_tag = default(std.input_iterator_tag);
		// An input-iterator tag is passed, so the distance is counted by stepping from first to
		// last.
		return aoq(_First, _Last, inputIterator_tag);
	}

	/// <summary>
	/// Same null check as the other IsNotNull overloads, for the eu wrapper.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotNull(eu* p, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)p != 0L;
	}

	/// <summary>
	/// Returns its argument unchanged, since a raw pointer has nothing to convert.
	/// </summary>
	internal unsafe static char** UnfancyPointer(char** _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Empty body; a char* element has no destructor to run, and nothing is freed.
	/// </summary>
	internal unsafe static void DestroyPointer(std.fs* p, char** _Ptr)
	{
	}

	/// <summary>
	/// Same null check again, for the fh wrapper.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotNull([In][Out] fh* p, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)p != 0L;
	}

	/// <summary>
	/// Same null check again, for the fm wrapper.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotNull(fm* p, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)p != 0L;
	}

	/// <summary>
	/// Same null check again, for the af wrapper.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotNull(af* p, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)p != 0L;
	}

	/// <summary>
	/// Stores s as the iterator position through AssignDocumentIteratorA and returns p, so the call
	/// can be used in an expression.
	/// </summary>
	internal unsafe static std.gb* ConstructDocumentIteratorA(std.gb* p, Document** s)
	{
		AssignDocumentIteratorA(p, s);
		return p;
	}

	/// <summary>
	/// Same as ConstructDocumentIteratorA, for the second iterator type.
	/// </summary>
	internal unsafe static std.gc* ConstructDocumentIteratorB(std.gc* p, Document** s)
	{
		AssignDocumentIteratorB(p, s);
		return p;
	}

	/// <summary>
	/// Copies the eight-byte pointer that s points to into *_Ptr. p is not read.
	/// </summary>
	internal unsafe static void ConstructPointer(std.fw* p, char** _Ptr, char** s)
	{
		// A null destination is skipped, matching placement construction into a null address.
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)s;
		}
	}

	/// <summary>
	/// Writes the address _This_arg itself into the first field of p, not the Document* stored at
	/// that address.
	/// </summary>
	internal unsafe static std.gb* AssignDocumentIteratorA(std.gb* p, Document** _This_arg)
	{
		*(long*)p = (long)_This_arg;
		return p;
	}

	/// <summary>
	/// Same store as AssignDocumentIteratorA, for the second iterator type.
	/// </summary>
	internal unsafe static std.gc* AssignDocumentIteratorB(std.gc* p, Document** _This_arg)
	{
		*(long*)p = (long)_This_arg;
		return p;
	}

	/// <summary>
	/// p is not read, and exactly one 48-byte node goes to ags, as in FreeNewNode.
	/// </summary>
	internal unsafe static void FreeNode(std.fq* p, std.fu* _Pnode)
	{
		ags((void*)_Pnode, 1uL, 48uL);
	}

	/// <summary>
	/// Same single-node release as FreeNode; p is not read.
	/// </summary>
	internal unsafe static void FreeNewNode(std.er* p, std.fu* _Newnode)
	{
		ags((void*)_Newnode, 1uL, 48uL);
	}

	/// <summary>
	/// Empty body, so calling it frees nothing at either address.
	/// </summary>
	internal unsafe static void delete(void* A_0, void* A_1)
	{
	}

	/// <summary>
	/// Example: assigning new text to a wrapper that already holds data first passes the old value
	/// to aqh and zeroes the field, then requests 24 bytes and calls apv with s and false. If apv
	/// throws, the block is freed and the field stays 0.
	/// </summary>
	internal unsafe static void AssignBstr([Out] _bstr_t* p, [In] char* s)
	{
		// Any previously held string data is released and the field set to null before new data is
		// built, so a failure below leaves the wrapper empty instead of pointing at freed data.
		ulong num = (ulong)(*(long*)p);
		if (num != 0L)
		{
			aqh(num);
			*(long*)p = 0L;
		}
		// The 24-byte block is freed in the finally block only when construction threw. If
		// allocation itself returned null, the field stays null and E_OUTOFMEMORY is raised.
		_bstr_t.Data_t* ptr = (_bstr_t.Data_t*)@new(24uL);
		// flag turns true only after apv returns, so the finally block can tell a throw from a
		// normal exit without a catch.
		bool flag = false;
		_bstr_t.Data_t* ptr2;
		try
		{
			ptr2 = ptr != null ? apv(ptr, s, false) : null;
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				// The size 24 matches the @new(24) above, as the sized delete requires.
				delete(ptr, 24uL);
			}
		}
		*(long*)p = (long)ptr2;
		if (ptr2 == null)
		{
			_com_issue_error(-2147024882);
		}
	}

	internal unsafe static void DestructVariant(_variant_t* p)
	{
		VariantClear((tagVARIANT*)p);
	}

	/// <summary>
	/// The field is overwritten without being read, so p must not already hold data that needs
	/// releasing; the result is p itself.
	/// </summary>
	internal unsafe static _bstr_t* ConstructBstr(_bstr_t* p, [In] char* s)
	{
		_bstr_t.Data_t* ptr;
		// The steps match AssignBstr, except there is no earlier string to release because the
		// field is being constructed.
		_bstr_t.Data_t* ptr2 = (_bstr_t.Data_t*)@new(24uL);
		bool flag = false;
		try
		{
			// apv gets two arguments here, while AssignBstr passes a third argument, false.
			ptr = ptr2 != null ? apv(ptr2, s) : null;
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete(ptr2, 24uL);
			}
		}
		*(long*)p = (long)ptr;
		if (ptr == null)
		{
			_com_issue_error(-2147024882);
		}
		return p;
	}

	/// <summary>
	/// Example: with p null and aqd(str) nonzero, ~0 gives -1. With str null and aqd(p) nonzero,
	/// the result is 1. Either side null with aqd returning 0 gives 0.
	/// </summary>
	internal unsafe static int CompareBstr([In] _bstr_t* p, [In] _bstr_t* str)
	{
		ulong num = (ulong)(*(long*)p);
		ulong num2 = (ulong)(*(long*)str);
		// Identical pointers, including both null, compare equal. When only one side is null, the
		// result depends on whether the other string has length: an empty string equals null, and
		// a non-empty one sorts after it.
		if (num == num2)
		{
			return 0;
		}
		if (num == 0L)
		{
			int num3 = 0;
			if (aqd(str) != 0)
			{
				// Inverting 0 gives -1, so a null left side sorts before a non-empty right side.
				num3 = ~num3;
			}
			return num3;
		}
		if (num2 == 0L)
		{
			return (aqd(p) != 0) ? 1 : 0;
		}
		// When both pointers are non-null and different, the raw values go to aqe and its result
		// is returned unchanged, so its sign decides the order.
		return aqe(num, num2);
	}

	/// <summary>
	/// Same release steps as the start of AssignBstr, with no new data built afterwards.
	/// </summary>
	internal unsafe static void ReleaseBstr(_bstr_t* p)
	{
		// The string data is released only when present; the field is then nulled so a second
		// release does nothing.
		ulong num = (ulong)(*(long*)p);
		if (num != 0L)
		{
			aqh(num);
			*(long*)p = 0L;
		}
	}

	/// <summary>
	/// Passes the address of EmptyExitHandler to _atexit_m. The handler's body is empty, so running
	/// it later has no effect.
	/// </summary>
	internal unsafe static void RegisterEmptyExitHandler()
	{
		_atexit_m(&EmptyExitHandler);
	}

	internal static void EmptyExitHandler()
	{
	}

	/// <summary>
	/// p is not read; unregistration goes through the shared DAInstance object.
	/// </summary>
	internal unsafe static void UnregisterAdp([In][Out] CFactoryAddInServer* p)
	{
		try
		{
			// Unregistration errors are traced and swallowed so that shutdown continues.
			global::Autodesk.Factory.Core.ADP.DAUtil.DAInstance().UnregisterAddin();
		}
		catch (global::System.Exception ex)
		{
			// Only the exception message is traced, not its stack or inner exceptions.
			System.Diagnostics.Trace.WriteLine(string.Format("UnregisterADP: Exception is {0}", ex.Message));
		}
	}

	/// <summary>
	/// Always throws. Cleanup uses this to report a failure during cleanup together with the
	/// original load failure, and nestedException is null when the cleanup failure was not a
	/// System.Exception.
	/// </summary>
	internal static void ThrowNestedModuleLoadException(global::System.Exception innerException, global::System.Exception nestedException)
	{
		throw new b.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	/// <summary>
	/// Always throws a load exception with no inner exception.
	/// </summary>
	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new b.ModuleLoadException(errorMessage);
	}

	/// <summary>
	/// Always throws. Initialize uses this form, with the message read back from the GCHandle.
	/// </summary>
	internal static void ThrowModuleLoadException(string errorMessage, global::System.Exception innerException)
	{
		throw new b.ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// InitializeUninitializer passes DomainUnload here, after setting its own error text.
	/// </summary>
	internal static void RegisterModuleUninitializer(EventHandler handler)
	{
		b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Example: a reason of 2 or higher gives true, while 0 or 1 gives false. The value is read
	/// once, with no lock.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		int result;
		// This reports true only once the native DLL-main reason is above 1; at 0 or 1 managed
		// code is treated as not yet allowed to run.
		if (__scrt_native_dllmain_reason > 1)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	/// <summary>
	/// The cookie argument is not read.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static int KeepAliveCallback(void* cookie)
	{
		// This only keeps the callback from being inlined or removed; it always returns 0.
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// &amp;&amp; binds tighter than ||, so the test is (asi() &amp;&amp; !aeg) || (asj()
	/// &amp;&amp; !aem &amp;&amp; state uninitialized). Example: asi() true with aeg false returns
	/// true whatever the startup state.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeInitializationNeeded()
	{
		int result;
		// Native initialization is needed only when a flag pair shows the runtime started but the
		// native side has not, and in the second case only while the native startup state is still
		// uninitialized; otherwise this returns false and startup is skipped.
		if (asi() && !aeg || asj() && !aem && __scrt_current_native_startup_state == __scrt_native_startup_state.__scrt_native_startup_state_uninitialized)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Returns aee as it is, with no lock or other check.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool GetNativeInitializedFlag()
	{
		return aee;
	}

	/// <summary>
	/// Each Reset method writes one field back to its starting value with a plain store, not an
	/// Interlocked call.
	/// </summary>
	internal static void ResetInitialized()
	{
		initialized = 0;
	}

	/// <summary>
	/// Setting this back to 0 re-arms DomainUnload, whose Interlocked.Exchange proceeds only while
	/// the field is 0.
	/// </summary>
	internal static void ResetUninitialized()
	{
		uninitialized = 0;
	}

	/// <summary>
	/// Plain store to false; nothing else is changed.
	/// </summary>
	internal static void ResetDefaultDomainFlag()
	{
		isDefaultDomain = false;
	}

	/// <summary>
	/// Returns per-process progress to NotStarted.
	/// </summary>
	internal static void ResetPerProcessProgress()
	{
		perProcessProgress = b.Progress.NotStarted;
	}

	/// <summary>
	/// Returns native vtable progress to NotStarted.
	/// </summary>
	internal static void ResetNativeVtablesProgress()
	{
		nativeVtablesProgress = b.Progress.NotStarted;
	}

	/// <summary>
	/// Returns per-app-domain progress to NotStarted.
	/// </summary>
	internal static void ResetPerAppDomainProgress()
	{
		perAppDomainProgress = b.Progress.NotStarted;
	}

	/// <summary>
	/// Returns native progress to NotStarted.
	/// </summary>
	internal static void ResetNativeProgress()
	{
		nativeProgress = b.Progress.NotStarted;
	}

	/// <summary>
	/// p must already own a handle from AllocateHandle, because SetHandleString reads that handle
	/// from p's first field.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static void InitializeDefaultAppDomain([In][Out] b.LanguageSupport* p)
	{
		// The message is set before the step it describes, so if that step fails the load
		// exception reports this text.
		SetHandleString((hw*)p, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		asm();
	}

	/// <summary>
	/// Like InitializeDefaultAppDomain, this needs p's handle to exist before the message is
	/// stored.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void InitializeUninitializer(b.LanguageSupport* p)
	{
		SetHandleString((hw*)p, "The C++ module failed to load during registration for the unload events.\n");
		// The handler runs DomainUnload when the domain is unloaded.
		RegisterModuleUninitializer(DomainUnload);
	}

	/// <summary>
	/// Shared step of DomainUnload and Cleanup; both run it before their last-reference teardown.
	/// </summary>
	[SecurityCritical]
	internal static void InvokeAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// The cookie is not read and the result is always 0. Unlike DomainUnload, this does not touch
	/// the reference count aeh.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int DefaultDomainExit(void* cookie)
	{
		_exit_callback();
		// Flags are cleared in this order: the exit callback first, then the native state is reset
		// to uninitialized only if the C runtime was actually started, so a later load can
		// initialize it again.
		aeg = false;
		if (aej)
		{
			// _cexit runs the C runtime's exit-time work without ending the process.
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.__scrt_native_startup_state_uninitialized;
			aej = false;
		}
		aem = false;
		return 0;
	}

	/// <summary>
	/// PrePrepareMethod and the ReliabilityContract let the runtime prepare this handler ahead of
	/// time. The sender and event arguments are not read. Example: with initialized = 1 and aeh =
	/// 1, the first call drops aeh to 0, runs the app exit callback, then atd.
	/// </summary>
	[PrePrepareMethod]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void DomainUnload(object A_0, EventArgs A_1)
	{
		// Interlocked.Exchange makes the unload work run at most once even if the event fires more
		// than once, and only when initialization completed; a second call sees uninitialized
		// already 1 and does nothing.
		if (initialized != 0 && Interlocked.Exchange(ref uninitialized, 1) == 0)
		{
			// The reference count shared with Initialize and Cleanup is decremented here; only the
			// caller that brings it to zero runs the final process-wide teardown, after the app
			// exit callback has run.
			bool flag = Interlocked.Decrement(ref aeh) == 0;
			InvokeAppExitCallback();
			if (flag)
			{
				atd();
			}
		}
	}

	/// <summary>
	/// Any failure during cleanup is turned into a nested load exception that carries
	/// innerException. The caller's own throw after Cleanup is therefore reached only when cleanup
	/// succeeds. p is not read.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static void Cleanup(b.LanguageSupport* p, global::System.Exception innerException)
	{
		try
		{
			// This undoes the increment made in Initialize, so a failed load does not leave the
			// count raised; the order matches DomainUnload, with the exit callback run before the
			// last-reference teardown.
			bool flag = Interlocked.Decrement(ref aeh) == 0;
			InvokeAppExitCallback();
			if (flag)
			{
				atd();
			}
		}
		catch (global::System.Exception innerException2)
		{
			// The original load failure and the cleanup failure are both attached to the nested
			// exception.
			ThrowNestedModuleLoadException(innerException, innerException2);
		}
		catch
		{
			// This catch takes anything the first catch did not. There is no System.Exception
			// object to attach, so null is passed.
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// Allocates the GCHandle that holds the load-error text. It has to run before Initialize or
	/// any SetHandleString call on p, and DestructLanguageSupport frees the handle.
	/// </summary>
	[SecurityCritical]
	internal unsafe static b.LanguageSupport* ConstructLanguageSupport(b.LanguageSupport* p)
	{
		AllocateHandle((hw*)p);
		return p;
	}

	/// <summary>
	/// Frees the handle from ConstructLanguageSupport and zeroes the field, so call it once for
	/// each constructed object.
	/// </summary>
	[SecurityCritical]
	internal unsafe static void DestructLanguageSupport(b.LanguageSupport* p)
	{
		FreeHandle((hw*)p);
	}

	/// <summary>
	/// Example: if work inside ata stores a newer message through SetHandleString and then throws,
	/// the ModuleLoadException carries that newer text, not the generic text set here.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void Initialize(b.LanguageSupport* p)
	{
		// flag stays false if the exception comes before the count is raised, so Cleanup is never
		// called without a matching increment.
		bool flag = false;
		// Calling PrepareConstrainedRegions before a try marks that try as a constrained execution
		// region, so its catch and finally code is prepared in advance.
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetHandleString((hw*)p, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			// The increment sits in the finally block of a constrained region so it cannot be
			// interrupted by a thread abort; flag records that it happened, and only then does the
			// catch run Cleanup to balance it.
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref aeh);
				flag = true;
			}
			// The error text set above is read back in the catch blocks, so any step that changes
			// it must set it before the work that can fail.
			ata(p);
		}
		catch (global::System.Exception ex)
		{
			// Cleanup runs only once the count has been raised, so aeh is lowered no more often
			// than Initialize raised it.
			if (flag)
			{
				Cleanup(p, ex);
			}
			ThrowModuleLoadException(GetHandleString((hw*)p), ex);
		}
		catch
		{
			if (flag)
			{
				Cleanup(p, null);
			}
			ThrowModuleLoadException(GetHandleString((hw*)p), null);
		}
	}

	/// <summary>
	/// AllocateHandle starts the target as null and SetHandleString stores strings, so before any
	/// SetHandleString call this returns null.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static string GetHandleString(hw* p)
	{
		// The first pointer-sized field of the object holds a GCHandle allocated by
		// AllocateHandle; its target is the current load-error message.
		IntPtr ptr = new IntPtr((void*)(*(long*)p));
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)ptr;
		return (string)gCHandle.Target;
	}

	/// <summary>
	/// Setting Target keeps the same handle, so the value in p's first field stays valid; the
	/// method returns p.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static hw* SetHandleString(hw* p, string t)
	{
		IntPtr ptr = new IntPtr((void*)(*(long*)p));
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)ptr;
		gCHandle.Target = t;
		return p;
	}

	/// <summary>
	/// p must hold a live handle from AllocateHandle.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeHandle(hw* p)
	{
		IntPtr ptr = new IntPtr((void*)(*(long*)p));
		global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)ptr;
		// The stored field is zeroed after freeing, so the freed handle cannot be read again.
		gCHandle.Free();
		*(long*)p = 0L;
	}

	/// <summary>
	/// GCHandle.Alloc with no type argument makes a Normal handle, which keeps its target alive
	/// until FreeHandle runs.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static hw* AllocateHandle(hw* p)
	{
		// The handle starts with a null target; SetHandleString fills in the message later.
		IntPtr intPtr = (IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(long*)p = (long)intPtr.ToPointer();
		return p;
	}

	/// <summary>
	/// The GCHandle is returned boxed, and the ValueType return type is what lets a null result
	/// stand for no lock.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ValueType GetLockHandle()
	{
		// A null lockHandle means no lock has been stored; in that case this returns null instead
		// of a boxed handle.
		if (lockHandle != null)
		{
			IntPtr ptr = new IntPtr(lockHandle);
			return (ValueType)global::System.Runtime.InteropServices.GCHandle.FromIntPtr(ptr);
		}
		return null;
	}

	/// <summary>
	/// atq receives the new object after lockHandle has been cleared.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void SetLockObject(object value)
	{
		// The old handle is cleared before the new object is stored, so it is never reused by
		// mistake.
		lockHandle = null;
		atq(value);
	}

	/// <summary>
	/// Tests atr() for null and returns that as a bool. EnterLock and ExitLock use the same atr()
	/// object with Monitor.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLockCreated()
	{
		int result;
		if (atr() == null)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Example: the first call creates the object and leaves the count at 1, and a second call
	/// raises it to 2. The count changes with plain arithmetic, not Interlocked calls.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void AddLockRef()
	{
		// The lock object is created the first time a reference is taken; the count restarts at
		// zero with it, so it counts only users of the current object.
		if (!IsLockCreated())
		{
			SetLockObject(new object());
			lockRefCount = 0;
		}
		lockRefCount = lockRefCount + 1;
	}

	/// <summary>
	/// Example: from a count of 2, one call leaves 1 and keeps the lock object; the next call
	/// reaches 0 and runs ats.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ReleaseLockRef()
	{
		// When the last reference is released the lock object is torn down. An unmatched call
		// would push the count below zero and skip the teardown.
		lockRefCount = lockRefCount + -1;
		if (lockRefCount == 0)
		{
			ats();
		}
	}

	/// <summary>
	/// Blocks until the Monitor on atr() is acquired. Each EnterLock needs a later ExitLock on the
	/// same thread, as Monitor requires.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void EnterLock()
	{
		Monitor.Enter(atr());
	}

	/// <summary>
	/// Monitor.Exit throws SynchronizationLockException if the calling thread does not hold the
	/// lock.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ExitLock()
	{
		Monitor.Exit(atr());
	}

	/// <summary>
	/// When a lock object exists this still blocks; the "try" refers only to whether the object
	/// exists.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		// This returns false without blocking when no lock object exists yet, so callers must skip
		// the matching exit in that case.
		bool result = false;
		if (IsLockCreated())
		{
			EnterLock();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Pairs with TryEnterLock: it exits only when a lock object exists, and reports whether it
	/// did.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock()
	{
		bool result = false;
		if (IsLockCreated())
		{
			ExitLock();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Adds one reference, creating the lock object on first use, then reports whether a lock
	/// object now exists. ReleaseLock removes one reference again.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeLock()
	{
		AddLockRef();
		return IsLockCreated();
	}

	/// <summary>
	/// Each call drops one reference taken by InitializeLock or AddLockRef.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ReleaseLock()
	{
		ReleaseLockRef();
	}

	/// <summary>
	/// AllocHGlobal throws OutOfMemoryException instead of returning null, so a return value of 1
	/// means the block exists. The block is not freed here, and the encoded pointer in aey is the
	/// only record of it.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_m()
	{
		// The lock must exist before the exit table is set up; if InitializeLock fails, this
		// returns 0 and leaves the table unset.
		bool arg_0D_0 = true;
		int result = 0;
		// Comparing against the local true is the same as testing InitializeLock() directly.
		if (InitializeLock() == arg_0D_0)
		{
			// 256 bytes hold 32 eight-byte function pointers (32 × 8 = 256), which is why the size
			// below is set to 32. The stored pointer is encoded, so it has to go through
			// DecodePointer before use.
			IntPtr intPtr = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
			aey = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			// Begin and end start out equal, which means the list is empty.
			afc = aey;
			aez = 32uL;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Fills the named app-domain fields declared at the top of the class, not aey, afc and aez,
	/// with the same layout of 256 bytes and 32 entries.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_app_domain()
	{
		// Unlike _initatexit_m, this always returns 1, even when the lock could not be set up and
		// the table was left unset.
		bool arg_0D_0 = true;
		if (InitializeLock() == arg_0D_0)
		{
			IntPtr intPtr = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32uL;
		}
		return 1;
	}

	/// <summary>
	/// typeof(b.ThisModule).Module gives the module that defines that type, and its ModuleHandle is
	/// what ResolveMethodPointer uses to look up tokens.
	/// </summary>
	[DebuggerStepThrough]
	internal static global::System.ModuleHandle GetThisModuleHandle()
	{
		return typeof(b.ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// The int cast keeps only the low 32 bits of the pointer value as the token.
	/// ResolveMethodHandle throws if that value is not a valid method token in this module.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		// The function pointer is reinterpreted as a metadata token of this module and resolved to
		// a real native entry point.
		return (delegate*<void*>)GetThisModuleHandle().ResolveMethodHandle((int)methodToken).GetFunctionPointer().ToPointer();
	}
}
