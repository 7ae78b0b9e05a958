/*
 * Low-level helpers for native handle structs whose first 8 bytes hold an object or interface
 * pointer. They test, unwrap, reset and copy that slot, and many of them raise a COM error through
 * _com_issue_error when given a non-zero iType or an empty slot. Alongside these are bounded
 * memory copies that report errors through errno, a SAFEARRAY unlock-and-destroy helper, and
 * GC-handle helpers that keep a managed object behind a 64-bit slot and move, retarget or free it.
 * Several settings types are handled as a single leading byte for reset and equality. A
 * process-wide snap manager lives in gwg: GetOrCreateSnapManager builds it on first use, the snap
 * queries read its first field, and DestroySnapManager frees it and clears gwg so it can be built
 * again.
 */
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
	/// <summary>
	/// Reads the first 8 bytes of the handle as the wrapped pointer and reports whether it is zero;
	/// the other IsNullHandle overloads with this shape differ only in the handle type. iType is a
	/// mode value that must be 0. Any other value first raises a COM error through _com_issue_error
	/// with a failing HRESULT, and the null test runs only if that call returns.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNullHandle(int iType, UnitsOfMeasureHandle* pVal) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    // pVal itself is dereferenced without a check, so it must address at least 8 readable
	    // bytes.
	    return *(long*)pVal==0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNullHandle(int iType, ValueHandleB* pVal) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal==0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNullHandle(int iType, NativeBlock042* pVal) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal==0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNullHandle(int iType, ApplicationHandle* pVal) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal==0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNullHandle(int iType, NativeBlock040* pVal) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal==0L;
	}

	internal static IFloorDataObserver** PassThroughObserverPointer(IFloorDataObserver** _Ptr) {
	    return _Ptr;
	}

	internal static void ReleaseObserverPointer(std.StdFloorObserverArray* pThis, IFloorDataObserver** _Ptr) {
	}

	/// <summary>
	/// Mirror of IsNullHandle with the arguments in the other order: true when the stored pointer
	/// is non-zero. The same iType rule applies, so callers pass 0 for a plain test.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotNullHandle(RenderStyleHandle* pVal, int iType) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal!=0L;
	}

	internal static IFloorControlPoint** PassThroughControlPointPointer(IFloorControlPoint** _Ptr) {
	    return _Ptr;
	}

	internal static void ReleaseControlPointPointer(std.StdFloorPointArray* pThis, IFloorControlPoint** _Ptr) {
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotNullHandle(rs* pVal, int iType) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal!=0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotNullHandle(NativeBlock041* pVal, int iType) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal!=0L;
	}

	/// <summary>
	/// Unwraps the stored interface pointer and raises a COM error instead of returning null, so
	/// callers can use the result without their own check. The handle itself is left unchanged, and
	/// the GetNonNull helpers below follow the same pattern.
	/// </summary>
	internal static ComponentDefinition* GetNonNullComponentDefinition(NativeBlock041* pVal) {
	    ulong pRawIfc=(ulong)(*(long*)pVal);
	    if (pRawIfc==0ul) _com_issue_error(-2147467261);
	    return (ComponentDefinition*)pRawIfc;
	}

	/// <summary>
	/// Copies one 8-byte pointer from _First into the slot at _Dest. A null _Dest makes this a
	/// no-op; when _Dest is non-null, _First must be readable.
	/// </summary>
	internal static void AssignObserverIfNotNull(std.aae* pThis, IFloorDataObserver** _Dest, IFloorDataObserver** _First) {
	    if (_Dest!=null) {
	        *(long*)_Dest=*(long*)_First;
	    }
	}

	internal static void AssignControlPointIfNotNull(std.aaf* pThis, IFloorControlPoint** _Dest, IFloorControlPoint** _First) {
	    if (_Dest!=null) {
	        *(long*)_Dest=*(long*)_First;
	    }
	}

	internal static void AssignControlPointIfNotNullAlt(std.aaf* pThis, IFloorControlPoint** _Dest, IFloorControlPoint** _First) {
	    if (_Dest!=null) {
	        *(long*)_Dest=*(long*)_First;
	    }
	}

	internal static double AbsoluteValue(double _Xx) {
	    return fabs(_Xx);
	}

	/// <summary>
	/// The result comes from tnw(pThis) alone, and GetGridState below returns the same call.
	/// </summary>
	internal static int GetGridStatus(CFactoryGridManager* pThis, Transaction* TransactionObject) {
	    return tnw(pThis);
	}

	internal static int GetGridState(CFactoryGridManager* pThis, Transaction* TransactionObject) {
	    return tnw(pThis);
	}

	/// <summary>
	/// Accepts every transaction unconditionally.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AlwaysAccept(CFactoryGridManager* pThis, Transaction* TransactionObject) {
	    return true;
	}

	/// <summary>
	/// Zeroes the stored pointer before the iType check, so the handle is already cleared even when
	/// a non-zero iType raises the COM error. The same pointer is returned so calls can be chained.
	/// </summary>
	internal static BoolHandleB* ResetHandle(BoolHandleB* pThis, int iType) {
	    *(long*)pThis=0L;
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return pThis;
	}

	/// <summary>
	/// Obtains a distance into pdDist by calling adql on the wrapped interface pointer. An empty
	/// handle returns the failing HRESULT -2147467259 without calling adql and leaves pdDist
	/// untouched.
	/// </summary>
	internal static int GetLineDistance(CFactoryLine2dUtil* pThis, Point2d* pt, double* pdDist) {
	    if (IsNullHandle(0, (ValueHandleL*)pThis)) {
	        return -2147467259;
	    }
	    ulong pRawIfc=(ulong)(*(long*)pThis);
	    if (pRawIfc==0ul) _com_issue_error(-2147467261);
	    int hr=adql(pRawIfc, pt, pdDist);
	    // Any non-negative HRESULT collapses to 0, while failures pass through unchanged. For
	    // example, adql returning 1 gives 0, and a negative code such as -7 is returned as is.
	    return (hr>=0?0:hr);
	}

	/// <summary>
	/// The same address is passed to tre, reinterpreted as ATL.aas.
	/// </summary>
	internal static void DisposeAtlEntry(ATL.aan* pThis) {
	    tre((ATL.aas*)pThis);
	}

	/// <summary>
	/// The HRESULT from UnlockAndDestroySafeArray is discarded here. A failed unlock or destroy
	/// therefore goes unreported and leaves the stored array pointer set.
	/// </summary>
	internal static void DestroySafeArrayHandle(ATL.aam* pThis) {
	    UnlockAndDestroySafeArray(pThis);
	}

	/// <summary>
	/// Returns the contents of the first slot. AsPointerArray, by contrast, returns the address of
	/// that slot.
	/// </summary>
	internal static ATL.aap* GetHandleValue(ATL.AtlPointValue* pThis) {
	    return (ATL.aap*)(*(long*)pThis);
	}

	/// <summary>
	/// Reinterprets the value's own address as a pointer-to-pointer, so callers can read or
	/// overwrite the stored Point pointer in place.
	/// </summary>
	internal static Point** AsPointerArray(ATL.AtlPointValue* pThis) {
	    return (Point**)pThis;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotNullHandle(ValueHandleF* pVal, int iType) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal!=0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotNullHandle(NativeBlock128* pVal, int iType) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal!=0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotNullHandle(NativeBlock118* pVal, int iType) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal!=0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotNullHandle(NativeBlock119* pVal, int iType) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal!=0L;
	}

	/// <summary>
	/// Unlocks and then destroys the SAFEARRAY held in the first field. Unlocking comes first
	/// because SafeArrayDestroy fails on an array that is still locked.
	/// </summary>
	internal static int UnlockAndDestroySafeArray(ATL.aam* pThis) {
	    int hr=0;
	    ulong var=(ulong)(*(long*)pThis);
	    // An empty slot is a no-op that returns 0, so a second call after a successful one is
	    // harmless.
	    if (var!=0ul) {
	        hr=SafeArrayUnlock(var);
	        if (hr>=0) {
	            hr=SafeArrayDestroy(*(long*)pThis);
	            // The slot is zeroed only after both calls succeed. If either fails, it keeps the
	            // pointer and the failing HRESULT is returned.
	            if (hr>=0) {
	                *(long*)pThis=0L;
	            }
	        }
	    }
	    return hr;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNullHandle(int iType, ValueHandleF* pVal) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal==0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNullHandle(int iType, NativeBlock119* pVal) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal==0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNullHandle(int iType, NativeBlock126* pVal) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal==0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNullHandle(int iType, NativeBlock128* pVal) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal==0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNullHandle(int iType, NativeBlock118* pVal) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal==0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNullHandle(int iType, NativeBlock123* pVal) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal==0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNullHandle(int iType, ValueHandleL* pVal) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal==0L;
	}

	/// <summary>
	/// Zeroes the stored value without any release call or iType check.
	/// </summary>
	internal static ATL.gf* ClearHandle(ATL.gf* pThis) {
	    *(long*)pThis=0L;
	    return pThis;
	}

	/// <summary>
	/// Bounded copy with the same contract as the C runtime memmove_s. A zero source size succeeds
	/// before the pointers are checked, so null pointers with size 0 return 0. A null pointer sets
	/// errno to 22 and a size shortfall sets 34; each case calls _invalid_parameter_noinfo and
	/// returns that code. For example, a 16-byte destination with a 24-byte source returns 34 and
	/// copies nothing, while a 24-byte destination with a 16-byte source moves 16 bytes and leaves
	/// the last 8 untouched.
	/// </summary>
	internal static int SafeCopyMemory2(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize) {
	    if (_SourceSize==0ul) {
	        return 0;
	    }

	    if (_Destination==null) {
	        *_errno()=22;
	        _invalid_parameter_noinfo();
	        return 22;
	    }

	    if (_Source==null) {
	        *_errno()=22;
	        _invalid_parameter_noinfo();
	        return 22;
	    }

	    if (_DestinationSize<_SourceSize) {
	        *_errno()=34;
	        _invalid_parameter_noinfo();
	        return 34;
	    }

	    // memmove is used instead of memcpy, so overlapping source and destination ranges still
	    // copy correctly.
	    memmove(_Destination,_Source,_SourceSize);
	    return 0;
	}

	/// <summary>
	/// Returns the left operand and leaves both objects unchanged; the other Return* helpers in
	/// this class have the same shape.
	/// </summary>
	internal static CCommonUtils* ReturnCommonUtils(CCommonUtils* pThis, CCommonUtils* other) {
	    return pThis;
	}

	internal static CCommonUtils* ReturnCommonUtilsAlias(CCommonUtils* pThis, CCommonUtils* other) {
	    return pThis;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CanResizeFloor(CResizeFloorHUD* pThis, double dVal, [MarshalAs(UnmanagedType.U1)] bool bRepaint) {
	    return false;
	}

	internal static IMigrator* ReturnMigrator(IMigrator* pThis, IMigrator* other) {
	    return pThis;
	}

	/// <summary>
	/// The result is exactly the negation of tsw on the two migrators.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDifferentMigrator(IMigrator* pThis, IMigrator* pMigrator) {
	    return !tsw(pThis, pMigrator);
	}

	internal static void ClearMigratorList(std.NativeBlob24Bytes29* pThis) {
	    ttm(pThis);
	}

	/// <summary>
	/// ono receives the element count and an 8-byte element size, which matches an array of
	/// pointers. _Count must be the count the block was allocated with.
	/// </summary>
	internal static void DeallocateArray(std.abb* pThis, IMigrator** _Ptr, ulong _Count) {
	    ono((void*)_Ptr, _Count, 8ul);
	}

	internal static std.abb* AsMigratorList(std.NativeRecord24AB* pThis) {
	    return (std.abb*)pThis;
	}

	/// <summary>
	/// This settings type's whole state is its first byte. Reset writes 0 there, and
	/// IsEqualSettings compares only that byte.
	/// </summary>
	internal static CPlaceCmdSettings* ResetSettings(CPlaceCmdSettings* pThis) {
	    *(sbyte*)pThis=0;
	    return pThis;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsEqualSettings(CPlaceCmdSettings* pThis, CPlaceCmdSettings* other) {
	    return *(byte*)other==*(byte*)pThis;
	}

	internal static void ReleaseDockableWindow(CDockableWindow* pThis) {
	}

	internal static Framework.abe* ReturnFwHandle(Framework.abe* pThis, Framework.abe* other) {
	    return pThis;
	}

	internal static Framework.abe* ReturnFwHandleAlias(Framework.abe* pThis, Framework.abe* other) {
	    return pThis;
	}

	/// <summary>
	/// Fixed result of kFloat, whatever the window's actual state.
	/// </summary>
	internal static DockingStateEnum GetDockingState(CCBPropertiesWnd* pThis) {
	    return DockingStateEnum.kFloat;
	}

	internal static void NotifyDocumentChanged(CCBPropertiesWnd* pThis, Document* pDoc) {
	}

	/// <summary>
	/// Moves the managed object referenced by _right's GC handle into a newly allocated GC handle
	/// whose value is written into pThis. _right keeps its own handle, but its target becomes null,
	/// so afterward only pThis refers to the object.
	/// </summary>
	internal static msclr.abf* AssignHandle(msclr.abf* pThis, msclr.abf* _right) {
	    object target=GetGcHandleTarget((abh*)_right);
	    // The source target is cleared before the new handle is allocated, so _right no longer
	    // refers to the object once pThis does.
	    SetGcHandleTarget((abh*)_right, null);
	    // GCHandle.Alloc without a type creates a Normal handle, which keeps the target alive
	    // until the handle is freed, for example through FreeGcHandle.
	    IntPtr pStr=(IntPtr)GCHandle.Alloc(target);
	    *(long*)pThis=pStr.ToInt64();
	    return pThis;
	}

	internal static Framework.abe* ReturnFwHandleSelf(Framework.abe* pThis) {
	    return pThis;
	}

	/// <summary>
	/// Turns the 64-bit slot back into a GCHandle and returns its target. The slot must hold a live
	/// handle value, because GCHandle.FromIntPtr throws on zero.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static object GetGcHandleTarget(abh* pThis) {
	    IntPtr pStr=new IntPtr(*(long*)pThis);
	    GCHandle hd=GCHandle.FromIntPtr(pStr);
	    return hd.Target;
	}

	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static void FreeGcHandle(abh* pThis) {
	    IntPtr pStr=new IntPtr(*(long*)pThis);
	    GCHandle hd=GCHandle.FromIntPtr(pStr);
	    hd.Free();
	    *(long*)pThis=0L;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static abh* SetGcHandleTarget(abh* pThis, object t) {
	    IntPtr pStr=new IntPtr(*(long*)pThis);
	    GCHandle hd=GCHandle.FromIntPtr(pStr);
	    hd.Target=t;
	    return pThis;
	}

	/// <summary>
	/// Replaces the managed object, disposing the old one first if it implements IDisposable. A
	/// reference-equal replacement does nothing, so setting the same object twice never disposes
	/// it. Passing null disposes the current object and leaves the handle with a null target.
	/// </summary>
	internal static void ReplaceHandleTarget(msclr.abf* pThis, object _new_ptr) {
	    if (GetGcHandleTarget((abh*)pThis)!=_new_ptr) {
	        if (GetGcHandleTarget((abh*)pThis)!=null) {
	            IDisposable dptr=GetGcHandleTarget((abh*)pThis) as IDisposable;
	            if (dptr!=null) {
	                dptr.Dispose();
	            }
	        }

	        SetGcHandleTarget((abh*)pThis,_new_ptr);
	    }
	}

	internal static Framework.abj* ReturnFwJHandle(Framework.abj* pThis, Framework.abj* other) {
	    return pThis;
	}

	internal static Framework.abj* ReturnFwJHandleAlias(Framework.abj* pThis, Framework.abj* other) {
	    return pThis;
	}

	/// <summary>
	/// Fixed result of kDockBottom, whatever the window's actual state.
	/// </summary>
	internal static DockingStateEnum GetLayoutDockingState(CLayoutBrowserWnd* pThis) {
	    return DockingStateEnum.kDockBottom;
	}

	internal static Framework.abj* ReturnFwJHandleSelf(Framework.abj* pThis) {
	    return pThis;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotNullHandle(NativeBlock078* pVal, int iType) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal!=0L;
	}

	internal static CContextMenuUtils* ReturnContextMenuUtils(CContextMenuUtils* pThis, CContextMenuUtils* other) {
	    return pThis;
	}

	internal static CContextMenuUtils* ReturnContextMenuUtilsAlias(CContextMenuUtils* pThis, CContextMenuUtils* other) {
	    return pThis;
	}

	/// <summary>
	/// Copies the 8-byte value at pThis into val2 and returns val2; the other Copy*Handle helpers
	/// below work the same way.
	/// </summary>
	internal static std.NativeHandle8AL* CopyNodeHandle(std.AllocatorBase* pThis, std.NativeHandle8AL* val2) {
	    *(long*)val2=*(long*)pThis;
	    return val2;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotNullHandle(NativeBlock134* pVal, int iType) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal!=0L;
	}

	/// <summary>
	/// Raises a COM error on an empty slot instead of returning null.
	/// </summary>
	internal static ImportedDWGComponent* GetNonNullImportedComponent(NativeBlock134* pVal) {
	    ulong pRawIfc=(ulong)(*(long*)pVal);
	    if (pRawIfc==0ul) _com_issue_error(-2147467261);
	    return (ImportedDWGComponent*)pRawIfc;
	}

	/// <summary>
	/// Clears before the iType check, like the BoolHandleB overload above.
	/// </summary>
	internal static NativeBlock134* ResetHandle(NativeBlock134* pVal, int iType) {
	    *(long*)pVal=0L;
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return pVal;
	}

	internal static ImportedDWGLayersEnumerator* GetNonNullLayersEnumerator(NativeBlock137* pVal) {
	    ulong pRawIfc=(ulong)(*(long*)pVal);
	    if (pRawIfc==0ul) _com_issue_error(-2147467261);
	    return (ImportedDWGLayersEnumerator*)pRawIfc;
	}

	internal static ImportedDWGLayer* GetNonNullLayer(NativeBlock136* pVal) {
	    ulong pRawIfc=(ulong)(*(long*)pVal);
	    if (pRawIfc==0ul) _com_issue_error(-2147467261);
	    return (ImportedDWGLayer*)pRawIfc;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNullHandle(NativeBlock135* pVal, int iType) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal==0L;
	}

	internal static ImportedDWGComponentDefinition* GetNonNullComponentDefinition(NativeBlock135* pVal) {
	    ulong pRawIfc=(ulong)(*(long*)pVal);
	    if (pRawIfc==0ul) _com_issue_error(-2147467261);
	    return (ImportedDWGComponentDefinition*)pRawIfc;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNullHandle(NativeBlock131* pVal, int iType) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal==0L;
	}

	internal static ImportedComponent* GetNonNullComponent(NativeBlock131* pVal) {
	    ulong pRawIfc=(ulong)(*(long*)pVal);
	    if (pRawIfc==0ul) _com_issue_error(-2147467261);
	    return (ImportedComponent*)pRawIfc;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNullHandle(NativeBlock133* pVal, int iType) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal==0L;
	}

	internal static ImportedComponents* GetNonNullComponents(NativeBlock133* pVal) {
	    ulong pRawIfc=(ulong)(*(long*)pVal);
	    if (pRawIfc==0ul) _com_issue_error(-2147467261);
	    return (ImportedComponents*)pRawIfc;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNullHandle(TransientGeometryHandle* pVal, int iType) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal==0L;
	}

	internal static TransientGeometry* GetNonNullTransientGeometry(TransientGeometryHandle* pVal) {
	    ulong pRawIfc=(ulong)(*(long*)pVal);
	    if (pRawIfc==0ul) _com_issue_error(-2147467261);
	    return (TransientGeometry*)pRawIfc;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNullHandle(NativeBlock014* pVal, int iType) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal==0L;
	}

	internal static Box2d* GetNonNullBox2d(NativeBlock014* pVal) {
	    ulong pRawIfc=(ulong)(*(long*)pVal);
	    if (pRawIfc==0ul) _com_issue_error(-2147467261);
	    return (Box2d*)pRawIfc;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNullHandle(NativeBlock013* pVal, int iType) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal==0L;
	}

	internal static Box* GetNonNullBox(NativeBlock013* pVal) {
	    ulong pRawIfc=(ulong)(*(long*)pVal);
	    if (pRawIfc==0ul) _com_issue_error(-2147467261);
	    return (Box*)pRawIfc;
	}

	internal static NativeBlock013* ResetHandle(NativeBlock013* pVal, int iType) {
	    *(long*)pVal=0L;
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return pVal;
	}

	internal static std.acd* AsNodeList(std.NativeRecord24AH* pThis) {
	    return (std.acd*)pThis;
	}

	/// <summary>
	/// Frees _Count elements of 8 bytes each, so NativeBlock134 elements are treated as
	/// pointer-sized.
	/// </summary>
	internal static void DeallocateArrayOfImports(std.acd* pThis, NativeBlock134* _Ptr, ulong _Count) {
	    ono((void*)_Ptr, _Count, 8ul);
	}

	internal static NativeBlock134* PassThroughImport(NativeBlock134* _Ptr) {
	    return _Ptr;
	}

	/// <summary>
	/// Passes the element pointer to tyz with 0u as the second argument.
	/// </summary>
	internal static void ClearNodeList(std.acd* pThis, NativeBlock134* _Ptr) {
	    tyz(_Ptr, 0u);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotNullHandle(NativeBlock135* pVal, int iType) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal!=0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotNullHandle(NativeBlock132* pVal, int iType) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal!=0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotNullHandle(NativeBlock131* pVal, int iType) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal!=0L;
	}

	/// <summary>
	/// The settings object's start is treated as its font-name string, so AsFontName and
	/// SetFontName both work on offset 0.
	/// </summary>
	internal static ATL.AssetFolderPath* AsFontName(CAnnotationSettings* pThis) {
	    return (ATL.AssetFolderPath*)pThis;
	}

	internal static void SetFontName(CAnnotationSettings* pThis, ATL.AssetFolderPath* fontName) {
	    // acqx receives the same address that AsFontName returns, with fontName as the second
	    // argument.
	    acqx((ATL.AssetFolderPath*)pThis, fontName);
	}

	/// <summary>
	/// This type's default is its single leading byte set to 1. Equality compares only that byte,
	/// so no other field affects IsEqualSettings.
	/// </summary>
	internal static CBOMSettings* SetDefaultSettings(CBOMSettings* pThis) {
	    *(sbyte*)pThis=1;
	    return pThis;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsEqualSettings(CBOMSettings* pThis, CBOMSettings* other) {
	    return *(byte*)pThis==*(byte*)other;
	}

	/// <summary>
	/// Resets to 0, like CPlaceCmdSettings; CRepositionSettings below defaults to 1 like
	/// CBOMSettings.
	/// </summary>
	internal static CFactoryGeneralSettings* ResetSettings(CFactoryGeneralSettings* pThis) {
	    *(sbyte*)pThis=0;
	    return pThis;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsEqualSettings(CFactoryGeneralSettings* pThis, CFactoryGeneralSettings* other) {
	    return *(byte*)pThis==*(byte*)other;
	}

	internal static CRepositionSettings* SetDefaultSettings(CRepositionSettings* pThis) {
	    *(sbyte*)pThis=1;
	    return pThis;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsEqualSettings(CRepositionSettings* pThis, CRepositionSettings* other) {
	    return *(byte*)other==*(byte*)pThis;
	}

	/// <summary>
	/// Forwards to oti with the object reinterpreted as NativeBlock079 and always returns 0. Any
	/// failure inside oti is therefore not reported through the return value.
	/// </summary>
	internal static int SetTargetDocument(SnapInfoEx* pThis, Document* pTargetDoc) {
	    oti((NativeBlock079*)pThis, pTargetDoc);
	    return 0;
	}

	/// <summary>
	/// Reads the first field directly as the target Document pointer.
	/// </summary>
	internal static Document* GetTargetDocument(SnapInfoEx* pThis) {
	    return (Document*)(*(long*)pThis);
	}

	internal static int GetSnapResultZero(CSnap* pThis) {
	    return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CanSnapSelection(CSnap* pThis, SelectionFilterEnum* filter) {
	    return false;
	}

	/// <summary>
	/// The manager's first field holds the settings pointer. GetSnapSettings below reads the same
	/// field, and the xl/xm query calls receive that same value.
	/// </summary>
	internal static CSnapSettings* GetSnapSettingsHandle(CSnapManager* pThis) {
	    return (CSnapSettings*)(*(long*)pThis);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNullHandle(int iType, ValueHandleM* pVal) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal==0L;
	}

	/// <summary>
	/// Overflow-checked addition: the test ulong.MaxValue - tLeft &gt;= tRight cannot overflow
	/// itself. For example, tLeft = ulong.MaxValue - 5 with tRight = 5 gives ulong.MaxValue, but
	/// tRight = 6 fails the test and calls ThrowOnHResultFailure with a failing HRESULT. If that
	/// call returns, the result is 0.
	/// </summary>
	internal static ulong CheckedAdd(ulong tLeft, ulong tRight) {
	    ulong _Ret=0;
	    if (ulong.MaxValue-tLeft>=tRight) {
	        _Ret=(tLeft+tRight);
	    } else {
	        ThrowOnHResultFailure(-2147024362);
	    }

	    return _Ret;
	}

	/// <summary>
	/// Same checks, error codes and ordering as SafeCopyMemory2.
	/// </summary>
	internal static int SafeCopyBuffer(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize) {
	    if (_SourceSize==0ul) {
	        return 0;
	    }

	    if (_Destination==null) {
	        *_errno()=22;
	        _invalid_parameter_noinfo();
	        return 22;
	    }

	    if (_Source==null) {
	        *_errno()=22;
	        _invalid_parameter_noinfo();
	        return 22;
	    }

	    if (_DestinationSize<_SourceSize) {
	        *_errno()=34;
	        _invalid_parameter_noinfo();
	        return 34;
	    }

	    memmove(_Destination,_Source,_SourceSize);
	    return 0;
	}

	internal static std.NativeHandle8AU* CopyCollectionHandle(std.NativeBlob24Bytes11* pThis, std.NativeHandle8AU* val2) {
	    *(long*)val2=*(long*)pThis;
	    return val2;
	}

	internal static void ClearCollection(std.NativeBlob24Bytes11* pThis) {
	    ugt(pThis);
	}

	/// <summary>
	/// Unlike the other GetNonNull helpers, an empty slot goes to ThrowOnHResultFailure with
	/// -2147467259 instead of _com_issue_error with -2147467261.
	/// </summary>
	internal static Point* GetNonNullPoint(ATL.AtlPointValue* pVal) {
	    ulong pRawIfc=(ulong)(*(long*)pVal);
	    if (pRawIfc==0ul) ThrowOnHResultFailure(-2147467259);
	    return (Point*)pRawIfc;
	}

	internal static std.aco* AsGiLinesNodeList(std.NativeRecord24J* pThis) {
	    return (std.aco*)pThis;
	}

	/// <summary>
	/// Frees _Count pointer-sized (8-byte) entries from one block.
	/// </summary>
	internal static void DeallocateSubNodes(std.aco* pThis, CGiLinesSubNode** _Ptr, ulong _Count) {
	    ono((void*)_Ptr, _Count, 8ul);
	}

	internal static CGiLinesSubNode** PassThroughSubNode(CGiLinesSubNode** _Ptr) {
	    return _Ptr;
	}

	internal static void ReleaseSubNodeHandle(std.aco* pThis, CGiLinesSubNode** _Ptr) {
	}

	/// <summary>
	/// Same single-pointer copy as AssignObserverIfNotNull; a null _Dest does nothing.
	/// </summary>
	internal static void AssignSubNodeIfNotNull(std.acp* pThis, CGiLinesSubNode** _Dest, CGiLinesSubNode** _First) {
	    if (_Dest!=null) {
	        *(long*)_Dest=*(long*)_First;
	    }
	}

	/// <summary>
	/// Same checks, error codes and ordering as SafeCopyMemory2.
	/// </summary>
	internal static int SafeCopyRange(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize) {
	    if (_SourceSize==0ul) {
	        return 0;
	    }

	    if (_Destination==null) {
	        *_errno()=22;
	        _invalid_parameter_noinfo();
	        return 22;
	    }

	    if (_Source==null) {
	        *_errno()=22;
	        _invalid_parameter_noinfo();
	        return 22;
	    }

	    if (_DestinationSize<_SourceSize) {
	        *_errno()=34;
	        _invalid_parameter_noinfo();
	        return 34;
	    }

	    memmove(_Destination,_Source,_SourceSize);
	    return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSnapInfoDifferent(SnapInfo* pThis, SnapInfo* other) {
	    return !uhq(pThis, other);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNullHandle(int iType, ValueHandleN* pVal) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal==0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNullHandle(int iType, ValueHandleO* pVal) {
	    if (iType!=0) {
	        _com_issue_error(-2147467261);
	    }
	    return *(long*)pVal==0L;
	}

	internal static CSnapManager* GetOrCreateSnapManager() {
	    if (gwg==null) {
	        CSnapManager* pInstance=(CSnapManager*)@new(24ul);
	        bool constructed=false;
	        CSnapManager* result;
	        try {
	            if (pInstance!=null) {
	                result=uis(pInstance);
	            } else {
	                result=null;
	            }
	            constructed=true;
	        } finally {
	            if (!constructed) {
	                delete((void*)pInstance, 24ul);
	            }
	        }
	        // gwg is assigned only after construction completes, so a failed build never leaves a
	        // partly built manager visible.
	        gwg=result;
	    }

	    return gwg;
	}

	/// <summary>
	/// Teardown counterpart to GetOrCreateSnapManager. It calls xlw on the manager's first field,
	/// then uiu on the manager, then frees its 24 bytes. Clearing gwg lets the next
	/// GetOrCreateSnapManager build a fresh manager; when gwg is already null, nothing happens.
	/// </summary>
	internal static void DestroySnapManager() {
	    if (gwg!=null) {
	        xlw(*(long*)gwg);
	        CSnapManager* pInstance=gwg;
	        if (gwg!=null) {
	            uiu(gwg);
	            delete((void*)pInstance, 24ul);
	        }
	        gwg=null;
	    }
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSnapAllowed(CSnapManager* pThis) {
	    return xmk(*(long*)pThis);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSnapVisible(CSnapManager* pThis) {
	    return xmi(*(long*)pThis);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSnapLocked(CSnapManager* pThis) {
	    return xmq(*(long*)pThis);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSnapActive(CSnapManager* pThis) {
	    return xmg(*(long*)pThis);
	}

	/// <summary>
	/// GetKeyState(16) queries the Shift virtual key, and its high bit (32768) is set while the key
	/// is held down. With Shift held, the mode comes from xlp; otherwise it comes from xln. Both
	/// receive the manager's first field.
	/// </summary>
	internal static uint GetShiftSnapMode(CSnapManager* pThis) {
	    if ((GetKeyState(16) & 32768)!=0) {
	        return xlp(*(long*)pThis);
	    }

	    return xln(*(long*)pThis);
	}

	internal static CSnapSettings* GetSnapSettings(CSnapManager* pThis) {
	    return (CSnapSettings*)(*(long*)pThis);
	}

	/// <summary>
	/// ujq receives the manager itself, while GetSnapResult passes the first field to xlw, the same
	/// call DestroySnapManager makes.
	/// </summary>
	internal static int GetSnapStatus(CSnapManager* pThis) {
	    return ujq(pThis);
	}

	internal static int GetSnapResult(CSnapManager* pThis) {
	    return xlw(*(long*)pThis);
	}

	internal static std.NativeRecord8_19* CopyIteratorHandle(std.StdContainer* pThis, std.NativeRecord8_19* val2) {
	    *(long*)val2=*(long*)pThis;
	    return val2;
	}

	/// <summary>
	/// Frees a single 48-byte node whose address is in the first field. DeallocateNodes frees
	/// _Count such nodes from one block, and the two single-node helpers below take the node
	/// pointer directly.
	/// </summary>
	internal static void DeallocateNode(std.NativeRecord16_02* pThis) {
	    ono((void*)(*(long*)pThis), 1ul, 48ul);
	}

	internal static void DeallocateNodes(std.adc* pThis, std.NativeRecord48_98* _Ptr, ulong _Count) {
	    ono((void*)_Ptr, _Count, 48ul);
	}

	internal static std.adc* AsSnapNodeList(std.NativeRecord16_02* pThis) {
	    return (std.adc*)pThis;
	}

	internal static std.NativeRecord8_66* CopyCursorHandle(std.acw* pThis, std.NativeRecord8_66* val2) {
	    *(long*)val2=*(long*)pThis;
	    return val2;
	}

	/// <summary>
	/// Stores the address of snapType, not its value, so the eSnapType variable must outlive the
	/// blob that now points to it.
	/// </summary>
	internal static std.NativeBlob8Bytes11* ConstructSnapType(std.NativeBlob8Bytes11* pThis, eSnapType* snapType) {
	    SetSnapTypeHandle(pThis, snapType);
	    return pThis;
	}

	internal static void DeallocateNodeHandle(std.NativeRecord16_02* pThis, std.NativeRecord48_98* _Pnode) {
	    ono((void*)_Pnode, 1ul, 48ul);
	}

	internal static void DeallocateNewNode(std.acw* pThis, std.NativeRecord48_98* _Newnode) {
	    ono((void*)_Newnode, 1ul, 48ul);
	}

	internal static std.NativeBlob8Bytes11* SetSnapTypeHandle(std.NativeBlob8Bytes11* pThis, eSnapType* _This_arg) {
	    *(long*)pThis=(long)_This_arg;
	    return pThis;
	}

	internal static SnapUtils* ReturnSnapUtils(SnapUtils* pThis, SnapUtils* other) {
	    return pThis;
	}
}
