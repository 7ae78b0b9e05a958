/*
 * Provides static helpers over raw native memory for a set of command objects and for records
 * whose first 8 bytes act as a pointer or handle slot. Most command helpers come in three kinds.
 * Factories allocate a fixed byte size, run a constructor call, and free the block if that call
 * throws. Most event handlers mark the event as not handled and return pug's result for a fixed
 * number. Most id getters return a class field. Many paired helpers either test a slot against
 * zero or return the pointer in it, raising E_POINTER through _com_issue_error when it is zero,
 * while others keep a managed object in a slot holding a GCHandle value and read, retarget or free
 * that handle in place.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Writes kEventNotHandled into the caller's slot before returning pug's result for 4373, the
    /// same number HandleSetLayerEvent passes.
    /// </summary>
    internal static unsafe int HandleLayerManagerEvent(CLayerManagerCmd* command, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
    {
        *pHandlingCode = HandlingCodeEnum.kEventNotHandled;
        return pug(4373);
    }

    /// <summary>
    /// Returns the class field cot; the command pointer is not read.
    /// </summary>
    internal static unsafe int GetLoadFdmCommandId(CLoadFDMCmd* command)
    {
        return cot;
    }

    /// <summary>
    /// Unlike the other event handlers here, this one does not call pug and returns 0 after marking
    /// the event not handled.
    /// </summary>
    internal static unsafe int HandleLoadFdmEvent(CLoadFDMCmd* command, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
    {
        *pHandlingCode = HandlingCodeEnum.kEventNotHandled;
        return 0;
    }

    /// <summary>
    /// Returns the fixed value 60 regardless of the command; GetPlaceGroupCode returns 59 in the
    /// same position.
    /// </summary>
    internal static unsafe int GetPlaceAssetChainCode(CPlaceAssetChainCmd* command)
    {
        return 60;
    }

    internal static unsafe int GetPlaceAssetChainId(CPlaceAssetChainCmd* command)
    {
        return cpm;
    }

    internal static unsafe FW.CBaseCommand* CreatePlaceAssetChainCommand()
    {
        CPlaceAssetChainCmd* command = (CPlaceAssetChainCmd*)@new(296ul);
        bool constructed = false;
        CPlaceAssetChainCmd* result;
        try
        {
            result = command != null ? kth(command) : null;
            constructed = true;
        }
        finally
        {
            // The flag is still false only when kth threw, so a successfully constructed block is
            // never freed here.
            if (!constructed)
            {
                delete((void*)command, 296ul);
            }
        }
        return (FW.CBaseCommand*)result;
    }

    internal static unsafe int HandlePlaceAssetChainEvent(CPlaceAssetChainCmd* command, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
    {
        *pHandlingCode = HandlingCodeEnum.kEventNotHandled;
        return pug(4161);
    }

    /// <summary>
    /// Copies only the first 8 bytes of source into target and returns target so the call can be
    /// chained; source is left unchanged.
    /// </summary>
    internal static unsafe Block28Size8* CopyStdQgToQb(std.qg* source, Block28Size8* target)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    internal static unsafe void ResetStdQg(std.qg* value)
    {
        kvf(value);
    }

    /// <summary>
    /// Reads the record's first 8 bytes as a SketchLine pointer. When they are zero, E_POINTER
    /// (0x80004003) is raised through _com_issue_error instead of returning a null pointer to the
    /// caller.
    /// </summary>
    internal static unsafe SketchLine* GetSketchLinePointer(NativeRecord121* handle)
    {
        SketchLine* pointer = *(SketchLine**)handle;
        if (pointer == null)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return pointer;
    }

    /// <summary>
    /// Same zero check as GetSketchLinePointer, applied to a LineSegment slot.
    /// </summary>
    internal static unsafe LineSegment* GetLineSegmentPointer(NativeRecord086* handle)
    {
        LineSegment* pointer = *(LineSegment**)handle;
        if (pointer == null)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return pointer;
    }

    /// <summary>
    /// The record's first 8 bytes hold the IntPtr form of a GCHandle. Converting it back recovers
    /// the handle, and its Target is cast to ChainingStyle, so a target of another type throws
    /// InvalidCastException and a null target returns null.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe Autodesk.Factory.Core.AssetChaining.ChainingStyle GetChainingStyleFromHandle(ChainingStyleHandle* handle)
    {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(long*)handle);
        return (Autodesk.Factory.Core.AssetChaining.ChainingStyle)gcHandle.Target;
    }

    /// <summary>
    /// Frees the GCHandle stored in the slot and then writes zero over the slot, so the slot no
    /// longer carries the freed handle value. The object it pointed to can then be collected if
    /// nothing else references it.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeChainingStyleHandle(ChainingStyleHandle* handle)
    {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(long*)handle);
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Hands the buffer, the count and the constant 8 to iou.
    /// </summary>
    internal static unsafe void DeallocateBuffer(std.qo* allocator, NativeRecord121* buffer, ulong count)
    {
        iou((void*)buffer, count, 8ul);
    }

    /// <summary>
    /// Changes only the pointer type; no memory is read or written.
    /// </summary>
    internal static unsafe std.qo* ReinterpretAsBufferAllocation(std.qp* value)
    {
        return (std.qo*)value;
    }

    /// <summary>
    /// Retargets the existing GCHandle only when the stored object is a different instance. The
    /// casts to object make this a reference comparison, so any equality defined on ChainingStyle
    /// is not used. Unlike SetFamilyHandle, the previous object is not disposed.
    /// </summary>
    internal static unsafe void SetChainingStyleHandle(msclr.qj* holder, Autodesk.Factory.Core.AssetChaining.ChainingStyle newStyle)
    {
        if ((object)GetChainingStyleFromHandle((ChainingStyleHandle*)holder) != (object)newStyle)
        {
            GetChainingStyleFromHandle((ChainingStyleHandle*)holder);
            SetChainingStyleTarget((ChainingStyleHandle*)holder, newStyle);
        }
    }

    /// <summary>
    /// Changes the Target of the handle already in the slot rather than allocating a new GCHandle.
    /// The slot value stays the same, so anything holding that handle value sees the new object.
    /// The slot must already contain a valid, allocated handle.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ChainingStyleHandle* SetChainingStyleTarget(ChainingStyleHandle* handle, Autodesk.Factory.Core.AssetChaining.ChainingStyle target)
    {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(long*)handle);
        gcHandle.Target = target;
        return handle;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe NativeRecord121* GetSameSketchLinePointer(NativeRecord121* pointer)
    {
        return pointer;
    }

    internal static unsafe void ReleaseSketchLineBuffer(std.qo* allocator, NativeRecord121* pointer)
    {
        kxl(pointer, 0u);
    }

    /// <summary>
    /// nullValue must be zero, matching a comparison against a literal null; any other value raises
    /// E_POINTER. The result is true when the slot is non-zero: a slot holding any pointer returns
    /// true and a zeroed slot returns false.
    /// </summary>
    internal static unsafe bool IsNativeHandleQhEmpty(NativeRecord115* handle, int nullValue)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle != 0L;
    }

    /// <summary>
    /// Same nullValue rule; returns true when the SketchLine slot is non-zero.
    /// </summary>
    internal static unsafe bool IsSketchLineHandleEmpty(NativeRecord121* handle, int nullValue)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle != 0L;
    }

    /// <summary>
    /// Same nullValue rule; returns true when the slot is non-zero.
    /// </summary>
    internal static unsafe bool IsQlHandleEmpty(NativeRecord114* handle, int nullValue)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle != 0L;
    }

    /// <summary>
    /// Transfers the 8-byte value from source to target and clears source, so only target holds it
    /// afterwards. When target is null nothing is written and source keeps its value.
    /// </summary>
    internal static unsafe void MoveJjValue(std.jq* allocator, NativeRecord120* target, NativeRecord120* source)
    {
        if (target != null)
        {
            *(long*)target = *(long*)source;
            *(long*)source = 0L;
        }
    }

    /// <summary>
    /// Clears all 24 bytes of the variant, the size of a VARIANT on 64-bit, before VariantInit
    /// marks it VT_EMPTY, so no stale bytes remain in the value area. Returns the same pointer for
    /// chaining.
    /// </summary>
    internal static unsafe ATL.CComVariant* InitializeComVariant(ATL.CComVariant* variant)
    {
        memset((void*)variant, 0, 24ul);
        VariantInit((tagVARIANT*)variant);
        return variant;
    }

    /// <summary>
    /// Returns E_NOTIMPL (0x80004001) without reading the handler or editor; FailB and FailC behave
    /// identically.
    /// </summary>
    internal static unsafe int ToolbarValueEditorFailA(IUtilMiniToolbarEventsHandler* handler, MiniToolbarValueEditorObject* editor)
    {
        return unchecked((int)0x80004001);
    }

    internal static unsafe int ToolbarValueEditorFailB(IUtilMiniToolbarEventsHandler* handler, MiniToolbarValueEditorObject* editor)
    {
        return unchecked((int)0x80004001);
    }

    internal static unsafe int ToolbarValueEditorFailC(IUtilMiniToolbarEventsHandler* handler, MiniToolbarValueEditorObject* editor)
    {
        return unchecked((int)0x80004001);
    }

    /// <summary>
    /// Returns 59 regardless of the command.
    /// </summary>
    internal static unsafe int GetPlaceGroupCode(CPlaceGroupCmd* command)
    {
        return 59;
    }

    internal static unsafe int GetPlaceGroupId(CPlaceGroupCmd* command)
    {
        return cto;
    }

    internal static unsafe FW.CBaseCommand* CreatePlaceGroupCommand()
    {
        CPlaceGroupCmd* command = (CPlaceGroupCmd*)@new(1096ul);
        bool constructed = false;
        CPlaceGroupCmd* result;
        try
        {
            result = command != null ? kxv(command) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)command, 1096ul);
            }
        }
        return (FW.CBaseCommand*)result;
    }

    internal static unsafe int HandlePlaceGroupEvent(CPlaceGroupCmd* command, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
    {
        *pHandlingCode = HandlingCodeEnum.kEventNotHandled;
        return pug(4480);
    }

    /// <summary>
    /// A null component instance is ignored; otherwise qew receives the Group instance type.
    /// </summary>
    internal static unsafe void ApplyPlaceGroupInstanceType(CPlaceGroupCmd* command, CComponentInstance* pCompInst)
    {
        if (pCompInst != null)
        {
            qew(pCompInst, CComponentInstance.InstanceType.Group);
        }
    }

    /// <summary>
    /// Zeros the slot before calling kyg, so it starts from a known empty state. A failing HRESULT
    /// raises through _com_issue_error, except E_NOINTERFACE (0x80004002), which is tolerated, and
    /// the handle is returned as kyg left it. Success codes also return the handle.
    /// </summary>
    internal static unsafe NativeRecord016* InitializeDocumentHandle(NativeRecord016* handle, Document* document)
    {
        *(long*)handle = 0L;
        int hr = kyg(handle, document);
        if (hr < 0 && hr != unchecked((int)0x80004002))
        {
            _com_issue_error(hr);
        }
        return handle;
    }

    /// <summary>
    /// nullValue comes first in this signature. Returns true only when the slot is zero, the
    /// opposite sense of IsNativeHandleQhEmpty.
    /// </summary>
    internal static unsafe bool IsKuHandleEmpty(int nullValue, NativeRecord007* handle)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle == 0L;
    }

    /// <summary>
    /// Same as IsKuHandleEmpty: a nonzero nullValue raises E_POINTER, and the result is true when
    /// the slot is zero.
    /// </summary>
    internal static unsafe bool IsKzHandleEmpty(int nullValue, NativeRecord038* handle)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle == 0L;
    }

    internal static unsafe int GetPointCloudIndicatorVisibilityId(CPointCloudAccessPointIndicatorVisibilityCmd* command)
    {
        return cux;
    }

    /// <summary>
    /// Passes the command, viewed as its FW.CBaseCommand base, to puc; PostPointCloudLabelCommand
    /// does the same.
    /// </summary>
    internal static unsafe void PostPointCloudIndicatorCommand(CPointCloudAccessPointIndicatorVisibilityCmd* command)
    {
        puc((FW.CBaseCommand*)command);
    }

    /// <summary>
    /// Delegates to kyq with the Indicator sub-geometry type and does not read the command itself.
    /// QueryPointCloudLabelVisibility differs only in passing Label.
    /// </summary>
    internal static unsafe int QueryPointCloudIndicatorVisibility(CPointCloudAccessPointIndicatorVisibilityCmd* command, NameValueMap* pContext, ControlDefinition* pCtrlDef)
    {
        return kyq(pContext, pCtrlDef, CPointCloudAccessPointVisibilityData.PointCloudAccessPointSubGeometryType.Indicator);
    }

    internal static unsafe int GetPointCloudLabelVisibilityId(CPointCloudAccessPointLabelVisibilityCmd* command)
    {
        return cuu;
    }

    internal static unsafe void PostPointCloudLabelCommand(CPointCloudAccessPointLabelVisibilityCmd* command)
    {
        puc((FW.CBaseCommand*)command);
    }

    internal static unsafe int QueryPointCloudLabelVisibility(CPointCloudAccessPointLabelVisibilityCmd* command, NameValueMap* pContext, ControlDefinition* pCtrlDef)
    {
        return kyq(pContext, pCtrlDef, CPointCloudAccessPointVisibilityData.PointCloudAccessPointSubGeometryType.Label);
    }

    internal static unsafe int GetPointCloudReCapId(CPointCloudReCapCmd* command)
    {
        return cvo;
    }

    /// <summary>
    /// Returns 0 whether or not ReCap is installed. The launch call, with a null first argument and
    /// an empty string, runs only when IsReCapInstalled reports true.
    /// </summary>
    internal static unsafe int LaunchReCapIfInstalled(CPointCloudReCapCmd* command, NameValueMap* pContext, ControlDefinition* pCtrlDef)
    {
        if (!Autodesk.Factory.Interop.ReCapAutomation.ReCapAutomation.IsReCapInstalled())
        {
            return 0;
        }
        Autodesk.Factory.Interop.ReCapAutomation.ReCapAutomation.LanunchReCapApplication(null, "");
        return 0;
    }

    internal static unsafe int HandlePointCloudReCapEvent(CPointCloudReCapCmd* command, EventTimingEnum beforeOrAfter, NameValueMap* context, HandlingCodeEnum* pHandlingCode)
    {
        *pHandlingCode = HandlingCodeEnum.kEventNotHandled;
        return pug(4487);
    }

    internal static unsafe int GetRefreshAssetsId(CRefreshAssetsCmd* command)
    {
        return cwh;
    }

    /// <summary>
    /// Forwards the command, cast to its base type, to qfl; QueryReplaceWithAssetState does the
    /// same.
    /// </summary>
    internal static unsafe int QueryRefreshAssetsState(CRefreshAssetsCmd* command)
    {
        return qfl((FW.CBaseCommand*)command);
    }

    /// <summary>
    /// Calls puf before handing the command to pue and returns pue's result;
    /// ExecuteReplaceWithAsset follows the same order.
    /// </summary>
    internal static unsafe int ExecuteRefreshAssets(CRefreshAssetsCmd* command)
    {
        puf();
        return pue((FW.CBaseCommand*)command);
    }

    internal static unsafe int HandleRefreshAssetsEvent(CRefreshAssetsCmd* command, EventTimingEnum eBeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
    {
        *pHandlingCode = HandlingCodeEnum.kEventNotHandled;
        return pug(4151);
    }

    internal static unsafe int GetReplaceWithAssetId(CReplaceWithAssetCmd* command)
    {
        return cwy;
    }

    internal static unsafe int QueryReplaceWithAssetState(CReplaceWithAssetCmd* command)
    {
        return qfl((FW.CBaseCommand*)command);
    }

    internal static unsafe int ExecuteReplaceWithAsset(CReplaceWithAssetCmd* command)
    {
        puf();
        return pue((FW.CBaseCommand*)command);
    }

    internal static unsafe int HandleReplaceWithAssetEvent(CReplaceWithAssetCmd* command, EventTimingEnum eBeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
    {
        *pHandlingCode = HandlingCodeEnum.kEventNotHandled;
        return pug(4471);
    }

    /// <summary>
    /// Does nothing when newFamily is the instance already held. Otherwise a non-null previous
    /// Family that implements IDisposable is disposed before the slot is retargeted, so the old
    /// object is released when replaced. Passing null disposes the old object and leaves the handle
    /// targeting null.
    /// </summary>
    internal static unsafe void SetFamilyHandle(msclr.ke* holder, Autodesk.Factory.Core.AssetService.Objects.Family newFamily)
    {
        if ((object)GetFamilyObject((FamilyHandle*)holder) != (object)newFamily)
        {
            if ((object)GetFamilyObject((FamilyHandle*)holder) != null)
            {
                IDisposable disposable = (object)GetFamilyObject((FamilyHandle*)holder) as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            SetFamilyTarget((FamilyHandle*)holder, newFamily);
        }
    }

    /// <summary>
    /// Same in-place retargeting as SetChainingStyleTarget, for a Family; the slot must hold an
    /// allocated handle.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe FamilyHandle* SetFamilyTarget(FamilyHandle* handle, Autodesk.Factory.Core.AssetService.Objects.Family target)
    {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(long*)handle);
        gcHandle.Target = target;
        return handle;
    }

    internal static unsafe int GetRepositionId(CRepositionCmd* command)
    {
        return daf;
    }

    /// <summary>
    /// Same allocate, construct and free-on-throw pattern, with 888 bytes and lav.
    /// </summary>
    internal static unsafe FW.CBaseCommand* CreateRepositionCommand()
    {
        CRepositionCmd* command = (CRepositionCmd*)@new(888ul);
        bool constructed = false;
        CRepositionCmd* result;
        try
        {
            result = command != null ? lav(command) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)command, 888ul);
            }
        }
        return (FW.CBaseCommand*)result;
    }

    /// <summary>
    /// Returns 0 without using any argument.
    /// </summary>
    internal static unsafe int OnRepositionPreSelect(CRepositionCmd* command, IDispatch* pPreSelectEntity, Point* pModelPosition, Point2d* pViewPosition, View* pView)
    {
        return 0;
    }

    internal static unsafe int HandleRepositionEvent(CRepositionCmd* command, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
    {
        *pHandlingCode = HandlingCodeEnum.kEventNotHandled;
        return pug(4117);
    }

    /// <summary>
    /// Passes the handle, viewed as ATL.nn, to lip.
    /// </summary>
    internal static unsafe void ReleaseAtlLkHandle(ATL.lk* handle)
    {
        lip((ATL.nn*)handle);
    }

    /// <summary>
    /// Raises E_POINTER for a zero slot and otherwise returns the MeshEdge pointer it holds.
    /// </summary>
    internal static unsafe MeshEdge* GetMeshEdgePointer(NativeRecord089* handle)
    {
        MeshEdge* pointer = *(MeshEdge**)handle;
        if (pointer == null)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return pointer;
    }

    /// <summary>
    /// Same nullValue rule; true when the WorkAxis slot is non-zero.
    /// </summary>
    internal static unsafe bool IsWorkAxisHandleEmpty(NativeRecord139* handle, int nullValue)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle != 0L;
    }

    internal static unsafe WorkAxis* GetWorkAxisPointer(NativeRecord139* handle)
    {
        WorkAxis* pointer = *(WorkAxis**)handle;
        if (pointer == null)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return pointer;
    }

    /// <summary>
    /// Same nullValue rule; true when the Polyline3d slot is non-zero.
    /// </summary>
    internal static unsafe bool IsPolyline3dHandleEmpty(NativeRecord107* handle, int nullValue)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle != 0L;
    }

    internal static unsafe Polyline3d* GetPolyline3dPointer(NativeRecord107* handle)
    {
        Polyline3d* pointer = *(Polyline3d**)handle;
        if (pointer == null)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return pointer;
    }

    /// <summary>
    /// Same body as GetPolyline3dPointer.
    /// </summary>
    internal static unsafe Polyline3d* GetPolyline3dHandle(NativeRecord107* handle)
    {
        Polyline3d* pointer = *(Polyline3d**)handle;
        if (pointer == null)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return pointer;
    }

    /// <summary>
    /// True when the Edge slot is non-zero, after the usual nullValue check.
    /// </summary>
    internal static unsafe bool IsEdgeHandleEmpty(NativeRecord060* handle, int nullValue)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle != 0L;
    }

    internal static unsafe Edge* GetEdgePointer(NativeRecord060* handle)
    {
        Edge* pointer = *(Edge**)handle;
        if (pointer == null)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return pointer;
    }

    internal static unsafe bool IsEllipticalArcHandleEmpty(NativeRecord063* handle, int nullValue)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle != 0L;
    }

    internal static unsafe EllipticalArc* GetEllipticalArcPointer(NativeRecord063* handle)
    {
        EllipticalArc* pointer = *(EllipticalArc**)handle;
        if (pointer == null)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return pointer;
    }

    internal static unsafe bool IsEllipseHandleEmpty(NativeRecord061* handle, int nullValue)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle != 0L;
    }

    internal static unsafe EllipseFull* GetEllipseFullPointer(NativeRecord061* handle)
    {
        EllipseFull* pointer = *(EllipseFull**)handle;
        if (pointer == null)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return pointer;
    }

    /// <summary>
    /// True when the BSplineCurve slot is non-zero, after the usual nullValue check.
    /// </summary>
    internal static unsafe bool IsBSplineCurveHandleEmpty(NativeRecord019* handle, int nullValue)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle != 0L;
    }

    internal static unsafe BSplineCurve* GetBSplineCurvePointer(NativeRecord019* handle)
    {
        BSplineCurve* pointer = *(BSplineCurve**)handle;
        if (pointer == null)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return pointer;
    }

    /// <summary>
    /// Same body as GetBSplineCurvePointer.
    /// </summary>
    internal static unsafe BSplineCurve* GetBSplineCurveHandle(NativeRecord019* handle)
    {
        BSplineCurve* pointer = *(BSplineCurve**)handle;
        if (pointer == null)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return pointer;
    }

    internal static unsafe LineSegment2d* GetLineSegment2dPointer(NativeRecord087* handle)
    {
        LineSegment2d* pointer = *(LineSegment2d**)handle;
        if (pointer == null)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return pointer;
    }

    internal static unsafe bool IsArc3dHandleEmpty(NativeRecord011* handle, int nullValue)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle != 0L;
    }

    internal static unsafe Arc3d* GetArc3dPointer(NativeRecord011* handle)
    {
        Arc3d* pointer = *(Arc3d**)handle;
        if (pointer == null)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return pointer;
    }

    /// <summary>
    /// True when the LineSegment slot is non-zero; GetLineSegmentHandle below repeats
    /// GetLineSegmentPointer.
    /// </summary>
    internal static unsafe bool IsLineSegmentHandleEmpty(NativeRecord086* handle, int nullValue)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle != 0L;
    }

    internal static unsafe LineSegment* GetLineSegmentHandle(NativeRecord086* handle)
    {
        LineSegment* pointer = *(LineSegment**)handle;
        if (pointer == null)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return pointer;
    }

    /// <summary>
    /// Unlike most checks here, this returns true when the slot is zero.
    /// </summary>
    internal static unsafe bool IsResetHandleEmpty(NativeRecord101* handle, int nullValue)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle == 0L;
    }

    /// <summary>
    /// Zeros the slot before checking nullValue, so the slot is cleared even when a nonzero
    /// nullValue then raises E_POINTER. Returns the handle.
    /// </summary>
    internal static unsafe NativeRecord101* ResetRxHandle(NativeRecord101* handle, int nullValue)
    {
        *(long*)handle = 0L;
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return handle;
    }

    internal static unsafe CurveEvaluator* GetCurveEvaluatorPointer(NativeRecord047* handle)
    {
        CurveEvaluator* pointer = *(CurveEvaluator**)handle;
        if (pointer == null)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return pointer;
    }

    internal static unsafe Line* GetLinePointer(NativeRecord084* handle)
    {
        Line* pointer = *(Line**)handle;
        if (pointer == null)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return pointer;
    }

    /// <summary>
    /// True when the ObjectsEnumerator slot is non-zero.
    /// </summary>
    internal static unsafe bool IsObjectsEnumeratorHandleEmpty(NativeRecord095* handle, int nullValue)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle != 0L;
    }

    internal static unsafe ObjectsEnumerator* GetObjectsEnumeratorPointer(NativeRecord095* handle)
    {
        ObjectsEnumerator* pointer = *(ObjectsEnumerator**)handle;
        if (pointer == null)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return pointer;
    }

    /// <summary>
    /// Returns true when the View slot is zero.
    /// </summary>
    internal static unsafe bool IsViewHandleEmpty(NativeRecord137* handle, int nullValue)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle == 0L;
    }

    internal static unsafe View* GetViewPointer(NativeRecord137* handle)
    {
        View* pointer = *(View**)handle;
        if (pointer == null)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return pointer;
    }

    /// <summary>
    /// Returns true when the CurveGraphics slot is zero.
    /// </summary>
    internal static unsafe bool IsCurveGraphicsHandleEmpty(NativeRecord048* handle, int nullValue)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle == 0L;
    }

    internal static unsafe CurveGraphics* GetCurveGraphicsPointer(NativeRecord048* handle)
    {
        CurveGraphics* pointer = *(CurveGraphics**)handle;
        if (pointer == null)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return pointer;
    }

    /// <summary>
    /// Returns true when the PointGraphics slot is non-zero; IsLineGraphicsHandleEmpty below uses
    /// the same sense.
    /// </summary>
    internal static unsafe bool IsPointGraphicsHandleEmpty(NativeRecord106* handle, int nullValue)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle != 0L;
    }

    internal static unsafe PointGraphics* GetPointGraphicsPointer(NativeRecord106* handle)
    {
        PointGraphics* pointer = *(PointGraphics**)handle;
        if (pointer == null)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return pointer;
    }

    internal static unsafe bool IsLineGraphicsHandleEmpty(NativeRecord085* handle, int nullValue)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle != 0L;
    }

    internal static unsafe LineGraphics* GetLineGraphicsPointer(NativeRecord085* handle)
    {
        LineGraphics* pointer = *(LineGraphics**)handle;
        if (pointer == null)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return pointer;
    }

    internal static unsafe ComponentOccurrence* GetComponentOccurrencePointer(NativeRecord040* handle)
    {
        ComponentOccurrence* pointer = *(ComponentOccurrence**)handle;
        if (pointer == null)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return pointer;
    }

    /// <summary>
    /// After the nullValue check, returns whatever jbw gives for the handle and a null second
    /// argument. ReleaseAuHandle and ReleaseAkHandle follow the same shape with inh and ipj.
    /// </summary>
    internal static unsafe NativeRecord131* ReleaseDmHandle(NativeRecord131* handle, int nullValue)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return jbw(handle, null);
    }

    /// <summary>
    /// True when the slot is non-zero. IsEcHandleUnset on the same record type returns the exact
    /// complement for any slot.
    /// </summary>
    internal static unsafe bool IsEcHandleEmpty(NativeRecord135* handle, int nullValue)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle != 0L;
    }

    internal static unsafe bool IsAuHandleEmpty(NativeRecord088* handle, int nullValue)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle != 0L;
    }

    internal static unsafe NativeRecord088* ReleaseAuHandle(NativeRecord088* handle, int nullValue)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return inh(handle, null);
    }

    internal static unsafe NativeRecord078* ReleaseAkHandle(NativeRecord078* handle, int nullValue)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return ipj(handle, null);
    }

    internal static unsafe bool IsEcHandleUnset(NativeRecord135* handle, int nullValue)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle == 0L;
    }

    /// <summary>
    /// Same pattern as InitializeDocumentHandle: the slot is zeroed first, and every failure except
    /// E_NOINTERFACE from ljm raises through _com_issue_error.
    /// </summary>
    internal static unsafe NativeRecord095* InitializeObjectsEnumeratorFromDispatch(NativeRecord095* handle, IDispatch* dispatch)
    {
        *(long*)handle = 0L;
        int hr = ljm(handle, dispatch);
        if (hr < 0 && hr != unchecked((int)0x80004002))
        {
            _com_issue_error(hr);
        }
        return handle;
    }

    /// <summary>
    /// nullValue comes first here; otherwise identical to IsResetHandleEmpty, returning true when
    /// the slot is zero.
    /// </summary>
    internal static unsafe bool IsResetHandleUnset(int nullValue, NativeRecord101* handle)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle == 0L;
    }

    internal static unsafe void ResetStdMaHandle(std.ma* handle, std._Nil nil)
    {
    }

    /// <summary>
    /// True when the slot is non-zero.
    /// </summary>
    internal static unsafe bool IsSeHandleEmpty(NativeRecord077* handle, int nullValue)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle != 0L;
    }

    /// <summary>
    /// Follows memcpy_s rules, using errno values EINVAL (22) and ERANGE (34). A zero sourceSize
    /// returns 0 before any pointer is checked, even with a null destination. When source is
    /// non-null and fits, the bytes are copied and 0 is returned. Otherwise the destination is
    /// zeroed before the error is chosen, so no partial data is left. For example, destinationSize
    /// 4 with sourceSize 8 clears 4 bytes and returns 34.
    /// </summary>
    internal static unsafe int SafeMemoryCopy(void* destination, ulong destinationSize, void* source, ulong sourceSize)
    {
        if (sourceSize == 0ul)
        {
            return 0;
        }
        if (destination == null)
        {
            *_errno() = 22;
            // Sets errno and invokes the CRT invalid-parameter handler, then returns 22 without
            // writing to the null destination.
            _invalid_parameter_noinfo();
            return 22;
        }
        // The copy path needs both a non-null source and room for all sourceSize bytes; equal
        // sizes are accepted.
        if (source != null && destinationSize >= sourceSize)
        {
            memcpy(destination, source, sourceSize);
            return 0;
        }
        // Reached only when the copy cannot be done, so the destination is cleared in full before
        // the error code is chosen.
        memset(destination, 0, destinationSize);
        if (source == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        // A non-null source that does not fit is reported as ERANGE rather than EINVAL.
        if (destinationSize < sourceSize)
        {
            *_errno() = 34;
            _invalid_parameter_noinfo();
            return 34;
        }
        return 22;
    }

    internal static unsafe int GetResetBomId(CResetBOMCmd* command)
    {
        return dci;
    }

    internal static unsafe int HandleResetBomEvent(CResetBOMCmd* command, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
    {
        *pHandlingCode = HandlingCodeEnum.kEventNotHandled;
        return pug(4149);
    }

    internal static unsafe int GetSendToAutoCadId(CSendToAutoCADCmd* command)
    {
        return dcx;
    }

    internal static unsafe int HandleSendToAutoCadEvent(CSendToAutoCADCmd* command, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
    {
        *pHandlingCode = HandlingCodeEnum.kEventNotHandled;
        return pug(4368);
    }

    internal static unsafe int GetSendToNavisworksId(CSendToNavisworksCmd* command)
    {
        return ddn;
    }

    /// <summary>
    /// Same allocate, construct and free-on-throw pattern, with 104 bytes and lnc.
    /// </summary>
    internal static unsafe FW.CBaseCommand* CreateSendToNavisworksCommand()
    {
        CSendToNavisworksCmd* command = (CSendToNavisworksCmd*)@new(104ul);
        bool constructed = false;
        CSendToNavisworksCmd* result;
        try
        {
            result = command != null ? lnc(command) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)command, 104ul);
            }
        }
        return (FW.CBaseCommand*)result;
    }

    internal static unsafe int HandleSendToNavisworksEvent(CSendToNavisworksCmd* command, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
    {
        *pHandlingCode = HandlingCodeEnum.kEventNotHandled;
        return pug(4440);
    }

    /// <summary>
    /// Same GCHandle read as GetChainingStyleFromHandle, with the target cast to
    /// SendToNavisworksCommand.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe Autodesk.Factory.Design.Commands.SendToNavisworksCommand GetSendToNavisworksCommandFromHandle(SendToNavisworksHandle* handle)
    {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(long*)handle);
        return (Autodesk.Factory.Design.Commands.SendToNavisworksCommand)gcHandle.Target;
    }

    /// <summary>
    /// Frees the handle and zeros the slot, as FreeChainingStyleHandle does.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeSendToNavisworksHandle(SendToNavisworksHandle* handle)
    {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(long*)handle);
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Retargets only on a different instance, compared by reference. The previous command is not
    /// disposed.
    /// </summary>
    internal static unsafe void SetSendToNavisworksHandle(msclr.sq* holder, Autodesk.Factory.Design.Commands.SendToNavisworksCommand newCommand)
    {
        if ((object)GetSendToNavisworksCommandFromHandle((SendToNavisworksHandle*)holder) != (object)newCommand)
        {
            GetSendToNavisworksCommandFromHandle((SendToNavisworksHandle*)holder);
            SetSendToNavisworksTarget((SendToNavisworksHandle*)holder, newCommand);
        }
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe SendToNavisworksHandle* SetSendToNavisworksTarget(SendToNavisworksHandle* handle, Autodesk.Factory.Design.Commands.SendToNavisworksCommand target)
    {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(long*)handle);
        gcHandle.Target = target;
        return handle;
    }

    internal static unsafe int GetSetLayerId(CSetLayerCmd* command)
    {
        return dej;
    }

    /// <summary>
    /// Passes the same number to pug as HandleLayerManagerEvent.
    /// </summary>
    internal static unsafe int HandleSetLayerEvent(CSetLayerCmd* command, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
    {
        *pHandlingCode = HandlingCodeEnum.kEventNotHandled;
        return pug(4373);
    }

    internal static unsafe int GetConnectId(CConnectCmd* command)
    {
        return dfs;
    }

    /// <summary>
    /// Same allocate, construct and free-on-throw pattern, with 576 bytes and lod.
    /// </summary>
    internal static unsafe FW.CBaseCommand* CreateConnectCommand()
    {
        CConnectCmd* command = (CConnectCmd*)@new(576ul);
        bool constructed = false;
        CConnectCmd* result;
        try
        {
            result = command != null ? lod(command) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)command, 576ul);
            }
        }
        return (FW.CBaseCommand*)result;
    }

    /// <summary>
    /// Gets the component manager through mdt. When it is null, returns 0 without calling qoq or
    /// qac. Otherwise qoq runs on the manager before qac, and 0 is returned in both cases.
    /// </summary>
    internal static unsafe int RunComponentManagerRefresh(Document* document)
    {
        CComponentManager* manager = mdt(document);
        if (manager == null)
        {
            return 0;
        }
        qoq(manager);
        qac();
        return 0;
    }

    /// <summary>
    /// Copies only the first 8 bytes of source into target and returns target.
    /// </summary>
    internal static unsafe Block15Size8* CopyStdSwToSv(Block97Size24* source, Block15Size8* target)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    internal static unsafe void ResetStdSw(Block97Size24* value)
    {
        lpt(value);
    }

    /// <summary>
    /// Raises E_POINTER for a zero slot and otherwise returns the enumerator pointer it holds.
    /// </summary>
    internal static unsafe AssemblyConstraintsEnumerator* GetAssemblyConstraintsEnumeratorPointer(NativeRecord015* handle)
    {
        AssemblyConstraintsEnumerator* pointer = *(AssemblyConstraintsEnumerator**)handle;
        if (pointer == null)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return pointer;
    }

    internal static unsafe AssemblyConstraint* GetAssemblyConstraintPointer(NativeRecord013* handle)
    {
        AssemblyConstraint* pointer = *(AssemblyConstraint**)handle;
        if (pointer == null)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return pointer;
    }

    /// <summary>
    /// nullValue comes first; true when the slot is zero, as in IsLoHandleEmpty and IsBlHandleEmpty
    /// below.
    /// </summary>
    internal static unsafe bool IsSyHandleEmpty(int nullValue, NativeRecord059* handle)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle == 0L;
    }

    internal static unsafe bool IsLoHandleEmpty(int nullValue, NativeRecord075* handle)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle == 0L;
    }

    internal static unsafe bool IsBlHandleEmpty(int nullValue, NativeRecord102* handle)
    {
        if (nullValue != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(long*)handle == 0L;
    }
}
