// Stand-in declarations for the native side of Module1.cs (decompiled mixed-mode glue): the native
// types (empty value types used through pointers), native functions (bodiless externs) and globals that
// the bodies use and no file holds. Declaration only; the native half is absent, so none of it runs.
using System.Runtime.InteropServices;

internal static partial class Module1
{
	/// <summary>
	/// Each _GUID field takes up the 16 bytes fixed by that struct's StructLayout Size, so its
	/// address points at a block of that size.
	/// </summary>
	internal static _GUID GUID_NULL;

	internal static _GUID lg;

	internal static _GUID li;

	internal static _GUID lk;

	internal static _GUID lm;

	/// <summary>
	/// An int static starts at 0 until something assigns it.
	/// </summary>
	internal static int __scrt_native_dllmain_reason;

	/// <summary>
	/// Starts as __scrt_native_startup_state_uninitialized, because that enum's only member has the
	/// value 0, which is the default of any enum field.
	/// </summary>
	internal static __scrt_native_startup_state __scrt_current_native_startup_state;

	/// <summary>
	/// aee, aeg, aej and aem are plain static bools that are false until set; aeh among them is an
	/// int that starts at 0.
	/// </summary>
	internal static bool aee;

	internal static bool aeg;

	internal static int aeh;

	internal static bool aej;

	internal static bool aem;

	/// <summary>
	/// aey and afc are raw pointers to slots that each hold a pointer to a parameterless void
	/// function. As unmanaged pointers they are not tracked or moved by the garbage collector, and
	/// both start null.
	/// </summary>
	internal unsafe static delegate*<void>* aey;

	internal unsafe static delegate*<void>* afc;

	/// <summary>
	/// aez is a 64-bit unsigned static that is 0 until set.
	/// </summary>
	internal static ulong aez;

	/// <summary>
	/// Every extern here uses the Cdecl convention, in which the caller removes the arguments from
	/// the stack after the call.
	/// </summary>
	[DllImport(" ", CallingConvention = CallingConvention.Cdecl)]
	internal static extern void _app_exit_callback();

	[DllImport(" ", CallingConvention = CallingConvention.Cdecl)]
	internal static extern void _exit_callback();

	/// <summary>
	/// Takes the function pointer as a raw address and returns an int.
	/// </summary>
	[DllImport(" ", CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int _atexit_m(delegate*<void> p0);

	/// <summary>
	/// agj and ahx each take a pointer to one of the empty structs declared below, so only an
	/// address crosses the call.
	/// </summary>
	[DllImport(" ", CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern void agj(CFactoryAddInServer* p0);

	/// <summary>
	/// ags takes an untyped pointer and two 64-bit unsigned values.
	/// </summary>
	[DllImport(" ", CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern void ags(void* p0, ulong p1, ulong p2);

	[DllImport(" ", CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern void ahx(CFactoryAddinApplication* p0);

	[DllImport(" ", CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern void amn(std.eq* p0);

	/// <summary>
	/// Both std.ej arguments are passed by value with the 8-byte layout given to that struct; the
	/// input_iterator_tag argument is an empty struct.
	/// </summary>
	[DllImport(" ", CallingConvention = CallingConvention.Cdecl)]
	internal static extern long aoq(std.ej p0, std.ej p1, std.input_iterator_tag p2);

	/// <summary>
	/// The two apv overloads differ only in the trailing bool, which is marshaled as a single byte
	/// (U1). Both return a pointer to the nested _bstr_t.Data_t type.
	/// </summary>
	[DllImport(" ", CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern _bstr_t.Data_t* apv(_bstr_t.Data_t* p0, char* p1);

	[DllImport(" ", CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern _bstr_t.Data_t* apv(_bstr_t.Data_t* p0, char* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	/// <summary>
	/// aqd takes a pointer to the 8-byte _bstr_t and returns a 32-bit unsigned value.
	/// </summary>
	[DllImport(" ", CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern uint aqd(_bstr_t* p0);

	[DllImport(" ", CallingConvention = CallingConvention.Cdecl)]
	internal static extern int aqe(ulong p0, ulong p1);

	[DllImport(" ", CallingConvention = CallingConvention.Cdecl)]
	internal static extern void aqh(ulong p0);

	/// <summary>
	/// The U1 return marshaling reads the result as a one-byte bool; without it the marshaler would
	/// read a four-byte Win32 BOOL.
	/// </summary>
	[DllImport(" ", CallingConvention = CallingConvention.Cdecl)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool asi();

	[DllImport(" ", CallingConvention = CallingConvention.Cdecl)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool asj();

	[DllImport(" ", CallingConvention = CallingConvention.Cdecl)]
	internal static extern void asm();

	/// <summary>
	/// ata takes a pointer to b.LanguageSupport, whose layout is fixed at 8 bytes.
	/// </summary>
	[DllImport(" ", CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern void ata(b.LanguageSupport* p0);

	[DllImport(" ", CallingConvention = CallingConvention.Cdecl)]
	internal static extern void atd();

	/// <summary>
	/// atq passes a managed object and atr returns one, so the marshaler converts between the
	/// object and a native form on each call.
	/// </summary>
	[DllImport(" ", CallingConvention = CallingConvention.Cdecl)]
	internal static extern void atq(object p0);

	[DllImport(" ", CallingConvention = CallingConvention.Cdecl)]
	internal static extern object atr();

	[DllImport(" ", CallingConvention = CallingConvention.Cdecl)]
	internal static extern void ats();
}

/// <summary>
/// A struct with no fields and no StructLayout Size has a size of one byte in .NET, so a pointer to
/// it is only an address, not a view of any data.
/// </summary>
internal struct AFX_MAINTAIN_STATE2 { }
internal struct AFX_MODULE_STATE { }
internal struct Application { }
internal struct ApplicationAddInSite { }
internal struct AssemblyDocument { }
internal struct ButtonDefinitionObject { }
internal struct CAnnotationSearchWnd { }
internal struct CContentBrowserActionData { }
internal struct CContentBrowserWnd { }
internal struct CContentBuilderAddinApplication { }
internal struct CContentPreviewWnd { }
internal struct CDockableWindow { }
internal struct CException { }
internal struct CFactoryAddInServer { }
internal struct CFactoryAddinApplication { }
internal struct CFactoryPropertiesWnd { }
internal struct CFilePath { }
internal struct CLayoutBrowserWnd { }
internal struct CWnd { }
internal struct ComboBoxDefinitionObject { }
internal struct CommandBar { }
internal struct CommandBarControl { }
internal struct CommandCategory { }
internal struct CommandControl { }
internal struct CommandControls { }
/// <summary>
/// An enum with no members still has int as its underlying type, so any int value can be cast to
/// CommandIDEnum and to the other member-less enums here.
/// </summary>
internal enum CommandIDEnum { }
internal struct CommandManager { }
internal enum CommandTypesEnum { }
internal struct ControlDefinition { }
internal struct ControlDefinitions { }
internal struct DataMedium { }
internal struct DesignProject { }
internal struct DockableWindow { }
internal struct Document { }
internal struct DocumentDirtySuppressor { }
internal enum DocumentTypeEnum { }
internal struct Environment { }
internal struct EnvironmentList { }
internal struct EnvironmentManager { }
internal enum EnvironmentStateEnum { }
internal enum EventTimingEnum { }
internal struct HINSTANCE__ { }
internal struct HWND__ { }
internal enum HandlingCodeEnum { }
internal struct IDispatch { }
internal struct IUtilApplicationEventsHandler { }
internal struct IUtilUserInputEventsHandler { }
internal struct NameValueMap { }
internal struct ObjectCollection { }
internal struct ObjectsEnumerator { }
internal struct Point { }
internal struct Point2d { }
internal struct Ribbon { }
internal struct RibbonPanel { }
internal struct RibbonTab { }
internal struct RibbonTabs { }
internal struct Ribbons { }
internal enum SelectionDeviceEnum { }
internal enum StatusEnum { }
internal struct UserInterfaceManager { }
internal struct View { }
internal enum WindowsSizeEnum { }
/// <summary>
/// Size = 16 gives _GUID a fixed 16-byte layout even without fields, so sizeof and pointer
/// arithmetic step by 16 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _GUID { }
internal struct _EXCEPTION_POINTERS { }
internal struct _RTL_CRITICAL_SECTION { }
/// <summary>
/// The single member has the value 0, which is the default of the static field that uses this enum.
/// </summary>
internal enum __scrt_native_startup_state { __scrt_native_startup_state_uninitialized }
/// <summary>
/// _bstr_t is fixed at 8 bytes. The nested Data_t is a separate 24-byte type, not a field, so it
/// adds nothing to _bstr_t's size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct _bstr_t
{
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct Data_t { }
}
internal struct _s__ThrowInfo { }
internal struct _variant_t { }
/// <summary>
/// Each struct marked Size = 8 reserves 8 bytes, so it can be passed by value, or indexed through a
/// pointer with that stride; the unsized structs beside them stay at one byte.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct af { }
internal struct en { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct eo { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ep { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct es { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct et { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct eu { }
internal struct ev { }
internal struct ew { }
internal struct ex { }
internal struct ey { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ez { }
internal struct fb { }
internal struct fc { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct fe { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct fg { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct fh { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct fj { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct fl { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct fm { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct hw { }
internal struct tagMSG { }
internal struct tagRECT { }
internal struct tagSAFEARRAY { }
internal struct tagSAFEARRAYBOUND { }
internal struct tagVARIANT { }

namespace ATL
{
	internal struct CAtlComModule { }
	/// <summary>
	/// CComBSTR and el in this namespace share the fixed 8-byte layout.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct CComBSTR { }
	internal struct CComCriticalSection { }
	internal struct CComObjectRootBase { }
	internal struct CComVariant { }
	internal struct IAtlStringMgr { }
	internal struct aj { }
	internal struct aq { }
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct el { }
	internal struct fn { }
	internal struct ft { }
}

namespace FW
{
	internal struct CAddInAppStateManager { }
	internal struct CBaseAddInApplication { }
	internal struct CBaseCommand { }
	internal struct CCommandBar { }
	internal struct CConfigurationManager { }
	internal struct CControlDefinitions { }
	internal struct CEnvironment { }
	internal struct CFileManager { }
	internal struct CLocalizedWinApp { }
	internal struct CRibbon { }
	internal struct CRibbonPanel { }
	internal struct CRibbonTab { }
	internal struct IAddInApplication { }
	internal struct IDesignApplication { }
	/// <summary>
	/// Like the other member-less enums, MeasureSystemEnum accepts any int value by cast.
	/// </summary>
	internal enum MeasureSystemEnum { }
}

namespace std
{
	internal struct ak { }
	internal struct al { }
	/// <summary>
	/// ej is the 8-byte struct that aoq takes by value.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ej { }
	internal struct eq { }
	internal struct er { }
	internal struct fo { }
	internal struct fq { }
	internal struct fs { }
	internal struct fu { }
	internal struct fw { }
	internal struct fx { }
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct gb { }
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct gc { }
	internal struct input_iterator_tag { }
	/// <summary>
	/// am and an each nest a type named _Bxty; the nested type is only a name inside them and adds
	/// no field.
	/// </summary>
	internal struct am { internal struct _Bxty { } }
	internal struct an { internal struct _Bxty { } }
}

namespace b
{
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct LanguageSupport { }

	/// <summary>
	/// NotStarted is 0, so a Progress field that was never assigned reads as NotStarted.
	/// </summary>
	internal enum Progress { NotStarted }

	internal class ThisModule { }

	/// <summary>
	/// Offers the message-only and message-plus-inner constructors of System.Exception and passes
	/// both straight to the base class.
	/// </summary>
	internal class ModuleLoadException : global::System.Exception
	{
		internal ModuleLoadException(string message) : base(message) { }

		internal ModuleLoadException(string message, global::System.Exception innerException) : base(message, innerException) { }
	}

	/// <summary>
	/// Adds a second exception beside the inner one: the inner one goes to the base class as
	/// InnerException, and the nested one goes to NestedException.
	/// </summary>
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		internal ModuleLoadExceptionHandlerException(string message, global::System.Exception innerException, global::System.Exception nestedException) : base(message, innerException)
		{
			NestedException = nestedException;
		}

		/// <summary>
		/// The property is get-only, so only the constructor sets it; it holds whatever was passed,
		/// including null.
		/// </summary>
		internal global::System.Exception NestedException { get; }
	}

	internal class ModuleUninitializer
	{
		/// <summary>
		/// One shared instance, created when the class is first initialized; readonly keeps the
		/// field from being reassigned.
		/// </summary>
		internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

		// The handler runs when the domain unloads or the process exits.
		internal void AddHandler(global::System.EventHandler handler)
		{
			// The same delegate is added to both events, so if both are raised it is called once
			// for each.
			global::System.AppDomain.CurrentDomain.DomainUnload += handler;
			global::System.AppDomain.CurrentDomain.ProcessExit += handler;
		}
	}
}
