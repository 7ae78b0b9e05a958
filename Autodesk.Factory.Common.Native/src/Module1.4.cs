/*
 * Static helpers that bridge raw native memory and typed interface pointers. Most take a slot
 * whose first 8 bytes hold a pointer: accessors raise the COM E_POINTER error through
 * _com_issue_error when that value is zero and otherwise return it retyped, and predicates first
 * raise the same error when their int flag is nonzero and then report whether the slot is empty.
 * Other helpers forward pointer, count and element size to ono, copy single bytes or 8-byte words
 * between records, or reinterpret a record's address as another type. Two helpers recover and free
 * a GCHandle kept in native memory, and thx writes the shared static field fvb.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1 {
    /// <summary>
    /// Copies only the first byte of source into target and returns target, so it works as
    /// assignment for a settings record whose state fits in that byte. Later bytes are never read
    /// or written.
    /// </summary>
    internal static unsafe CBOMSettings* aizk(CBOMSettings* target, CBOMSettings* source)
    {   *(byte*)target = *(byte*)source;
        return target; }
    /// <summary>
    /// Reads the first byte as a flag: any nonzero byte yields true, so a stored 2 also reads as
    /// true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool sjh(CPlaceCmdSettings* settings)
    {   return *(byte*)settings != 0;
    }
    /// <summary>
    /// Writes the flag into the first byte, the same byte sjh reads, so sji(p, true) followed by
    /// sjh(p) returns true.
    /// </summary>
    internal static unsafe void sji(CPlaceCmdSettings* settings, [MarshalAs(UnmanagedType.U1)] bool value)
    {   *(bool*)settings = value;
    }
    /// <summary>
    /// Byte-wide assignment like aizk, applied to the placement command settings.
    /// </summary>
    internal static unsafe CPlaceCmdSettings* aizl(CPlaceCmdSettings* target, CPlaceCmdSettings* source)
    {   *(byte*)target = *(byte*)source;
        return target; }
    /// <summary>
    /// Returns the same address retyped with no copy, so the default-templates settings are taken
    /// to start at offset zero of the global settings. Writes through the result change the global
    /// settings record.
    /// </summary>
    internal static unsafe CDefaultTemplatesSettings* sjk(CFactoryGlobalSettings* settings)
    {   return (CDefaultTemplatesSettings*)settings;
    }
    /// <summary>
    /// Same zero-offset reinterpretation as sjk.
    /// </summary>
    internal static unsafe CDefaultTemplatesSettings* sjl(CFactoryGlobalSettings* settings)
    {   return (CDefaultTemplatesSettings*)settings;
    }
    /// <summary>
    /// Identity helper: the record is returned untouched.
    /// </summary>
    internal static unsafe CCameraUtils* skc(CCameraUtils* target)
    {   return target;
    }
    /// <summary>
    /// This assignment copies nothing from source and just returns target, so target keeps its own
    /// bytes. The same pattern repeats for the other utility and calculator types that follow.
    /// </summary>
    internal static unsafe CCameraUtils* skd(CCameraUtils* target, CCameraUtils* source)
    {   return target;
    }
    internal static unsafe CCameraUtils* aizm(CCameraUtils* target, CCameraUtils* source)
    {   return target;
    }
    internal static unsafe CDWGOverlayUtils* ske(CDWGOverlayUtils* target, CDWGOverlayUtils* source)
    {   return target;
    }
    internal static unsafe CDWGOverlayUtils* aizn(CDWGOverlayUtils* target, CDWGOverlayUtils* source)
    {   return target;
    }
    internal static unsafe CDWGUnderlayUtils* skf(CDWGUnderlayUtils* target, CDWGUnderlayUtils* source)
    {   return target;
    }
    internal static unsafe CDWGUnderlayUtils* aizo(CDWGUnderlayUtils* target, CDWGUnderlayUtils* source)
    {   return target;
    }
    internal static unsafe CInvFileUtils* ski(CInvFileUtils* target, CInvFileUtils* source)
    {   return target;
    }
    internal static unsafe DistanceCalculator* skm(DistanceCalculator* target, DistanceCalculator* source)
    {   return target;
    }
    internal static unsafe DistanceCalculator* aizq(DistanceCalculator* target, DistanceCalculator* source)
    {   return target;
    }
    internal static unsafe CWorldSpaceDistanceCalculator* skr(CWorldSpaceDistanceCalculator* target, CWorldSpaceDistanceCalculator* source)
    {   return target;
    }
    internal static unsafe CWorldSpaceDistanceCalculator* aizu(CWorldSpaceDistanceCalculator* target, CWorldSpaceDistanceCalculator* source)
    {   return target;
    }
    internal static unsafe CXYPlaneDistanceCalculator* skt(CXYPlaneDistanceCalculator* target, CXYPlaneDistanceCalculator* source)
    {   return target;
    }
    internal static unsafe CXYPlaneDistanceCalculator* aizw(CXYPlaneDistanceCalculator* target, CXYPlaneDistanceCalculator* source)
    {   return target;
    }
    /// <summary>
    /// Copies the first 8 bytes of source into result and returns result, so the caller can chain
    /// on the filled record.
    /// </summary>
    internal static unsafe std.RefCountUses* slc(std.RefCountUsesSource* source, std.RefCountUses* result)
    {   *(long*)result = *(long*)source;
        return result;
    }
    /// <summary>
    /// Forwards the weak-count record unchanged to smh.
    /// </summary>
    internal static unsafe void slh(std.RefCountWeaks* weaks)
    {   smh(weaks);
    }
    /// <summary>
    /// A nonzero nullValue raises E_POINTER before the slot is read. Otherwise it returns true when
    /// the stored pointer is zero; for example, slot 0 with nullValue 0 gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool slk(NativeBlock134* comPtr, int nullValue)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return *(long*)comPtr == 0L;
    }
    /// <summary>
    /// Reads the 8-byte pointer; zero raises E_POINTER and any other value is returned as a
    /// WorkPlaneProxy pointer. Callers get either a non-null pointer or the raised error, never a
    /// null result.
    /// </summary>
    internal static unsafe WorkPlaneProxy* slm(WorkPlaneProxyHandle* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (WorkPlaneProxy*)pointer;
    }
    /// <summary>
    /// Same null-checked dereference as slm, yielding a face proxy.
    /// </summary>
    internal static unsafe FaceProxy* sln(NativeBlock104* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (FaceProxy*)pointer;
    }
    /// <summary>
    /// Clears the slot before checking the flag, so the slot holds zero even when a nonzero
    /// nullValue raises E_POINTER.
    /// </summary>
    internal static unsafe HandleSlot* slp(HandleSlot* comPtr, int nullValue)
    {   *(long*)comPtr = 0L;
        if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return comPtr;
    }
    /// <summary>
    /// Null-checked dereference: a zero slot raises E_POINTER.
    /// </summary>
    internal static unsafe DesignProjectManager* slq(NativeBlock072* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (DesignProjectManager*)pointer;
    }
    internal static unsafe DesignProject* sls(NativeBlock071* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (DesignProject*)pointer;
    }
    /// <summary>
    /// Null-checked dereference for a component occurrence slot.
    /// </summary>
    internal static unsafe ComponentOccurrence* slv(NativeBlock042* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (ComponentOccurrence*)pointer;
    }
    /// <summary>
    /// After the flag check, the work is handed to pgk with a zero argument, and its result is
    /// returned unchanged.
    /// </summary>
    internal static unsafe NativeBlock042* slw(NativeBlock042* comPtr, int nullValue)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return pgk(comPtr, 0L);
    }
    /// <summary>
    /// Null-checked dereference yielding a matrix pointer.
    /// </summary>
    internal static unsafe Matrix* slx(MatrixHandle* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (Matrix*)pointer;
    }
    /// <summary>
    /// Null-checked dereference yielding the generic IDispatch interface.
    /// </summary>
    internal static unsafe IDispatch* slz(NativeBlock129* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (IDispatch*)pointer;
    }
    /// <summary>
    /// Passes ono the pointer stored in the node's first 8 bytes, not the node's own address, with
    /// count 1 and element size 48.
    /// </summary>
    internal static unsafe void sma(std.NodeAllocatorA* node)
    {   ono((void*)*(long*)node, 1ul, 48ul);
    }
    /// <summary>
    /// Rebuilds the GCHandle from the 8 bytes in the slot and returns its target cast to the
    /// property model. A zero slot makes the IntPtr-to-GCHandle conversion throw
    /// InvalidOperationException, and a target of another type makes the cast throw
    /// InvalidCastException.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe Autodesk.Factory.Core.Data.FactoryDataModel.FactoryAssetInstancePropertyModel smc(GcHandleRef* handleRef)
    {   IntPtr handle = new IntPtr(*(long*)handleRef);
        GCHandle gcHandle = (GCHandle)handle;
        return (Autodesk.Factory.Core.Data.FactoryDataModel.FactoryAssetInstancePropertyModel)gcHandle.Target;
    }
    /// <summary>
    /// Frees the GCHandle and then zeroes the slot, so a later smc on the same slot throws instead
    /// of reaching a freed handle. For this reason smc must run before smd, not after.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void smd(GcHandleRef* handleRef)
    {   IntPtr handle = new IntPtr(*(long*)handleRef);
        GCHandle gcHandle = (GCHandle)handle;
        gcHandle.Free();
        *(long*)handleRef = 0L;
    }
    /// <summary>
    /// Like sma, but with a 32-byte element size.
    /// </summary>
    internal static unsafe void sme(std.NativeRecord16_13* node)
    {   ono((void*)*(long*)node, 1ul, 32ul);
    }
    /// <summary>
    /// The self-assignment guard matters because smq runs on target before anything is read from
    /// _Right. When both pointers match, nothing happens and target comes back as it was.
    /// </summary>
    internal static unsafe std.StdContainer* smg(std.StdContainer* target, std.StdContainer* _Right)
    {   if ((IntPtr)target != (IntPtr)_Right)
        {   smq(target);
            // smp has an empty body, so this step only reinterprets the two pointers. The copy
            // itself happens in snw, driven by a default copy tag.
            smp((std.NativeRecord16_13*)target, (std.StdNodeAllocator*)_Right);
            std.StdContainer._Copy_tag copyTag = default(std.StdContainer._Copy_tag);
            snw(target, _Right, copyTag);
        }
        return target;
    }
    /// <summary>
    /// The element size of 8 is one pointer per component occurrence, so count 3 passes 24 bytes'
    /// worth of elements to ono.
    /// </summary>
    internal static unsafe void smn(std.StdComponentArray* allocator, ComponentOccurrence** _Ptr, ulong _Count)
    {   ono((void*)_Ptr, _Count, 8ul);
    }
    /// <summary>
    /// Reinterprets the record's address as the component array with no copy.
    /// </summary>
    internal static unsafe std.StdComponentArray* smo(std.NativeRecord24S* source)
    {   return (std.StdComponentArray*)source;
    }
    /// <summary>
    /// Intentionally empty; smg still calls it, so the call has no effect.
    /// </summary>
    internal static unsafe void smp(std.NativeRecord16_13* target, std.StdNodeAllocator* _Al)
    {
    }
    /// <summary>
    /// Copies the leading 8-byte word from the container into result.
    /// </summary>
    internal static unsafe std.NativeRecord8_19* sms(std.StdContainer* source, std.NativeRecord8_19* result)
    {   *(long*)result = *(long*)source;
        return result;
    }
    /// <summary>
    /// Uses 48-byte elements, matching the record type's size.
    /// </summary>
    internal static unsafe void smv(std.StdDocArray* allocator, std.NativeRecord48_89* _Ptr, ulong _Count)
    {   ono((void*)_Ptr, _Count, 48ul);
    }
    /// <summary>
    /// Address reinterpretation only; nothing is copied.
    /// </summary>
    internal static unsafe std.StdDocArray* smw(std.NodeAllocatorA* source)
    {   return (std.StdDocArray*)source;
    }
    /// <summary>
    /// Uses 32-byte node elements, the same size spa and sme use for single nodes.
    /// </summary>
    internal static unsafe void smy(std.StdNodeAllocator* allocator, std.NativeRecord32_77* _Ptr, ulong _Count)
    {   ono((void*)_Ptr, _Count, 32ul);
    }
    internal static unsafe std.StdNodeAllocator* smz(std.NativeRecord16_13* source)
    {   return (std.StdNodeAllocator*)source;
    }
    /// <summary>
    /// Zeroes the slot, then lets soc fill it from the document. Any failing HRESULT is raised
    /// except E_NOINTERFACE. In that case the slot keeps whatever soc left there, zero if soc wrote
    /// nothing, so callers must still test for null.
    /// </summary>
    internal static unsafe NativeBlock129* snm(NativeBlock129* comPtr, Document* p)
    {   *(long*)comPtr = 0L;
        int hresult = soc(comPtr, p);
        if (hresult < 0 && hresult != -2147467262)
        {   _com_issue_error(hresult);
        }
        return comPtr;
    }
    /// <summary>
    /// Same query pattern as snm, using sod on a component occurrence.
    /// </summary>
    internal static unsafe NativeBlock129* snn(NativeBlock129* comPtr, ComponentOccurrence* p)
    {   *(long*)comPtr = 0L;
        int hresult = sod(comPtr, p);
        if (hresult < 0 && hresult != -2147467262)
        {   _com_issue_error(hresult);
        }
        return comPtr;
    }
    /// <summary>
    /// Forwards the copy of [_First, _Last) to _Dest through soo, passing the range itself as the
    /// allocator argument.
    /// </summary>
    internal static unsafe void sny(std.StdComponentRange* range, CComponentInstance** _First, CComponentInstance** _Last, CComponentInstance** _Dest)
    {   soo(_First, _Last, _Dest, (std.StdComponentAllocator*)range);
    }
    /// <summary>
    /// Identity helper; som and sop below are empty, so these three leave memory unchanged.
    /// </summary>
    internal static unsafe CComponentInstance** sol(CComponentInstance** _Ptr)
    {   return _Ptr;
    }
    internal static unsafe void som(std.StdComponentAllocator* allocator, CComponentInstance** _Ptr)
    {
    }
    internal static unsafe void sop(std.StdComponentRange* range, CComponentInstance** first, CComponentInstance** last)
    {
    }
    /// <summary>
    /// The opposite of slk's test: after the flag check it returns true when the slot is non-null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool sos(ValueHandleB* comPtr, int nullValue)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return *(long*)comPtr != 0L;
    }
    /// <summary>
    /// Null-checked dereference yielding a work plane.
    /// </summary>
    internal static unsafe WorkPlane* sot(ValueHandleB* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (WorkPlane*)pointer;
    }
    /// <summary>
    /// Non-null test for a component occurrence slot, raising first when the flag is set.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool sou(NativeBlock042* comPtr, int nullValue)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return *(long*)comPtr != 0L;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool sov(MatrixHandle* comPtr, int nullValue)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return *(long*)comPtr != 0L;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool sow(NativeBlock103* comPtr, int nullValue)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return *(long*)comPtr != 0L;
    }
    /// <summary>
    /// Stores the 8-byte pointer from value into _Ptr, but only when _Ptr is non-null. A null
    /// destination is skipped silently.
    /// </summary>
    internal static unsafe void soy(std.StdComponentIterator* iterator, CComponentInstance** _Ptr, CComponentInstance** value)
    {   if (_Ptr != null)
        {   *(long*)_Ptr = *(long*)value;
        }
    }
    /// <summary>
    /// Passes the node itself to ono, with count 1 and size 32.
    /// </summary>
    internal static unsafe void spa(std.NativeRecord16_13* allocator, std.NativeRecord32_77* _Pnode)
    {   ono((void*)_Pnode, 1ul, 32ul);
    }
    /// <summary>
    /// Hands the drag context to rkf, reinterpreted as a BoolHandleG, together with the view.
    /// </summary>
    internal static unsafe void spg(CDragContext* context, View* pView)
    {   rkf((BoolHandleG*)context, pView);
    }
    /// <summary>
    /// Empty body, so this call leaves the context unchanged.
    /// </summary>
    internal static unsafe void sph(CDragContext* context)
    {
    }
    /// <summary>
    /// Forwards the context unchanged to spk.
    /// </summary>
    internal static unsafe void spj(CDragContext* context)
    {   spk(context);
    }
    internal static unsafe CFactoryMathUtils* spr(CFactoryMathUtils* target, CFactoryMathUtils* source)
    {   return target;
    }
    internal static unsafe CFactoryMathUtils* aizz(CFactoryMathUtils* target, CFactoryMathUtils* source)
    {   return target;
    }
    internal static unsafe CFactoryGeometryUtils* sps(CFactoryGeometryUtils* target, CFactoryGeometryUtils* source)
    {   return target;
    }
    internal static unsafe CFactoryGeometryUtils* ajaa(CFactoryGeometryUtils* target, CFactoryGeometryUtils* source)
    {   return target;
    }
    /// <summary>
    /// Returns a fixed value with no input; ssl below does the same with its own constant.
    /// </summary>
    internal static int srj()
    {   return 61;
    }
    internal static int ssl()
    {   return 67;
    }
    /// <summary>
    /// Calls sts with the second argument fixed to true and passes its result through.
    /// </summary>
    internal static unsafe int stt(CFactoryGizmo* gizmo)
    {   return sts(gizmo, true);
    }
    /// <summary>
    /// Copies the iterator's first 8 bytes into result. A second overload below differs only in its
    /// result type.
    /// </summary>
    internal static unsafe std.NativeRecord8_33* svi(std.StdIteratorBase* source, std.NativeRecord8_33* result)
    {   *(long*)result = *(long*)source;
        return result;
    }
    /// <summary>
    /// Forwards the storage pointer unchanged to svz.
    /// </summary>
    internal static unsafe void svk(std.StdStringStorage* storage)
    {   svz(storage);
    }
    /// <summary>
    /// Non-null test on a view slot, checking the flag first.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool svm(BoolHandleG* comPtr, int nullValue)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return *(long*)comPtr != 0L;
    }
    /// <summary>
    /// Null-checked dereference yielding a view; tay below does the same on the same slot type.
    /// </summary>
    internal static unsafe View* svn(BoolHandleG* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (View*)pointer;
    }
    internal static unsafe RenderStyle* svq(RenderStyleHandle* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (RenderStyle*)pointer;
    }
    /// <summary>
    /// svs returns true for a non-null vector slot, and svt below returns true for an empty one.
    /// Both raise E_POINTER first when nullValue is nonzero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool svs(ValueHandleM* comPtr, int nullValue)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return *(long*)comPtr != 0L;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool svt(ValueHandleM* comPtr, int nullValue)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return *(long*)comPtr == 0L;
    }
    /// <summary>
    /// Null-checked dereference yielding a vector.
    /// </summary>
    internal static unsafe Vector* svu(ValueHandleM* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (Vector*)pointer;
    }
    /// <summary>
    /// Empty-slot test on a point slot.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool svv(FoHandle* comPtr, int nullValue)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return *(long*)comPtr == 0L;
    }
    internal static unsafe Point* svw(FoHandle* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (Point*)pointer;
    }
    /// <summary>
    /// Follows the stored pointer like sma, with 48-byte size and count 1.
    /// </summary>
    internal static unsafe void svx(std.StdListAllocator* node)
    {   ono((void*)*(long*)node, 1ul, 48ul);
    }
    /// <summary>
    /// Passes the node's own address to ono, with count 1 and size 48.
    /// </summary>
    internal static unsafe void swd(std.StdListAllocator* allocator, std.NativeRecord48_91* _Pnode)
    {   ono((void*)_Pnode, 1ul, 48ul);
    }
    internal static unsafe std.NativeRecord8_60* svi(std.StdIteratorBase* source, std.NativeRecord8_60* result)
    {   *(long*)result = *(long*)source;
        return result;
    }
    /// <summary>
    /// Double elements are 8 bytes, so count 4 covers 32 bytes.
    /// </summary>
    internal static unsafe void swh(std.StdDoubleAllocator* allocator, double* _Ptr, ulong _Count)
    {   ono((void*)_Ptr, _Count, 8ul);
    }
    internal static unsafe std.StdDoubleAllocator* swi(std.NativeRecord24AN* source)
    {   return (std.StdDoubleAllocator*)source;
    }
    /// <summary>
    /// 48-byte list elements, matching swd and sxk.
    /// </summary>
    internal static unsafe void swk(std.StdListBlock* allocator, std.NativeRecord48_91* _Ptr, ulong _Count)
    {   ono((void*)_Ptr, _Count, 48ul);
    }
    internal static unsafe std.StdListBlock* swl(std.StdListAllocator* source)
    {   return (std.StdListBlock*)source;
    }
    /// <summary>
    /// Takes the flag before the pointer, the reverse of the slk-style helpers, but the logic is
    /// the same: raise when the flag is set, then report whether the slot is empty.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool sxb(int nullValue, GkHandle* p)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return *(long*)p == 0L;
    }
    internal static unsafe void sxk(std.StdListAllocator* allocator, std.NativeRecord48_91* _Pnode)
    {   ono((void*)_Pnode, 1ul, 48ul);
    }
    internal static unsafe void sxm(std.StdIteratorBase* allocator, std.NativeRecord48_91* _Newnode)
    {   ono((void*)_Newnode, 1ul, 48ul);
    }
    /// <summary>
    /// Null-checked dereference yielding an arc.
    /// </summary>
    internal static unsafe Arc3d* syf(Arc3dHandle* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (Arc3d*)pointer;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool syk(int nullValue, FoHandle* p)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return *(long*)p == 0L;
    }
    /// <summary>
    /// Folds every non-negative result from adiv into 0, so a success code such as S_FALSE (1)
    /// comes back as plain success. A negative result is passed through unchanged.
    /// </summary>
    internal static unsafe int sza(CGiGizmoHighlightNode* node, EventTimingEnum eBeforeAfter, Point* pModelPos, Point2d* pViewPos, View* pView)
    {   int drawResult = adiv((Framework.CGiNode*)node, eBeforeAfter, pModelPos, pViewPos, pView);
        int result;
        if (drawResult >= 0)
        {   result = 0;
        }
        else
        {   result = drawResult;
        }
        return result;
    }
    internal static unsafe CInvViewingUtils* szn(CInvViewingUtils* target, CInvViewingUtils* source)
    {   return target;
    }
    internal static unsafe CInvViewingUtils* ajab(CInvViewingUtils* target, CInvViewingUtils* source)
    {   return target;
    }
    internal static unsafe GeLibMath* szo(GeLibMath* target, GeLibMath* source)
    {   return target;
    }
    internal static unsafe GeLibMath* ajac(GeLibMath* target, GeLibMath* source)
    {   return target;
    }
    /// <summary>
    /// Always returns 0 without touching the handler; tae below does the same.
    /// </summary>
    internal static unsafe int szs(CLineTranslateDragHandler* handler)
    {   return 0;
    }
    internal static unsafe int tae(CPlaneTranslateDragHandler* handler)
    {   return 0;
    }
    /// <summary>
    /// Empty-slot test on a line slot.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool tav(GenericHandle* comPtr, int nullValue)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return *(long*)comPtr == 0L;
    }
    internal static unsafe Line* taw(GenericHandle* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (Line*)pointer;
    }
    internal static unsafe View* tay(BoolHandleG* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (View*)pointer;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool taz(BoolHandleB* comPtr, int nullValue)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return *(long*)comPtr == 0L;
    }
    /// <summary>
    /// Null-checked dereference yielding a 2D point.
    /// </summary>
    internal static unsafe Point2d* tba(BoolHandleB* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (Point2d*)pointer;
    }
    /// <summary>
    /// After the flag check, delegates to rkm with a zero argument and returns its result.
    /// </summary>
    internal static unsafe ValueHandleM* tbb(ValueHandleM* comPtr, int nullValue)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return rkm(comPtr, 0L);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool tbc(FoHandle* comPtr, int nullValue)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return *(long*)comPtr != 0L;
    }
    /// <summary>
    /// Identity helper; tbh below is empty.
    /// </summary>
    internal static unsafe double* tbg(double* _Ptr)
    {   return _Ptr;
    }
    internal static unsafe void tbh(std.StdDoubleAllocator* allocator, double* _Ptr)
    {
    }
    /// <summary>
    /// tbj and tbk have identical bodies: each copies the double only when the destination is
    /// non-null.
    /// </summary>
    internal static unsafe void tbj(std.StdDoubleSlot* slot, double* _Ptr, double* value)
    {   if (_Ptr != null)
        {   *_Ptr = *value;
        }
    }
    internal static unsafe void tbk(std.StdDoubleSlot* slot, double* _Ptr, double* value)
    {   if (_Ptr != null)
        {   *_Ptr = *value;
        }
    }
    /// <summary>
    /// Always returns false; the value and repaint flag are ignored.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool tbq(CGizmoHUD* hud, double dVal, [MarshalAs(UnmanagedType.U1)] bool bRepaint)
    {   return false;
    }
    /// <summary>
    /// Copies the leading 8-byte word into result.
    /// </summary>
    internal static unsafe std.NativeHandle8BD* tbt(std.NativeBlob24Bytes24* source, std.NativeHandle8BD* result)
    {   *(long*)result = *(long*)source;
        return result;
    }
    /// <summary>
    /// Null-checked dereference yielding units of measure.
    /// </summary>
    internal static unsafe UnitsOfMeasure* tbu(UnitsOfMeasureHandle* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (UnitsOfMeasure*)pointer;
    }
    internal static unsafe FWxHeadsUpDisplayField** tby(FWxHeadsUpDisplayField** _Ptr)
    {   return _Ptr;
    }
    internal static unsafe void tbz(std.StdHudStorage* allocator, FWxHeadsUpDisplayField** _Ptr)
    {
    }
    /// <summary>
    /// Guarded pointer store, the same as soy but for HUD fields.
    /// </summary>
    internal static unsafe void tcb(std.StdHudArray* array, FWxHeadsUpDisplayField** _Ptr, FWxHeadsUpDisplayField** value)
    {   if (_Ptr != null)
        {   *(long*)_Ptr = *(long*)value;
        }
    }
    /// <summary>
    /// Zeroes all 24 bytes of the variant before VariantInit, which sets its type to VT_EMPTY, so
    /// no stale bytes remain in the value area.
    /// </summary>
    internal static unsafe ATL.CComVariant* tcc(ATL.CComVariant* variant)
    {   memset((void*)variant, 0, 24ul);
        VariantInit((tagVARIANT*)variant);
        return variant;
    }
    internal static unsafe void tck(ATL.AtlBuffer* buffer)
    {   ter((ATL.AtlBufferBlock*)buffer);
    }
    /// <summary>
    /// Forwards to tej and discards the HRESULT, so an unlock or destroy failure is not reported to
    /// the caller.
    /// </summary>
    internal static unsafe void tdz(ATL.AtlSafeArray* safeArray)
    {   tej(safeArray);
    }
    /// <summary>
    /// Returns the pointer stored in the first 8 bytes of the value, with no null check.
    /// </summary>
    internal static unsafe Point* teb(ATL.AtlPointValue* value)
    {   return (Point*)*(long*)value;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool tef(NativeBlock126* comPtr, int nullValue)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return *(long*)comPtr != 0L;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool teh(NativeBlock123* comPtr, int nullValue)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return *(long*)comPtr != 0L;
    }
    /// <summary>
    /// Null-checked dereference yielding a graphics index set.
    /// </summary>
    internal static unsafe GraphicsIndexSet* tei(NativeBlock123* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (GraphicsIndexSet*)pointer;
    }
    /// <summary>
    /// A zero slot returns 0 (S_OK) without doing anything. Otherwise the array is unlocked, then
    /// destroyed. The slot is cleared only when both calls succeed; if unlocking fails, destroy is
    /// skipped and the slot keeps its pointer while the failing HRESULT is returned.
    /// </summary>
    internal static unsafe int tej(ATL.AtlSafeArray* safeArray)
    {   int result = 0;
        ulong array = (ulong)(*(long*)safeArray);
        if (array != 0ul)
        {   result = SafeArrayUnlock(array);
            if (result >= 0)
            {   result = SafeArrayDestroy(*(long*)safeArray);
                if (result >= 0)
                {   *(long*)safeArray = 0L;
                }
            }
        }
        return result;
    }
    /// <summary>
    /// Follows memmove_s rules. A zero source size returns 0 before any null check, so null
    /// pointers are accepted when there is nothing to copy.
    /// </summary>
    internal static unsafe int tew(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
    {   if (_SourceSize == 0ul)
        {   return 0;
        }
        // A null destination or source sets errno to 22 (EINVAL), invokes the invalid-parameter
        // handler and returns 22.
        if (_Destination == null)
        {   *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        if (_Source == null)
        {   *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        // For example, a 16-byte source into an 8-byte destination sets errno to 34 (ERANGE),
        // returns 34 and copies nothing. Equal sizes pass this check.
        if (_DestinationSize < _SourceSize)
        {   *_errno() = 34;
            _invalid_parameter_noinfo();
            return 34;
        }
        // memmove is used, so overlapping source and destination regions still copy correctly.
        memmove(_Destination, _Source, _SourceSize);
        return 0;
    }
    /// <summary>
    /// Assigns through tiy on the base parts of both folders, then returns target for chaining.
    /// </summary>
    internal static unsafe CBrowserFolder* tfd(CBrowserFolder* target, CBrowserFolder* source)
    {   tiy((ATL.AtlBrowserBase*)target, (ATL.AtlBrowserBase*)source);
        return target;
    }
    /// <summary>
    /// tfr and tfs both return tfh's result. tft and tfu below both call tfj and ignore the
    /// transaction argument.
    /// </summary>
    internal static unsafe int tfr(CFactoryFloorManager* manager)
    {   return tfh(manager);
    }
    internal static unsafe int tfs(CFactoryFloorManager* manager)
    {   return tfh(manager);
    }
    internal static unsafe int tft(CFactoryFloorManager* manager, Transaction* TransactionObject)
    {   return tfj(manager);
    }
    internal static unsafe int tfu(CFactoryFloorManager* manager, Transaction* TransactionObject)
    {   return tfj(manager);
    }
    /// <summary>
    /// Always returns false and writes none of its output parameters, so callers must not rely on
    /// their contents afterwards.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool tgx(CFloorControlPointsController* controller, Point* pPt, UnitVector* pDirection, double* dHeadRadius, double* dHeadLength, double* dShaftRadius, double* dShaftLength, uint* uiSides)
    {   return false;
    }
    /// <summary>
    /// Stores the square root of two in the shared static fvb. Repeated calls write the same value
    /// again.
    /// </summary>
    internal static void thx()
    {   fvb = sqrt(2d);
    }
    /// <summary>
    /// Copies the leading 8-byte word; tjc below forwards the blob unchanged to tkn.
    /// </summary>
    internal static unsafe std.NativeHandle8BG* tja(std.NativeBlob24Bytes27* source, std.NativeHandle8BG* result)
    {   *(long*)result = *(long*)source;
        return result;
    }
    internal static unsafe void tjc(std.NativeBlob24Bytes27* pointer)
    {   tkn(pointer);
    }
    /// <summary>
    /// tje has two overloads that differ only in the result type; both copy the first 8 bytes.
    /// </summary>
    internal static unsafe std.NativeHandle8V* tje(std.NativeBlob24Bytes26* source, std.NativeHandle8V* result)
    {   *(long*)result = *(long*)source;
        return result;
    }
    internal static unsafe std.NativeHandle8BF* tje(std.NativeBlob24Bytes26* source, std.NativeHandle8BF* result)
    {   *(long*)result = *(long*)source;
        return result;
    }
    /// <summary>
    /// Forwards the proxy unchanged to tko.
    /// </summary>
    internal static unsafe void tjf(std.NativeBlob24Bytes26* proxy)
    {   tko(proxy);
    }
    /// <summary>
    /// Null-checked dereference: a zero slot raises E_POINTER; the same shape continues for the
    /// sketch, document and application slots below.
    /// </summary>
    internal static unsafe PartFeatures* tjg(PartFeaturesHandle* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (PartFeatures*)pointer;
    }
    internal static unsafe ComponentOccurrenceProxy* tji(NativeBlock043* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (ComponentOccurrenceProxy*)pointer;
    }
    internal static unsafe Materials* tjl(MaterialsHandle* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (Materials*)pointer;
    }
    internal static unsafe TwoPointDistanceDimConstraint* tjo(TwoPointDimHandle* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (TwoPointDistanceDimConstraint*)pointer;
    }
    internal static unsafe SketchPoints* tjq(SketchPointsHandle* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (SketchPoints*)pointer;
    }
    internal static unsafe SketchLines* tjs(SketchLinesHandle* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (SketchLines*)pointer;
    }
    internal static unsafe SketchPoint* tju(SketchPointHandle* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (SketchPoint*)pointer;
    }
    internal static unsafe SketchEntitiesEnumerator* tjw(SketchEntitiesEnumHandle* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (SketchEntitiesEnumerator*)pointer;
    }
    internal static unsafe SketchLine* tjy(SketchLineHandle* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (SketchLine*)pointer;
    }
    internal static unsafe DimensionConstraints* tka(NativeBlock076* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (DimensionConstraints*)pointer;
    }
    internal static unsafe Documents* tkc(NativeBlock083* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (Documents*)pointer;
    }
    /// <summary>
    /// Null-checked dereference yielding the application object.
    /// </summary>
    internal static unsafe Application* tke(ApplicationHandle* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (Application*)pointer;
    }
    internal static unsafe AttributeManager* tkf(NativeBlock008* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (AttributeManager*)pointer;
    }
    internal static unsafe DocumentsEnumerator* tkh(NativeBlock084* comPtr)
    {   long pointer = *(long*)comPtr;
        if (pointer == 0L)
        {   _com_issue_error(-2147467261);
        }
        return (DocumentsEnumerator*)pointer;
    }
    /// <summary>
    /// Clears the slot first, then raises on a nonzero flag, like slp.
    /// </summary>
    internal static unsafe NativeBlock079* tkj(NativeBlock079* comPtr, int nullValue)
    {   *(long*)comPtr = 0L;
        if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return comPtr;
    }
    /// <summary>
    /// Reinterprets the record as the observer array with no copy.
    /// </summary>
    internal static unsafe std.StdFloorObserverArray* tkm(std.NativeRecord24Z* source)
    {   return (std.StdFloorObserverArray*)source;
    }
    /// <summary>
    /// One pointer per observer, so the element size is 8.
    /// </summary>
    internal static unsafe void tkq(std.StdFloorObserverArray* allocator, IFloorDataObserver** _Ptr, ulong _Count)
    {   ono((void*)_Ptr, _Count, 8ul);
    }
    /// <summary>
    /// One pointer per control point, so the element size is 8.
    /// </summary>
    internal static unsafe void tkr(std.StdFloorPointArray* allocator, IFloorControlPoint** _Ptr, ulong _Count)
    {   ono((void*)_Ptr, _Count, 8ul);
    }
    internal static unsafe std.StdFloorPointArray* tks(std.NativeRecord24Y* source)
    {   return (std.StdFloorPointArray*)source;
    }
    /// <summary>
    /// Empty-slot test, with the flag argument first.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool tkw(int nullValue, NativeBlock079* p)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return *(long*)p == 0L;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool tkx(int nullValue, NativeBlock041* p)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return *(long*)p == 0L;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool tkz(int nullValue, RmHandle* p)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return *(long*)p == 0L;
    }
    /// <summary>
    /// Unlike tle below, which reads the same handle type directly, this passes the slot to pcs
    /// with 0 after the flag check and returns pcs's answer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool tlc(int nullValue, GzHandle* p)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return pcs(p, 0);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool tld(int nullValue, SketchPointHandle* p)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return *(long*)p == 0L;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool tle(int nullValue, GzHandle* p)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return *(long*)p == 0L;
    }
    /// <summary>
    /// Query pattern like snm: zero the slot, call tmi, and raise any failure other than
    /// E_NOINTERFACE.
    /// </summary>
    internal static unsafe NativeBlock043* tlg(NativeBlock043* comPtr, ComponentOccurrence* p)
    {   *(long*)comPtr = 0L;
        int hresult = tmi(comPtr, p);
        if (hresult < 0 && hresult != -2147467262)
        {   _com_issue_error(hresult);
        }
        return comPtr;
    }
    /// <summary>
    /// Empty-slot test, with the flag argument first.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool tlh(int nullValue, ComResultHandle* p)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return *(long*)p == 0L;
    }
    /// <summary>
    /// Empty-slot test on the IDispatch slot type that slz dereferences.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool tlk(int nullValue, NativeBlock129* p)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return *(long*)p == 0L;
    }
    /// <summary>
    /// Empty-slot test, raising E_POINTER first when the flag is set.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool tlm(int nullValue, NativeBlock124* p)
    {   if (nullValue != 0)
        {   _com_issue_error(-2147467261);
        }
        return *(long*)p == 0L;
    }
}
