/*
 * Holds callbacks that the design application host calls, plus small helpers over native records.
 * Most COM event handlers return a fixed HRESULT without reading their arguments: E_NOTIMPL for
 * events left unhandled, S_OK for a few that are accepted. The handlers that do work forward to
 * qqx, pug/qqs, obf or nlv and turn the result into a HandlingCodeEnum value. Several helper
 * groups treat the first 8 bytes of a record as a GCHandle slot. Get reads the Target, Set
 * replaces it, and Free releases the handle and zeroes the slot. So a slot must hold an allocated
 * handle before any of these run.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Autodesk.Factory.Common.Automation;
using Autodesk.Factory.Core;
using Autodesk.Factory.Core.Data.Interfaces;
using Autodesk.Factory.Design.Commands;

internal unsafe partial class Module1
{
	/// <summary>
	/// Returns true when the first 8 bytes of self are non-zero. It takes that branch despite the
	/// method's name.
	/// </summary>
	internal static bool IsNativeHandleZero(NativeRecord112* self, int @null)
	{
		// Callers pass 0 here, so the check compares against a literal null. Any other value
		// raises E_POINTER (0x80004003) through _com_issue_error, which throws instead of
		// returning.
		if (@null != 0) {
			_com_issue_error(-2147467261);
		}
		return *(long*)self != 0L;
	}

	/// <summary>
	/// Returns the shared static dha. The same field is paired with ebo in
	/// RegisterDesignApplicationHandlers, so this command's id matches the one registered there.
	/// </summary>
	internal static int GetWriteFdmCommandId(CWriteFDMCmd* self)
	{
		return dha;
	}

	/// <summary>
	/// Accepts the event at either timing. It writes handling code 0x201 and reports S_OK without
	/// reading the context.
	/// </summary>
	internal static int SetWriteFdmHandlingCode(CWriteFDMCmd* self, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
	{
		*(int*)pHandlingCode = 0x201;
		return 0;
	}

	/// <summary>
	/// Returns the shared static dht, so the reported object type changes only if that field
	/// changes.
	/// </summary>
	internal static Factory.DataObjectTypeEnum GetExportAssetDataObjectType(CExportAssetPropertiesData* self)
	{
		return dht;
	}

	internal static int GetExportAssetCommandId(CExportAssetPropertiesData* self)
	{
		return dhs;
	}

	/// <summary>
	/// Reads the first 8 bytes of self as a GCHandle and returns its Target cast to
	/// ExportAssetPropertiesCommand. The cast throws if the target is some other type. A slot that
	/// holds 0 or a freed handle makes the GCHandle conversion fail.
	/// </summary>
	[SecuritySafeCritical]
	internal static ExportAssetPropertiesCommand GetExportAssetCommand(tc* self)
	{
		IntPtr handlePtr = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)handlePtr;
		return (ExportAssetPropertiesCommand)handle.Target;
	}

	/// <summary>
	/// Frees the GCHandle in the slot and zeroes the slot. After this, any Get or Set on the same
	/// slot fails until a new handle is stored.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void FreeExportAssetCommandHandle(tc* self)
	{
		IntPtr handlePtr = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)handlePtr;
		handle.Free();
		*(long*)self = 0L;
	}

	/// <summary>
	/// Replaces the command held in the slot. If the new value is the same object, nothing happens.
	/// Otherwise the old command, if there is one and it implements IDisposable, is disposed before
	/// the new one is stored. The handle itself is reused, not reallocated.
	/// </summary>
	internal static void SetExportAssetCommand(msclr.tb* self, ExportAssetPropertiesCommand _new_ptr)
	{
		// This reference comparison keeps a command from being disposed when it is assigned to
		// itself.
		if ((object)GetExportAssetCommand((tc*)self) != _new_ptr) {
			int hasOld;
			if ((object)GetExportAssetCommand((tc*)self) == null) {
				hasOld = 0;
			}
			else {
				hasOld = 1;
			}
			// Only a non-null old command reaches the Dispose step. Passing null as _new_ptr
			// therefore disposes the current command and leaves the slot pointing at null.
			if ((ushort)hasOld != 0) {
				IDisposable disposable = (object)GetExportAssetCommand((tc*)self) as IDisposable;
				if (disposable != null) {
					disposable.Dispose();
				}
			}
			// Goes through SetExportAssetCommandTarget, so the same GCHandle keeps its identity
			// and only its Target changes.
			SetExportAssetCommandTarget((tc*)self, _new_ptr);
		}
	}

	/// <summary>
	/// Swaps the Target of the existing GCHandle in the slot and returns self for chaining. It
	/// never allocates or frees a handle.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static tc* SetExportAssetCommandTarget(tc* self, ExportAssetPropertiesCommand target)
	{
		IntPtr handlePtr = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)handlePtr;
		handle.Target = target;
		return self;
	}

	/// <summary>
	/// Returns the shared static dig. RegisterDesignApplicationHandlers also pairs dig with eax.
	/// </summary>
	internal static int GetExportAssetPropertiesCmdId(CExportAssetPropertiesCmd* self)
	{
		return dig;
	}

	/// <summary>
	/// Writes handling code 0x201 before calling pug(4469). The handling code is set even if pug
	/// then reports failure, and pug's result is returned as the HRESULT.
	/// </summary>
	internal static int HandleExportAssetPropertiesCmd(CExportAssetPropertiesCmd* self, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
	{
		*(int*)pHandlingCode = 0x201;
		return pug(4469);
	}

	/// <summary>
	/// Moves the callbacks object from _right into self and returns self. self gets a freshly
	/// allocated GCHandle. _right keeps its own handle, now aimed at null.
	/// </summary>
	[SpecialName]
	internal static msclr.td* CloneCommandCallbacks(msclr.td* self, msclr.td* _right)
	{
		// Reads the callbacks before clearing _right, because clearing first would lose the
		// reference.
		ICommandCallbacks callbacks = GetCommandCallbacks((tf*)_right);
		// Nulls the Target rather than freeing the handle. _right's slot stays valid for a later
		// Free.
		SetCommandCallbacks((tf*)_right, null);
		// GCHandle.Alloc with no type gives a normal handle. It keeps the callbacks alive until
		// FreeCommandCallbacksHandle runs on self.
		IntPtr handlePtr = (IntPtr)GCHandle.Alloc(callbacks);
		*(long*)self = (long)handlePtr.ToPointer();
		return self;
	}

	/// <summary>
	/// Same slot layout as the export-command helpers: 8 bytes holding a GCHandle, whose Target is
	/// cast to ICommandCallbacks.
	/// </summary>
	[SecuritySafeCritical]
	internal static ICommandCallbacks GetCommandCallbacks(tf* self)
	{
		IntPtr handlePtr = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)handlePtr;
		return (ICommandCallbacks)handle.Target;
	}

	/// <summary>
	/// Releases self's handle and zeroes the slot. It must run once for each handle made in
	/// CloneCommandCallbacks, or the callbacks object stays rooted.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void FreeCommandCallbacksHandle(tf* self)
	{
		IntPtr handlePtr = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)handlePtr;
		handle.Free();
		*(long*)self = 0L;
	}

	/// <summary>
	/// Changes only the Target and returns self. CloneCommandCallbacks uses it with null to detach
	/// the source.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static tf* SetCommandCallbacks(tf* self, ICommandCallbacks target)
	{
		IntPtr handlePtr = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)handlePtr;
		handle.Target = target;
		return self;
	}

	/// <summary>
	/// Returns E_NOTIMPL (0x80004001) and leaves fullFileName and handlingCode unwritten. The host
	/// then falls back to its own file resolution.
	/// </summary>
	internal static int OnFileAccessPre(IUtilFileAccessEventsHandler* self, char* relativeFileName, char* libraryName, tagSAFEARRAY* customLogicalName, EventTimingEnum timing, NameValueMap* context, char** fullFileName, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnFileAccessPost(IUtilFileAccessEventsHandler* self, char* relativeFileName, char* libraryName, tagSAFEARRAY* customLogicalName, char* fullFileName, Document* document, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	/// <summary>
	/// Like the other IUtil*EventsHandler methods here that return -2147467263, this ignores every
	/// argument and reports E_NOTIMPL.
	/// </summary>
	internal static int OnModelingDocumentDispatch(IUtilModelingEventsHandler* self, Document* document, IDispatch* entity, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnModelingPartFeatureAdded(IUtilModelingEventsHandler* self, Document* document, PartFeature* feature, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnModelingPartFeatureChanged(IUtilModelingEventsHandler* self, Document* document, PartFeature* feature, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnModelingParameterChanged(IUtilModelingEventsHandler* self, Document* document, Parameter* parameter, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnModelingParameterUpdated(IUtilModelingEventsHandler* self, Document* document, Parameter* parameter, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	/// <summary>
	/// Unlike its neighbours, this signature takes no EventTimingEnum, but the result is the same
	/// E_NOTIMPL.
	/// </summary>
	internal static int OnModelingClientFeatureChanged(IUtilModelingEventsHandler* self, Document* document, ClientFeature* feature, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnModelingClientFeatureUpdated(IUtilModelingEventsHandler* self, Document* document, ClientFeature* feature, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnAssemblyDesignViewChanged(IUtilRepresentationEventsHandler* self, AssemblyDocument* document, DesignViewRepresentation* representation, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnAssemblyDesignViewUpdated(IUtilRepresentationEventsHandler* self, AssemblyDocument* document, DesignViewRepresentation* representation, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnPositionalRepresentationChanged(IUtilRepresentationEventsHandler* self, AssemblyDocument* document, PositionalRepresentation* representation, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnPositionalRepresentationUpdated(IUtilRepresentationEventsHandler* self, AssemblyDocument* document, PositionalRepresentation* representation, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnLodRepresentationChanged(IUtilRepresentationEventsHandler* self, Document* document, LevelOfDetailRepresentation* representation, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnLodRepresentationUpdated(IUtilRepresentationEventsHandler* self, Document* document, LevelOfDetailRepresentation* representation, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnRepresentationDispatch(IUtilRepresentationEventsHandler* self, Document* document, IDispatch* representation, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	/// <summary>
	/// Returns S_OK without touching handlingCode, so environment state changes pass through
	/// unchanged.
	/// </summary>
	internal static int OnEnvironmentStateChanged(CFactoryDesignApplication* self, Environment* environment, EnvironmentStateEnum environmentState, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return 0;
	}

	/// <summary>
	/// Delegates the whole copy to qpv, treating both content commands as their base command type.
	/// It returns self so assignments can be chained.
	/// </summary>
	internal static CBaseContentCmd* CopyContentCommand(CBaseContentCmd* self, CBaseContentCmd* source)
	{
		qpv((FW.CBaseCommand*)self, (FW.CBaseCommand*)source);
		return self;
	}

	/// <summary>
	/// Passes 82 fixed pairs to ltb, one call per pair, in the order written. Each pair has the
	/// form (self, value, handler). Changing the order or removing a line changes what ltb has
	/// recorded for that value.
	/// </summary>
	internal static void RegisterDesignApplicationHandlers(CFactoryDesignApplication* self)
	{
		// The first argument of each pair is a static field, except for the literals 156–160 and
		// 195. Those literals match the values returned by the GetTypeCode methods below.
		ltb(self, hif, dzh);
		ltb(self, hie, dzi);
		ltb(self, hbn, dzj);
		ltb(self, hah, dzk);
		ltb(self, hax, dzl);
		ltb(self, cpm, dzm);
		ltb(self, cto, dzn);
		ltb(self, cwh, dzo);
		ltb(self, gmt, dzp);
		ltb(self, got, dzq);
		ltb(self, gsp, dzr);
		ltb(self, gsc, dzs);
		ltb(self, hwd, dzt);
		ltb(self, daf, dzu);
		ltb(self, ial, dzv);
		ltb(self, iai, dzw);
		ltb(self, iaf, dzx);
		ltb(self, iac, dzy);
		ltb(self, hzz, dzz);
		ltb(self, hzw, eaa);
		ltb(self, hzt, eab);
		ltb(self, hzq, eac);
		ltb(self, hzn, ead);
		ltb(self, hfz, eae);
		ltb(self, htp, eaf);
		ltb(self, hrk, eag);
		ltb(self, hqt, eah);
		ltb(self, hrg, eai);
		ltb(self, hqp, eaj);
		ltb(self, bpm, eak);
		ltb(self, bph, eal);
		ltb(self, hrc, eam);
		ltb(self, hqw, ean);
		ltb(self, hqz, eao);
		ltb(self, cfq, eap);
		ltb(self, cob, eaq);
		ltb(self, dej, ear);
		ltb(self, cgr, eas);
		ltb(self, chu, eat);
		ltb(self, dci, eau);
		ltb(self, bqy, eav);
		ltb(self, cav, eaw);
		ltb(self, dig, eax);
		ltb(self, clp, eay);
		ltb(self, cla, eaz);
		ltb(self, cwy, eba);
		ltb(self, cke, ebb);
		ltb(self, ckb, ebc);
		ltb(self, hna, ebd);
		ltb(self, cja, ebe);
		// Literal ids 156 to 160 are paired with dzg down to dzc in reverse alphabetical order.
		// Keep each pairing intact if these lines are reordered.
		ltb(self, 156, dzg);
		ltb(self, 157, dzf);
		ltb(self, 158, dze);
		ltb(self, 159, dzd);
		ltb(self, 160, dzc);
		ltb(self, hmu, ebf);
		ltb(self, bzb, ebg);
		ltb(self, cae, ebh);
		ltb(self, cij, ebi);
		ltb(self, cbp, ebj);
		ltb(self, cdn, ebk);
		ltb(self, dcx, ebl);
		ltb(self, ddn, ebm);
		ltb(self, bsa, ebn);
		ltb(self, dha, ebo);
		ltb(self, cot, ebp);
		ltb(self, che, ebq);
		ltb(self, hmx, ebr);
		ltb(self, 195, dzb);
		ltb(self, hmr, ebs);
		ltb(self, hml, ebt);
		ltb(self, hmo, ebu);
		ltb(self, hmi, ebv);
		ltb(self, hmf, ebw);
		ltb(self, dfs, ebx);
		ltb(self, cnl, eby);
		ltb(self, cux, ebz);
		ltb(self, cuu, eca);
		ltb(self, cmq, ecb);
		ltb(self, cmp, ecc);
		ltb(self, bqj, ecd);
		ltb(self, cvo, ece);
	}

	/// <summary>
	/// Passes 42 fixed pairs to ltc in the order written, with the same (self, value, handler)
	/// shape as the ltb table.
	/// </summary>
	internal static void RegisterContentHandlers(CFactoryDesignApplication* self)
	{
		ltc(self, gca, dxl);
		ltc(self, gby, dxm);
		ltc(self, gbw, dxn);
		ltc(self, gbu, dxo);
		ltc(self, gbs, dxp);
		ltc(self, gbq, dxq);
		ltc(self, gbo, dxr);
		ltc(self, fyw, dxs);
		ltc(self, gbm, dxt);
		ltc(self, gbk, dxu);
		ltc(self, gbi, dxv);
		ltc(self, gbg, dxw);
		ltc(self, gbe, dxx);
		ltc(self, gbc, dxy);
		ltc(self, gba, dxz);
		ltc(self, gay, dya);
		ltc(self, gaw, dyb);
		ltc(self, gam, dyc);
		ltc(self, gai, dyd);
		ltc(self, gag, dye);
		ltc(self, gae, dyf);
		ltc(self, gac, dyg);
		ltc(self, gaa, dyh);
		ltc(self, fzy, dyi);
		ltc(self, fzm, dyj);
		ltc(self, fzg, dyk);
		ltc(self, fze, dyl);
		ltc(self, fza, dym);
		ltc(self, fyy, dyn);
		ltc(self, fzc, dyo);
		ltc(self, gau, dyp);
		ltc(self, gas, dyq);
		ltc(self, gaq, dyr);
		ltc(self, gao, dys);
		ltc(self, gak, dyt);
		ltc(self, fzw, dyu);
		ltc(self, fzu, dyv);
		ltc(self, fzs, dyw);
		ltc(self, fzq, dyx);
		ltc(self, fzo, dyy);
		ltc(self, fzk, dyz);
		ltc(self, fzi, dza);
	}

	/// <summary>
	/// Forwards every argument except self to obf and returns obf's HRESULT unchanged. Any change
	/// to HandlingCode is made by obf.
	/// </summary>
	internal static int OnDragStateChanged(CFactoryDesignApplication* self, DragStateEnum DragState, ShiftStateEnum ShiftKeys, Point* ModelPosition, Point2d* ViewPosition, View* View, NameValueMap* AdditionalInfo, HandlingCodeEnum* HandlingCode)
	{
		return obf(DragState, ShiftKeys, ModelPosition, ViewPosition, View, AdditionalInfo, HandlingCode);
	}

	/// <summary>
	/// Hides the annotation popup on any call, ignoring the position and view, and always reports
	/// S_OK.
	/// </summary>
	internal static int HideAnnotationPopup(CFactoryDesignApplication* self, Point* ModelPosition, Point2d* ViewPosition, View* pView)
	{
		Autodesk.Factory.Core.Misc.AnnotationPopupUtil.HidePopup();
		return 0;
	}

	/// <summary>
	/// Hands the newly opened browser to nlv. The application pointer is not passed on.
	/// </summary>
	internal static void OnContentBrowserOpened(CFactoryDesignApplication* self, CContentBrowser* browser)
	{
		nlv(browser);
	}

	internal static int OnDocumentFeatureRequested(CFactoryDesignApplication* self, Document* DocumentObject, ClientFeature* pFeature, NameValueMap* Context, HandlingCodeEnum* HandlingCode)
	{
		return 0;
	}

	/// <summary>
	/// Lets qqx resolve the file. Only a negative (failed) result from qqx writes handling code
	/// 0x202. The method still returns S_OK, so the failure is signalled through the handling code,
	/// not the HRESULT.
	/// </summary>
	internal static int OnLibraryFileResolved(CFactoryDesignApplication* self, char* RelativeFileName, char* LibraryName, tagSAFEARRAY* pCustomLogicalName, EventTimingEnum timing, NameValueMap* pContext, char** pFullFileName, HandlingCodeEnum* HandlingCode)
	{
		if (qqx(RelativeFileName, LibraryName, pCustomLogicalName, timing, pContext, pFullFileName, HandlingCode) < 0) {
			*(int*)HandlingCode = 0x202;
		}
		return 0;
	}

	/// <summary>
	/// The after-timing half of the resolution pair. It accepts the event and leaves HandlingCode
	/// alone.
	/// </summary>
	internal static int OnLibraryFileResolvedAfter(CFactoryDesignApplication* self, char* RelativeFileName, char* LibraryName, tagSAFEARRAY* pCustomLogicalName, char* FullFileName, Document* document, EventTimingEnum timing, NameValueMap* pContext, HandlingCodeEnum* HandlingCode)
	{
		return 0;
	}

	/// <summary>
	/// Maps the command id through qqs and runs the result through pug. A non-negative HRESULT
	/// marks the command handled with 0x201. A failure leaves the handling code as the host set it.
	/// S_OK is returned either way.
	/// </summary>
	internal static int OnCommandIdRequested(CFactoryDesignApplication* self, int iCommandId, NameValueMap* Context, HandlingCodeEnum* HandlingCode)
	{
		if (pug(qqs(iCommandId)) >= 0) {
			*(int*)HandlingCode = 0x201;
		}
		return 0;
	}

	/// <summary>
	/// Returns the constant 195. RegisterDesignApplicationHandlers pairs this same literal with
	/// dzb.
	/// </summary>
	internal static int GetTypeCode195(tl* self)
	{
		return 195;
	}

	internal static int GetTypeCode160(tm* self)
	{
		return 160;
	}

	internal static int GetTypeCode159(tn* self)
	{
		return 159;
	}

	internal static int GetTypeCode158(to* self)
	{
		return 158;
	}

	internal static int GetTypeCode157(tp* self)
	{
		return 157;
	}

	internal static int GetTypeCode156(tq* self)
	{
		return 156;
	}

	/// <summary>
	/// Copies the first 8 bytes of self into target and returns target. Only the pointer value is
	/// copied, not what it points to.
	/// </summary>
	internal static std.ts* CopyStdValue(std.tu* self, std.ts* target)
	{
		*(long*)target = *(long*)self;
		return target;
	}

	/// <summary>
	/// Same pattern as IsNativeHandleZero: raises E_POINTER for a non-zero null argument, otherwise
	/// reports whether the stored pointer is non-zero.
	/// </summary>
	internal static bool IsPiNull(NativeRecord125* self, int @null)
	{
		if (@null != 0) {
			_com_issue_error(-2147467261);
		}
		return *(long*)self != 0L;
	}

	/// <summary>
	/// Reads the stored pointer and raises E_POINTER if it is 0, so callers never receive a null
	/// View pointer.
	/// </summary>
	internal static View* GetViewPointer2(NativeRecord137* self)
	{
		ulong view = (ulong)(*(long*)self);
		if (view == 0) {
			_com_issue_error(-2147467261);
		}
		return (View*)view;
	}

	/// <summary>
	/// An empty body. Releasing this record needs no work here.
	/// </summary>
	internal static void ReleaseStdBookmark(std.bm* self)
	{
	}

	/// <summary>
	/// Hands all cleanup of self to lxf.
	/// </summary>
	internal static void DestroyStdUa(std.ua* self)
	{
		lxf(self);
	}

	internal static void ReleaseStdBxty(std.bn._Bxty* self)
	{
	}

	/// <summary>
	/// Treats the slot the same way as the other GCHandle getters, casting the Target to
	/// FactoryAutomation.
	/// </summary>
	[SecuritySafeCritical]
	internal static FactoryAutomation GetFactoryAutomation(sp* self)
	{
		IntPtr handlePtr = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)handlePtr;
		return (FactoryAutomation)handle.Target;
	}

	/// <summary>
	/// Frees the handle and zeroes the slot. GetFactoryAutomation on this slot fails afterwards.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void FreeFactoryAutomationHandle(sp* self)
	{
		IntPtr handlePtr = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)handlePtr;
		handle.Free();
		*(long*)self = 0L;
	}

	/// <summary>
	/// Passes the buffer, its element count and an element size of 48 bytes to iou. For example,
	/// _Count 3 releases a block sized for 3 × 48 = 144 bytes.
	/// </summary>
	internal static void DeallocateStdBuffer(std.uc* self, std.tz* _Ptr, ulong _Count)
	{
		iou(_Ptr, _Count, 48uL);
	}

	internal static std.uc* CastStdPointer(std.ud* self)
	{
		return (std.uc*)self;
	}

	/// <summary>
	/// Releases the single 48-byte node whose address sits in the first 8 bytes of self.
	/// </summary>
	internal static void DeallocateStdNode(std.ud* self)
	{
		iou((void*)*(long*)self, 1uL, 48uL);
	}

	/// <summary>
	/// Same replace-and-dispose logic as SetExportAssetCommand, applied to a FactoryAutomation
	/// slot.
	/// </summary>
	internal static void SetFactoryAutomation(msclr.so* self, FactoryAutomation _new_ptr)
	{
		if ((object)GetFactoryAutomation((sp*)self) != _new_ptr) {
			int hasOld;
			if ((object)GetFactoryAutomation((sp*)self) == null) {
				hasOld = 0;
			}
			else {
				hasOld = 1;
			}
			// FactoryAutomation is assigned to IDisposable with no `as` cast, so it implements
			// IDisposable. The null test still guards a slot whose Target is null.
			if ((ushort)hasOld != 0) {
				IDisposable disposable = GetFactoryAutomation((sp*)self);
				if (disposable != null) {
					disposable.Dispose();
				}
			}
			SetFactoryAutomationTarget((sp*)self, _new_ptr);
		}
	}

	/// <summary>
	/// Changes only the handle's Target, so the GCHandle stored in self stays the same.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static sp* SetFactoryAutomationTarget(sp* self, FactoryAutomation target)
	{
		IntPtr handlePtr = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)handlePtr;
		handle.Target = target;
		return self;
	}

	/// <summary>
	/// Checks the null argument itself, then calls IsMlNull with 0 so that call never raises.
	/// </summary>
	internal static bool IsMlNullChecked(int @null, NativeRecord137* pointer)
	{
		if (@null != 0) {
			_com_issue_error(-2147467261);
		}
		// IsMlNull returns true for a non-zero stored pointer, so this wrapper gives the same
		// answer.
		return IsMlNull(pointer, 0);
	}

	/// <summary>
	/// Here, unlike IsNativeHandleZero and IsPiNull, the result is true when the stored pointer
	/// equals 0. IsAqNull and IsGuNull follow this form.
	/// </summary>
	internal static bool IsOcNull(int @null, NativeRecord036* pointer)
	{
		if (@null != 0) {
			_com_issue_error(-2147467261);
		}
		return *(long*)pointer == 0L;
	}

	internal static bool IsAqNull(int @null, NativeRecord057* pointer)
	{
		if (@null != 0) {
			_com_issue_error(-2147467261);
		}
		return *(long*)pointer == 0L;
	}

	internal static bool IsGuNull(int @null, NativeRecord013* pointer)
	{
		if (@null != 0) {
			_com_issue_error(-2147467261);
		}
		return *(long*)pointer == 0L;
	}

	/// <summary>
	/// Returns true for a non-zero stored pointer, after the usual E_POINTER check on the null
	/// argument.
	/// </summary>
	internal static bool IsTwNotNull(NativeRecord017* self, int @null)
	{
		if (@null != 0) {
			_com_issue_error(-2147467261);
		}
		return *(long*)self != 0L;
	}

	/// <summary>
	/// Returns true when the stored pointer is non-zero, which is the opposite of what its name
	/// suggests.
	/// </summary>
	internal static bool IsMlNull(NativeRecord137* self, int @null)
	{
		if (@null != 0) {
			_com_issue_error(-2147467261);
		}
		return *(long*)self != 0L;
	}

	/// <summary>
	/// Stores the address of the Document pointer, not the Document itself, through
	/// SetStdDocumentPointer, and returns self.
	/// </summary>
	internal static Block89Size8* SetStdUiDocument(Block89Size8* self, Document** document)
	{
		SetStdDocumentPointer(self, document);
		return self;
	}

	/// <summary>
	/// Builds a default std.x tag and passes it with self and _Where to lzc. lzc's result is
	/// returned unchanged.
	/// </summary>
	internal static std.ue* InsertStdNode(std.uj* self, void* _Where)
	{
		std.x tag = default(std.x);
		return lzc(self, _Where, tag);
	}

	/// <summary>
	/// Frees one 48-byte node. This matches the size used by DeallocateStdNode and
	/// DeallocateNewStdNode.
	/// </summary>
	internal static void DeallocateStdNodeHead(std.ud* self, std.tz* _Pnode)
	{
		iou(_Pnode, 1uL, 48uL);
	}

	internal static void DeallocateNewStdNode(std.tu* self, std.tz* _Newnode)
	{
		iou(_Newnode, 1uL, 48uL);
	}

	/// <summary>
	/// Writes the address of _This_arg into the first 8 bytes of self. The pointed-to Document
	/// pointer must outlive self.
	/// </summary>
	internal static Block89Size8* SetStdDocumentPointer(Block89Size8* self, Document** _This_arg)
	{
		*(long*)self = (long)_This_arg;
		return self;
	}

	/// <summary>
	/// An empty body, so no dialog data is exchanged for this window.
	/// </summary>
	internal static void OnDoDataExchange(CWnd* self, CDataExchange* pDX)
	{
	}

	/// <summary>
	/// Reports E_NOTIMPL for every command id, leaving handlingCode unwritten.
	/// </summary>
	internal static int OnDesignApplicationEvent(FW.IDesignApplication* self, int commandId, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnUserInterfaceStarted(IUtilUserInterfaceEventsHandler* self, NameValueMap* context)
	{
		return -2147467263;
	}

	internal static int OnUserInterfaceEnded(IUtilUserInterfaceEventsHandler* self, NameValueMap* context)
	{
		return -2147467263;
	}

	internal static int OnUserInterfaceEnvironmentChanged(IUtilUserInterfaceEventsHandler* self, Environment* environment, EnvironmentStateEnum environmentState, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnUserInterfaceObjectsSelected(IUtilUserInterfaceEventsHandler* self, ObjectsEnumerator* objects, NameValueMap* context)
	{
		return -2147467263;
	}

	internal static int OnUserInterfaceObjectsDeselected(IUtilUserInterfaceEventsHandler* self, ObjectsEnumerator* objects, NameValueMap* context)
	{
		return -2147467263;
	}

	internal static int OnUserInputSelectionStarted(IUtilUserInputEventsHandler* self, ObjectsEnumerator* selectedEntities, SelectionDeviceEnum selectionDevice, Point* modelPosition, Point2d* viewPosition, View* view)
	{
		return -2147467263;
	}

	internal static int OnUserInputSelectionChanged(IUtilUserInputEventsHandler* self, ObjectsEnumerator* selectedEntities, ObjectCollection* moreEntities, SelectionDeviceEnum selectionDevice, Point* modelPosition, Point2d* viewPosition, View* view)
	{
		return -2147467263;
	}

	internal static int OnUserInputPointerMoved(IUtilUserInputEventsHandler* self, Point* modelPosition, Point2d* viewPosition, View* view)
	{
		return -2147467263;
	}

	internal static int OnUserInputPointerPicked(IUtilUserInputEventsHandler* self, IDispatch** preSelectEntity, short* doHighlight, ObjectCollection** morePreSelectEntities, SelectionDeviceEnum selectionDevice, Point* modelPosition, Point2d* viewPosition, View* view)
	{
		return -2147467263;
	}

	internal static int OnUserInputMouseClicked(IUtilUserInputEventsHandler* self, ObjectsEnumerator* selectedEntities, SelectionDeviceEnum selectionDevice, MouseButtonEnum button, ShiftStateEnum shiftKeys, Point* modelPosition, Point2d* viewPosition, View* view, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnUserInputKeyDown(IUtilUserInputEventsHandler* self, char* commandName, NameValueMap* context)
	{
		return -2147467263;
	}

	internal static int OnUserInputKeyUp(IUtilUserInputEventsHandler* self, char* commandName, NameValueMap* context)
	{
		return -2147467263;
	}

	internal static int OnUserInputDragStateChanged(IUtilUserInputEventsHandler* self, DragStateEnum dragState, ShiftStateEnum shiftKeys, Point* modelPosition, Point2d* viewPosition, View* view, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnUserInputCommandBarShown(IUtilUserInputEventsHandler* self, SelectionDeviceEnum selectionDevice, NameValueMap* context, CommandBar* commandBar)
	{
		return -2147467263;
	}

	internal static int OnUserInputCommandStarted(IUtilUserInputEventsHandler* self, CommandIDEnum commandId)
	{
		return -2147467263;
	}

	internal static int OnUserInputCommandEnded(IUtilUserInputEventsHandler* self, CommandIDEnum commandId)
	{
		return -2147467263;
	}

	/// <summary>
	/// Returns S_OK, as do the view activation, view deactivation and state-change handlers below.
	/// Every other application event returns E_NOTIMPL.
	/// </summary>
	internal static int OnApplicationProjectChanged(IUtilApplicationEventsHandler* self, DesignProject* project, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return 0;
	}

	internal static int OnApplicationViewActivated(IUtilApplicationEventsHandler* self, View* view, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return 0;
	}

	internal static int OnApplicationViewDeactivated(IUtilApplicationEventsHandler* self, View* view, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return 0;
	}

	/// <summary>
	/// Startup is one of the events left at E_NOTIMPL, so the host runs its default handling.
	/// </summary>
	internal static int OnApplicationStartup(IUtilApplicationEventsHandler* self, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnApplicationShutdown(IUtilApplicationEventsHandler* self, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnApplicationViewClosed(IUtilApplicationEventsHandler* self, View* view, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnApplicationDocumentSavedAs(IUtilApplicationEventsHandler* self, Document* document, char* fullFileName, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnApplicationDocumentClosed(IUtilApplicationEventsHandler* self, Document* document, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnApplicationCommandPreExecute(IUtilApplicationEventsHandler* self, Document* document, EventTimingEnum timing, CommandTypesEnum commandType, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnApplicationDocumentOpened(IUtilApplicationEventsHandler* self, short openVisible, Document* document, char* fullFileName, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	/// <summary>
	/// Accepts the state change with S_OK and leaves handlingCode unchanged.
	/// </summary>
	internal static int OnApplicationStateChanged(IUtilApplicationEventsHandler* self, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return 0;
	}

	internal static int OnApplicationDocumentSaved(IUtilApplicationEventsHandler* self, Document* document, char* fullFileName, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnApplicationDocumentActivated(IUtilApplicationEventsHandler* self, Document* document, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnApplicationDocumentRenamed(IUtilApplicationEventsHandler* self, Document* document, char* fullFileName, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnApplicationDispatch(IUtilApplicationEventsHandler* self, IDispatch* entity, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnApplicationDocumentDeactivated(IUtilApplicationEventsHandler* self, Document* document, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnApplicationDocumentCreated(IUtilApplicationEventsHandler* self, Document* document, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnApplicationDocumentPrinted(IUtilApplicationEventsHandler* self, Document* document, EventTimingEnum timing, NameValueMap* context, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	/// <summary>
	/// The three transaction handlers all report E_NOTIMPL, so started, committed and rolled-back
	/// transactions pass through untouched.
	/// </summary>
	internal static int OnTransactionStarted(IUtilTransactionEventsHandler* self, Transaction* transaction, NameValueMap* context, EventTimingEnum timing)
	{
		return -2147467263;
	}

	internal static int OnTransactionCommitted(IUtilTransactionEventsHandler* self, Transaction* transaction, NameValueMap* context, EventTimingEnum timing, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	internal static int OnTransactionRolledBack(IUtilTransactionEventsHandler* self, Transaction* transaction, NameValueMap* context, EventTimingEnum timing, HandlingCodeEnum* handlingCode)
	{
		return -2147467263;
	}

	/// <summary>
	/// Replaces the string data held by a _bstr_t. The old block is released first. Then a new
	/// 24-byte Data_t is allocated and built from text. The result is stored even when it is null,
	/// and a null result raises E_OUTOFMEMORY (0x8007000E).
	/// </summary>
	internal static void AssignBstrValue(_bstr_t* self, char* text)
	{
		_bstr_t.Data_t* newData;
		// The first 8 bytes of self hold the Data_t pointer. The field is zeroed right after ipm
		// so an exception further on cannot leave a released pointer in place.
		ulong oldData = (ulong)(*(long*)self);
		if (oldData != 0) {
			ipm(oldData);
			*(long*)self = 0L;
		}
		// If allocation yields null, construction is skipped and newData stays null. This leads to
		// the out-of-memory error below.
		_bstr_t.Data_t* data = (_bstr_t.Data_t*)@new(24uL);
		bool constructed = false;
		// The flag records whether construction via ioy finished. If ioy throws, the finally block
		// frees the raw 24 bytes before the exception propagates.
		try {
			if (data != null) {
				newData = ioy(data, text, false);
			}
			else {
				newData = null;
			}
			constructed = true;
		} finally {
			// After a normal finish, ownership of data has passed to newData, so it must not be
			// deleted here.
			if (!constructed) {
				delete(data, 24uL);
			}
		}
		*(long*)self = (long)newData;
		// Raising after the store leaves self holding 0, so the _bstr_t is empty, not dangling,
		// when the error propagates.
		if (newData == null) {
			_com_issue_error(-2147024882);
		}
	}
}
