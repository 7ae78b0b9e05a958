/*
 * Provides Module1's static helpers for native interop, most of them working on raw 8-byte pointer
 * slots, fixed-size memory blocks and typed views of the same native records. Several getters
 * follow one pattern: they load the first 8 bytes of a block, pass a fixed error code to
 * _com_issue_error when that value is zero, and otherwise return it as a typed pointer. The
 * factory methods allocate a fixed-size block with @new, build the object in place, and give the
 * block back through delete in a finally clause if building it did not finish. The layer-color
 * members reach a managed FactoryLayerColor from native memory through a GCHandle whose raw value
 * sits in a slot; AllocLayerColorHandle must fill that slot before any getter or setter uses it,
 * and FreeLayerColorHandle ends its use. Two CRT-style routines map error codes to exceptions and
 * copy memory with size checks.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using ATL;

internal partial class Module1
{
    internal static unsafe void DisposeAllocator(std.nl* a, std.nk* _Al)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullHandle(NativeBlock002* a, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        // The comparison is narrowed to a byte and tested against zero again, so the value
        // returned through the U1 marshalling is exactly 0 or 1.
        return (byte)((*(long*)a != 0L) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Delegates to SetDocumentHandle and returns the same slot so that calls can be chained;
    /// nothing is dereferenced on the way.
    /// </summary>
    internal static unsafe std.NativeBlob8Bytes09* AssignDocumentHandle(std.NativeBlob8Bytes09* a, Document** b)
    {
        SetDocumentHandle(a, b);
        return a;
    }

    /// <summary>
    /// Stores the address b itself, not the Document* it points to, in the slot at a; reading the
    /// slot back gives a Document** again.
    /// </summary>
    internal static unsafe std.NativeBlob8Bytes09* SetDocumentHandle(std.NativeBlob8Bytes09* a, Document** _This_arg)
    {
        *(long*)a = (long)_This_arg;
        return a;
    }

    /// <summary>
    /// Hands the single node to ono with a count of 1 and a size of 48, exactly as
    /// DeallocateNewNode does for a new node.
    /// </summary>
    internal static unsafe void DeallocateNode(std.nl* a, std.NativeRecord48_95* _Pnode)
    {
        ono(_Pnode, 1uL, 48uL);
    }

    internal static unsafe void DeallocateNewNode(std.nc* a, std.NativeRecord48_95* _Newnode)
    {
        ono(_Newnode, 1uL, 48uL);
    }

    /// <summary>
    /// Reinterprets both CComponents objects as their 24-byte layout and forwards them to qfa,
    /// returning the target for chaining; MoveComponents differs only in calling qey.
    /// </summary>
    [SpecialName]
    internal static unsafe CComponents* AssignComponents(CComponents* a, CComponents* A_0)
    {
        qfa((std.NativeBlob24Bytes05*)a, (std.NativeBlob24Bytes05*)A_0);
        return a;
    }

    internal static unsafe CComponents* MoveComponents(CComponents* a, CComponents* A_0)
    {
        qey((std.NativeBlob24Bytes05*)a, (std.NativeBlob24Bytes05*)A_0);
        return a;
    }

    /// <summary>
    /// Copies only the leading 8-byte field of the 24-byte block into b and returns b; the other 16
    /// bytes are not read.
    /// </summary>
    internal static unsafe std.NativeHandle8AO* CopyIteratorPosition(std.NativeBlob24Bytes05* a, std.NativeHandle8AO* b)
    {
        *(long*)b = *(long*)a;
        return b;
    }

    internal static unsafe void ResetComponentIterator(std.NativeBlob24Bytes05* a)
    {
        qfc(a);
    }

    /// <summary>
    /// A plain pointer reinterpretation with no offset, so it relies on the range view starting at
    /// the record's first byte.
    /// </summary>
    internal static unsafe std.ns* CastToRangeBase(std.NativeRecord24D* a)
    {
        return (std.ns*)a;
    }

    /// <summary>
    /// Passes _Count entries of 8 bytes each to ono; for example, five CComponent pointers become
    /// ono(_Ptr, 5, 8), which covers 40 bytes.
    /// </summary>
    internal static unsafe void DeallocateComponents(std.ns* a, CComponent** _Ptr, ulong _Count)
    {
        ono(_Ptr, _Count, 8uL);
    }

    internal static unsafe CComponent** GetComponentPointer(CComponent** _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void InitComponentPointer(std.ns* a, CComponent** _Ptr)
    {
    }

    /// <summary>
    /// Copies the pointer value held at b into the slot _Ptr. A null _Ptr turns the call into a
    /// no-op rather than a write through null.
    /// </summary>
    internal static unsafe void AssignComponentPointer(std.nu* a, CComponent** _Ptr, CComponent** b)
    {
        if (_Ptr != null)
        {
            *(long*)_Ptr = *(long*)b;
        }
    }

    /// <summary>
    /// Returns a as it is, without reading A_0, so a copy made through this helper leaves the
    /// target's contents unchanged; CloneContentUtils behaves the same way.
    /// </summary>
    internal static unsafe CContentUtils* CopyContentUtils(CContentUtils* a, CContentUtils* A_0)
    {
        return a;
    }

    internal static unsafe CContentUtils* CloneContentUtils(CContentUtils* a, CContentUtils* A_0)
    {
        return a;
    }

    /// <summary>
    /// Returns 0 whatever node and flag are passed; the connector-link helpers that follow also
    /// return 0 for any input.
    /// </summary>
    internal static unsafe int UpdateConnectorLinkNode(CConnectorLinkImp* a, ITS.CXMLNode* A_0, [MarshalAs(UnmanagedType.U1)] bool A_1)
    {
        return 0;
    }

    internal static unsafe int ValidateConnectorLinkNode(CConnectorLinkImp* a, ITS.CXMLNode* A_0, [MarshalAs(UnmanagedType.U1)] bool A_1)
    {
        return 0;
    }

    internal static unsafe int GetConnectorLinkStatus(CConnectorLinkImp* a)
    {
        return 0;
    }

    internal static unsafe int GetConnectorLinkCount(CConnectorLinkImp* a)
    {
        return 0;
    }

    internal static unsafe int GetConnectorLinkFlags(CConnectorLinkImp* a)
    {
        return 0;
    }

    internal static unsafe int GetConnectorLinkState(CConnectorLinkImp* a)
    {
        return 0;
    }

    /// <summary>
    /// Views the plane connector link as its CConnectorLinkImp base through a pointer cast, with no
    /// adjustment, and returns whatever qgj returns for that base and matrix.
    /// </summary>
    internal static unsafe int ApplyPlaneConnectorMatrix(CPlaneConnectorLinkImp* a, MatrixHandle* spMatrix)
    {
        return qgj((CConnectorLinkImp*)a, spMatrix);
    }

    internal static unsafe int LoadNoConstraintNode(CNoConstraintConnectorLinkImp* a, ITS.CXMLNode* node, [MarshalAs(UnmanagedType.U1)] bool isScript)
    {
        return 0;
    }

    internal static unsafe int SaveNoConstraintNode(CNoConstraintConnectorLinkImp* a, ITS.CXMLNode* node, [MarshalAs(UnmanagedType.U1)] bool isScript)
    {
        return 0;
    }

    internal static unsafe int GetNoConstraintStatus(CNoConstraintConnectorLinkImp* a)
    {
        return 0;
    }

    internal static unsafe int RemoveNoConstraintLink(CNoConstraintConnectorLinkImp* a, [MarshalAs(UnmanagedType.U1)] bool bDeleteConstraint)
    {
        return 0;
    }

    /// <summary>
    /// Reports every no-constraint link as linked, whatever a holds.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNoConstraintLinked(CNoConstraintConnectorLinkImp* a)
    {
        return true;
    }

    /// <summary>
    /// Reads the 8-byte slot; a zero value is passed to _com_issue_error with the fixed code before
    /// the cast, and a nonzero value is returned as the MateConstraint pointer.
    /// </summary>
    internal static unsafe MateConstraint* GetMateConstraintHandle(nz* a)
    {
        ulong num = (ulong)(*(long*)a);
        if (num == 0L)
        {
            _com_issue_error(-2147467261);
        }
        return (MateConstraint*)num;
    }

    internal static unsafe nz* ResetMateConstraintHandle(nz* a, int @null)
    {
        *(long*)a = 0L;
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return a;
    }

    /// <summary>
    /// Same read-check-cast sequence as GetMateConstraintHandle, applied to a FlushConstraint slot.
    /// </summary>
    internal static unsafe FlushConstraint* GetFlushConstraintHandle(NativeBlock116* a)
    {
        ulong num = (ulong)(*(long*)a);
        if (num == 0L)
        {
            _com_issue_error(-2147467261);
        }
        return (FlushConstraint*)num;
    }

    internal static unsafe NativeBlock116* ResetFlushConstraintHandle(NativeBlock116* a, int @null)
    {
        *(long*)a = 0L;
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsMateConstraintNull(nz* a, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return (byte)((*(long*)a != 0L) ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFlushConstraintNull(NativeBlock116* a, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return (byte)((*(long*)a != 0L) ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsAssemblyConstraintNull(HandleSlot* a, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return (byte)((*(long*)a != 0L) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Same guarded read as the other constraint getters: a zero slot goes to _com_issue_error, and
    /// a nonzero slot becomes the AssemblyConstraint pointer.
    /// </summary>
    internal static unsafe AssemblyConstraint* GetAssemblyConstraintHandle(HandleSlot* a)
    {
        ulong num = (ulong)(*(long*)a);
        if (num == 0L)
        {
            _com_issue_error(-2147467261);
        }
        return (AssemblyConstraint*)num;
    }

    /// <summary>
    /// Accepts any operation mode and returns 0.
    /// </summary>
    internal static unsafe int SetDWGOverlayOperationMode(CDWGOverlayLightWeight* a, Factory.OperationModeEnum A_0)
    {
        return 0;
    }

    /// <summary>
    /// The lightweight overlay reports a fixed enum value, while GetDWGOverlayObjectType returns
    /// whatever the static field cqt holds when it is called.
    /// </summary>
    internal static unsafe Factory.DataObjectTypeEnum GetDWGOverlayDataType(CDWGOverlayLightWeight* a)
    {
        return Factory.DataObjectTypeEnum.DWGOVERLAY_LIGHTWEIGHT_DATAOBJECT;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetDWGOverlayObjectType(CDWGOverlay* a)
    {
        return cqt;
    }

    /// <summary>
    /// Returns the static field cqs, which is paired with cqt above.
    /// </summary>
    internal static unsafe int GetDWGOverlayObjectCode(CDWGOverlay* a)
    {
        return cqs;
    }

    /// <summary>
    /// Allocates 1080 bytes, builds a CDWGOverlay there for pTargetDocument with qjr, and returns
    /// it as its CDataObject base, or null when the allocation gave null.
    /// </summary>
    internal static unsafe CDataObject* CreateDWGOverlay(Document* pTargetDocument)
    {
        CDWGOverlay* overlay = (CDWGOverlay*)@new(1080uL);
        bool constructed = false;
        CDWGOverlay* result;
        try
        {
            // When @new yields null, no building step runs and null is returned, and the finally
            // clause has nothing to give back.
            if (overlay != null)
            {
                result = qjr(overlay, pTargetDocument);
            }
            else
            {
                result = null;
            }
            // Set only after qjr returns, so the finally clause can tell a completed build apart
            // from one cut short by an exception.
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                // Gives the block back with the same 1080-byte size it was allocated with; the
                // exception then carries on to the caller.
                delete((void*)overlay, 1080uL);
            }
        }
        return (CDataObject*)result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LoadDWGOverlayNode(CDWGOverlay* a, ITS.CXMLNode* node)
    {
        // Passes the overlay as its CPersistentDataObject base to ywx and reports true whatever
        // ywx does; SaveDWGOverlayNode does the same with ywy.
        ywx((CPersistentDataObject*)a, node);
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SaveDWGOverlayNode(CDWGOverlay* a, ITS.CXMLNode* node)
    {
        ywy((CPersistentDataObject*)a, node);
        return true;
    }

    /// <summary>
    /// True only when all four points are non-null and acyl returns false for every pair of them.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreAllPointsDistinct(Point* pPt1, Point* pPt2, Point* pPt3, Point* pPt4)
    {
        bool result;
        // If any point is null, the result is false and acyl is never called.
        if (pPt1 != null && pPt2 != null && pPt3 != null && pPt4 != null)
        {
            // Tests each of the six unordered pairs once, passing the same 1E-06 argument each
            // time, in the order (1,2), (1,3), (1,4), (2,3), (2,4), (3,4). The && chain stops at
            // the first pair for which acyl is true; for example, if pPt2 and pPt4 match, the
            // fifth test ends the chain and the result is false.
            if (!acyl(pPt1, pPt2, 1E-06) && !acyl(pPt1, pPt3, 1E-06) && !acyl(pPt1, pPt4, 1E-06) && !acyl(pPt2, pPt3, 1E-06) && !acyl(pPt2, pPt4, 1E-06) && !acyl(pPt3, pPt4, 1E-06))
            {
                result = true;
            }
            else
            {
                result = false;
            }
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Reinterprets the std.og buffer as an ATL.AssetFolderPath and passes it to acqw;
    /// DisposeStringBufferAlt does the same for std.ok.
    /// </summary>
    internal static unsafe void DisposeStringBuffer(std.og* a)
    {
        acqw((ATL.AssetFolderPath*)a);
    }

    /// <summary>
    /// Copies the leading 8 bytes of the source into the iterator b and returns b, as
    /// CopyListIterator does for the list form.
    /// </summary>
    internal static unsafe std.NativeRecord8_50* CopyVectorIterator(std.oe* a, std.NativeRecord8_50* b)
    {
        *(long*)b = *(long*)a;
        return b;
    }

    internal static unsafe std.oh* CopyListIterator(std.ol* a, std.oh* b)
    {
        *(long*)b = *(long*)a;
        return b;
    }

    /// <summary>
    /// Guarded read of the server-object slot: a zero value goes to _com_issue_error, and any other
    /// value is returned as the pointer.
    /// </summary>
    internal static unsafe InventorServerObject* GetInventorServerHandle(NativeBlock139* a)
    {
        ulong num = (ulong)(*(long*)a);
        if (num == 0L)
        {
            _com_issue_error(-2147467261);
        }
        return (InventorServerObject*)num;
    }

    /// <summary>
    /// Same guarded read, for a FileLocations slot.
    /// </summary>
    internal static unsafe FileLocations* GetFileLocationsHandle(NativeBlock110* a)
    {
        ulong num = (ulong)(*(long*)a);
        if (num == 0L)
        {
            _com_issue_error(-2147467261);
        }
        return (FileLocations*)num;
    }

    /// <summary>
    /// Loads the pointer stored in the block's first 8 bytes and hands it to ono as one 24-byte
    /// item; DeallocateBlockB does the same with 48 bytes.
    /// </summary>
    internal static unsafe void DeallocateBlockA(std.oq* a)
    {
        ono((void*)*(long*)a, 1uL, 24uL);
    }

    internal static unsafe void DeallocateBlockB(std.ox* a)
    {
        ono((void*)*(long*)a, 1uL, 48uL);
    }

    /// <summary>
    /// Copy assignment for the std.oe vector. Returns a in every case so that calls can be chained.
    /// </summary>
    internal static unsafe std.oe* AssignVector(std.oe* a, std.oe* _Right)
    {
        // Self-assignment check: when a and _Right are the same address, nothing runs, so qld and
        // qml never see one vector as both target and source.
        if ((nint)a != (nint)_Right)
        {
            // The order is qld on the target, then the allocator step (InitAllocator has an empty
            // body), then qml copying from _Right. The default _Copy_tag value only selects qml's
            // copy overload.
            qld(a);
            InitAllocator((std.ox*)a, (std.ow*)_Right);
            std.oe._Copy_tag _Copy_tag = default(std.oe._Copy_tag);
            qml(a, _Right, _Copy_tag);
        }
        return a;
    }

    /// <summary>
    /// Passes _Count nodes of 48 bytes to ono; for example, three nodes become ono(_Ptr, 3, 48),
    /// which covers 144 bytes.
    /// </summary>
    internal static unsafe void DeallocateNodes(std.ow* a, std.NativeRecord48_82* _Ptr, ulong _Count)
    {
        ono(_Ptr, _Count, 48uL);
    }

    internal static unsafe std.ow* CastToAllocator(std.ox* a)
    {
        return (std.ow*)a;
    }

    internal static unsafe void InitAllocator(std.ox* a, std.ow* _Al)
    {
    }

    /// <summary>
    /// Same as DeallocateNodes, but with 24-byte items.
    /// </summary>
    internal static unsafe void DeallocateItems(std.oy* a, std.ou* _Ptr, ulong _Count)
    {
        ono(_Ptr, _Count, 24uL);
    }

    internal static unsafe std.oy* CastToItemAllocator(std.ov* a)
    {
        return (std.oy*)a;
    }

    internal static unsafe void DisposeStringBufferAlt(std.ok* a)
    {
        acqw((ATL.AssetFolderPath*)a);
    }

    /// <summary>
    /// Single-node form of DeallocateNodes: count 1, size 48.
    /// </summary>
    internal static unsafe void DeallocateNodeAlt(std.ox* a, std.NativeRecord48_82* _Pnode)
    {
        ono(_Pnode, 1uL, 48uL);
    }

    /// <summary>
    /// Returns a without reading A_0; the design-utility assign and get helpers below also hand
    /// back their first argument.
    /// </summary>
    internal static unsafe IFactoryDesignAPI* AssignDesignApi(IFactoryDesignAPI* a, IFactoryDesignAPI* A_0)
    {
        return a;
    }

    internal static unsafe CFactoryDesignUtility* GetDesignUtility(CFactoryDesignUtility* a)
    {
        return a;
    }

    internal static unsafe void ReleaseDesignUtility(CFactoryDesignUtility* a)
    {
    }

    internal static unsafe CFactoryDesignUtility* AssignDesignUtility(CFactoryDesignUtility* a, CFactoryDesignUtility* A_0)
    {
        return a;
    }

    /// <summary>
    /// Returns the static field cuj as the data-object type and, in GetExposeConnectorCode, cui as
    /// the code.
    /// </summary>
    internal static unsafe Factory.DataObjectTypeEnum GetExposeConnectorDataType(CExposeConnectorData* a)
    {
        return cuj;
    }

    internal static unsafe int GetExposeConnectorCode(CExposeConnectorData* a)
    {
        return cui;
    }

    /// <summary>
    /// Same allocate-build-release sequence as CreateDWGOverlay, with an 80-byte block and qmx as
    /// the building step.
    /// </summary>
    internal static unsafe CDataObject* CreateExposeConnectorData(Document* pTargetDocument)
    {
        CExposeConnectorData* data = (CExposeConnectorData*)@new(80uL);
        bool constructed = false;
        CExposeConnectorData* result;
        try
        {
            if (data != null)
            {
                result = qmx(data, pTargetDocument);
            }
            else
            {
                result = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)data, 80uL);
            }
        }
        return (CDataObject*)result;
    }

    /// <summary>
    /// Apply and undo both return qog(a). TransactionObject is not passed on, so the two calls are
    /// indistinguishable to qog.
    /// </summary>
    internal static unsafe int ApplyExposeConnectorTransaction(CExposeConnectorData* a, Transaction* TransactionObject)
    {
        return qog(a);
    }

    internal static unsafe int UndoExposeConnectorTransaction(CExposeConnectorData* a, Transaction* TransactionObject)
    {
        return qog(a);
    }

    /// <summary>
    /// Reinterprets the node array as dq and passes it to qow.
    /// </summary>
    internal static unsafe void ReleaseNodeArray(ITS.CXMLNodeArray* a)
    {
        qow((dq*)a);
    }

    /// <summary>
    /// Copies the leading 8 bytes of the 24-byte block into the handle; CopyPeIterator does the
    /// same for a different handle type.
    /// </summary>
    internal static unsafe std.NativeHandle8AJ* CopyPbIterator(std.NativeBlob24Bytes46* a, std.NativeHandle8AJ* b)
    {
        *(long*)b = *(long*)a;
        return b;
    }

    internal static unsafe std.NativeHandle8BU* CopyPeIterator(std.NativeBlob24Bytes46* a, std.NativeHandle8BU* b)
    {
        *(long*)b = *(long*)a;
        return b;
    }

    internal static unsafe std.pf* CastToPfRange(std.NativeRecord24AS* a)
    {
        return (std.pf*)a;
    }

    /// <summary>
    /// Passes _Count items of 32 bytes each to ono; for example, four items become ono(_Ptr, 4,
    /// 32), which covers 128 bytes.
    /// </summary>
    internal static unsafe void DeallocatePdItems(std.pf* a, std.pd* _Ptr, ulong _Count)
    {
        ono(_Ptr, _Count, 32uL);
    }

    internal static unsafe std.pd* GetPdPointer(std.pd* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Ignores a and calls qpm on _Ptr with 0u.
    /// </summary>
    internal static unsafe void InitPdPointer(std.pf* a, std.pd* _Ptr)
    {
        qpm(_Ptr, 0u);
    }

    internal static unsafe void ReleaseObject(CObject* a)
    {
    }

    /// <summary>
    /// Uses the unsized form of delete, unlike the sized calls used elsewhere in this file.
    /// </summary>
    internal static unsafe void FreeRawMemory(void* p)
    {
        delete((void*)p);
    }

    /// <summary>
    /// Maps a CRT-style error code to Afx exception helpers and returns the input code when it
    /// counts as acceptable.
    /// </summary>
    internal static int AfxCrtErrorCheck(int error)
    {
        int result = error;
        // Codes 0 and 80 return unchanged. Code 12 breaks straight to AfxThrowMemoryException.
        // Codes 22 and 34, and any other code, go through AfxThrowInvalidArgException first, then
        // reach AfxThrowMemoryException after the switch if control comes back.
        switch (error)
        {
            case 0:
            case 80:
                return result;
            case 12:
                break;
            case 22:
            case 34:
                AfxThrowInvalidArgException();
                break;
            default:
                AfxThrowInvalidArgException();
                AfxThrowInvalidArgException();
                break;
        }
        AfxThrowMemoryException();
        // Reached only for codes other than 0 and 80, and only if the helpers called before it
        // return.
        return result;
    }

    /// <summary>
    /// Copies _SourceSize bytes from _Source into _Destination only when both pointers are non-null
    /// and the destination is large enough. Otherwise it sets errno, calls
    /// _invalid_parameter_noinfo and returns that errno value.
    /// </summary>
    internal static unsafe int CopyMemorySafe(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
    {
        int result;
        // A zero-length copy returns 0 before any pointer is checked, so null pointers with
        // _SourceSize 0 still succeed.
        if (_SourceSize == 0uL)
        {
            result = 0;
        }
        else
        {
            // A null destination sets errno to 22 and returns 22 without writing anything, because
            // there is no buffer to clear.
            if (_Destination == null)
            {
                *(int*)_errno() = 22;
                _invalid_parameter_noinfo();
                result = 22;
            }
            else
            {
                // Example: 16 bytes into a 32-byte buffer copies 16 bytes and returns 0, and the
                // remaining 16 bytes of the destination are left as they were.
                if (_Source != null && _DestinationSize >= _SourceSize)
                {
                    memcpy(_Destination, _Source, _SourceSize);
                    result = 0;
                }
                else
                {
                    // Every failure path from here first zeroes the whole destination
                    // (_DestinationSize bytes) and only then chooses the error. Example: copying
                    // 16 bytes into an 8-byte buffer clears those 8 bytes, sets errno to 34 and
                    // returns 34; a null source instead yields 22.
                    memset(_Destination, 0, _DestinationSize);
                    if (_Source == null)
                    {
                        *(int*)_errno() = 22;
                        _invalid_parameter_noinfo();
                        result = 22;
                    }
                    else
                    {
                        if (_DestinationSize < _SourceSize)
                        {
                            *(int*)_errno() = 34;
                            _invalid_parameter_noinfo();
                            result = 34;
                        }
                        else
                        {
                            result = 22;
                        }
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Returns the fixed negative code -2147467263 for any mode, whereas the other mode setters in
    /// this file return 0.
    /// </summary>
    internal static unsafe int SetDataModelOperationMode(CFactoryDataModelData* a, Factory.OperationModeEnum A_0)
    {
        return -2147467263;
    }

    /// <summary>
    /// Returns the static field cwr, and GetDataModelCode returns cwq.
    /// </summary>
    internal static unsafe Factory.DataObjectTypeEnum GetDataModelDataType(CFactoryDataModelData* a)
    {
        return cwr;
    }

    internal static unsafe int GetDataModelCode(CFactoryDataModelData* a)
    {
        return cwq;
    }

    /// <summary>
    /// Same allocate-build-release sequence as the other factories, using a 72-byte block and qqb.
    /// </summary>
    internal static unsafe CDataObject* CreateDataModelData(Document* pTargetDocument)
    {
        CFactoryDataModelData* data = (CFactoryDataModelData*)@new(72uL);
        bool constructed = false;
        CFactoryDataModelData* result;
        try
        {
            if (data != null)
            {
                result = qqb(data, pTargetDocument);
            }
            else
            {
                result = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)data, 72uL);
            }
        }
        return (CDataObject*)result;
    }

    internal static unsafe void ReleaseTransparency(AcCmTransparency* a)
    {
    }

    /// <summary>
    /// A plain reinterpretation with no offset, so the layer is read as an AssetFolderPath starting
    /// at its first byte.
    /// </summary>
    internal static unsafe ATL.AssetFolderPath* CastLayerToRange(CLayer* a)
    {
        return (ATL.AssetFolderPath*)a;
    }

    /// <summary>
    /// When the GCHandle's target is null, the color counts as by ACI; otherwise the managed ByACI
    /// value is returned. The handle is looked up twice, once by TryGetFactoryLayerColor and once
    /// by GetFactoryLayerColor.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLayerColorByAci(CLayerColorImpl* a)
    {
        bool result;
        if (TryGetFactoryLayerColor((pr*)a) == null)
        {
            result = true;
        }
        else
        {
            result = GetFactoryLayerColor((pr*)a).ByACI;
        }
        return result;
    }

    /// <summary>
    /// Falls back to index 7 when no FactoryLayerColor is attached; otherwise returns the managed
    /// ColorIndex.
    /// </summary>
    internal static unsafe short GetLayerColorIndex(CLayerColorImpl* a)
    {
        short result;
        if (TryGetFactoryLayerColor((pr*)a) == null)
        {
            result = 7;
        }
        else
        {
            result = GetFactoryLayerColor((pr*)a).ColorIndex;
        }
        return result;
    }

    /// <summary>
    /// Falls back to false when no color is attached; otherwise returns the managed ByName flag.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLayerColorByName(CLayerColorImpl* a)
    {
        bool result;
        if (TryGetFactoryLayerColor((pr*)a) == null)
        {
            result = false;
        }
        else
        {
            result = GetFactoryLayerColor((pr*)a).ByName;
        }
        return result;
    }

    /// <summary>
    /// With no color attached, the call does nothing and value is not read. Otherwise it builds a
    /// new managed string from the pointer acqv returns and assigns it to BookName.
    /// </summary>
    internal static unsafe void SetLayerBookName(CLayerColorImpl* a, ATL.AssetFolderPath* value)
    {
        if (TryGetFactoryLayerColor((pr*)a) != null)
        {
            GetFactoryLayerColor((pr*)a).BookName = new string(acqv((ATL.AssetFolderHandle*)value));
        }
    }

    /// <summary>
    /// Same guard and string conversion as SetLayerBookName, storing into ColorName instead.
    /// </summary>
    internal static unsafe void SetLayerColorName(CLayerColorImpl* a, ATL.AssetFolderPath* value)
    {
        if (TryGetFactoryLayerColor((pr*)a) != null)
        {
            GetFactoryLayerColor((pr*)a).ColorName = new string(acqv((ATL.AssetFolderHandle*)value));
        }
    }

    /// <summary>
    /// Returns 0 when no color is attached. GetLayerGreen and GetLayerBlue follow the same pattern,
    /// so a missing color reads as (0, 0, 0).
    /// </summary>
    internal static unsafe byte GetLayerRed(CLayerColorImpl* a)
    {
        byte result;
        if (TryGetFactoryLayerColor((pr*)a) == null)
        {
            result = 0;
        }
        else
        {
            result = GetFactoryLayerColor((pr*)a).Red;
        }
        return result;
    }

    internal static unsafe byte GetLayerGreen(CLayerColorImpl* a)
    {
        byte result;
        if (TryGetFactoryLayerColor((pr*)a) == null)
        {
            result = 0;
        }
        else
        {
            result = GetFactoryLayerColor((pr*)a).Green;
        }
        return result;
    }

    internal static unsafe byte GetLayerBlue(CLayerColorImpl* a)
    {
        byte result;
        if (TryGetFactoryLayerColor((pr*)a) == null)
        {
            result = 0;
        }
        else
        {
            result = GetFactoryLayerColor((pr*)a).Blue;
        }
        return result;
    }

    /// <summary>
    /// Returns the static fields czu and czt as the layer data type and code; the attribute and
    /// state helpers below use czs/czr and czn/czm in the same way.
    /// </summary>
    internal static unsafe Factory.DataObjectTypeEnum GetLayerDataType(CFactoryLayerData* a)
    {
        return czu;
    }

    internal static unsafe int GetLayerDataCode(CFactoryLayerData* a)
    {
        return czt;
    }

    /// <summary>
    /// Calls qwc only when the slot is nonzero, and leaves the slot's value as it was.
    /// </summary>
    internal static unsafe void ReleaseLayerHandle(pq* a)
    {
        if (*(long*)a != 0L)
        {
            qwc((qd*)a);
        }
    }

    internal static unsafe Factory.DataObjectTypeEnum GetLayerAttributeType(CLayerAttribute* a)
    {
        return czs;
    }

    internal static unsafe int GetLayerAttributeCode(CLayerAttribute* a)
    {
        return czr;
    }

    /// <summary>
    /// Accepts any mode and returns 0, as SetLayerStateMode does.
    /// </summary>
    internal static unsafe int SetLayerAttributeMode(CLayerAttribute* a, Factory.OperationModeEnum op)
    {
        return 0;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetLayerStateType(CLayerStateAttribute* a)
    {
        return czn;
    }

    internal static unsafe int GetLayerStateCode(CLayerStateAttribute* a)
    {
        return czm;
    }

    internal static unsafe int SetLayerStateMode(CLayerStateAttribute* a, Factory.OperationModeEnum op)
    {
        return 0;
    }

    /// <summary>
    /// Reads the first 8 bytes at a as the raw value of a GCHandle and returns its Target cast to
    /// FactoryLayerColor. The slot must hold a live handle from AllocLayerColorHandle; converting a
    /// zero value to GCHandle throws InvalidOperationException, and a target of another type fails
    /// the cast.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Autodesk.Factory.Core.Data.FactoryDataModel.Entities.FactoryLayerColor GetFactoryLayerColor(pr* a)
    {
        nint value = (nint)(*(long*)a);
        System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)value;
        return (Autodesk.Factory.Core.Data.FactoryDataModel.Entities.FactoryLayerColor)gchandle.Target;
    }

    /// <summary>
    /// Performs the same lookup as GetFactoryLayerColor. A null Target comes back as null, which
    /// the layer-color accessors above use to choose their defaults.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Autodesk.Factory.Core.Data.FactoryDataModel.Entities.FactoryLayerColor TryGetFactoryLayerColor(pr* a)
    {
        nint value = (nint)(*(long*)a);
        System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)value;
        return (Autodesk.Factory.Core.Data.FactoryDataModel.Entities.FactoryLayerColor)gchandle.Target;
    }

    /// <summary>
    /// Points a's existing handle at the object that r's handle targets, and a null target in r
    /// clears a's target. The two slots keep separate GCHandles, so each one still has to be freed
    /// on its own.
    /// </summary>
    internal static unsafe pr* AssignLayerColorHandle(pr* a, pr* r)
    {
        Autodesk.Factory.Core.Data.FactoryDataModel.Entities.FactoryLayerColor t = TryGetFactoryLayerColor(r);
        nint value = (nint)(*(long*)a);
        System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)value;
        gchandle.Target = t;
        return a;
    }

    /// <summary>
    /// Replaces the target of the handle already stored in a. It allocates nothing, so
    /// AllocLayerColorHandle must have filled the slot first.
    /// </summary>
    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe pr* SetLayerColorTarget(pr* a, Autodesk.Factory.Core.Data.FactoryDataModel.Entities.FactoryLayerColor t)
    {
        nint value = (nint)(*(long*)a);
        System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)value;
        gchandle.Target = t;
        return a;
    }

    /// <summary>
    /// Frees the GCHandle and zeroes the slot, so the FactoryLayerColor is no longer held through
    /// it. A later getter call would read a zero handle value.
    /// </summary>
    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeLayerColorHandle(pr* a)
    {
        nint value = (nint)(*(long*)a);
        ((System.Runtime.InteropServices.GCHandle)value).Free();
        *(long*)a = 0L;
    }

    /// <summary>
    /// Allocates a normal (strong) GCHandle with a null target and stores its raw value in the
    /// slot. Until a target is set, the accessors return their fallback values.
    /// </summary>
    [DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe pr* AllocLayerColorHandle(pr* a)
    {
        IntPtr value = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)a = (long)value.ToPointer();
        return a;
    }

    /// <summary>
    /// Copies the leading 8 bytes of the std.pn source into b; CopyPuIterator does the same into a
    /// different iterator type.
    /// </summary>
    internal static unsafe std.NativeRecord8_27* CopyPnIterator(std.pn* a, std.NativeRecord8_27* b)
    {
        *(long*)b = *(long*)a;
        return b;
    }

    internal static unsafe std.NativeRecord8_54* CopyPuIterator(std.pn* a, std.NativeRecord8_54* b)
    {
        *(long*)b = *(long*)a;
        return b;
    }

    /// <summary>
    /// Guarded read of the slot: a zero value goes to _com_issue_error, and any other value is
    /// returned as the RepresentationsManager pointer.
    /// </summary>
    internal static unsafe RepresentationsManager* GetRepresentationsManager(BoolHandleA* a)
    {
        ulong num = (ulong)(*(long*)a);
        if (num == 0L)
        {
            _com_issue_error(-2147467261);
        }
        return (RepresentationsManager*)num;
    }

    /// <summary>
    /// Same guarded read, for a DesignViewRepresentation slot.
    /// </summary>
    internal static unsafe DesignViewRepresentation* GetDesignViewRepresentation(NativeBlock074* a)
    {
        ulong num = (ulong)(*(long*)a);
        if (num == 0L)
        {
            _com_issue_error(-2147467261);
        }
        return (DesignViewRepresentation*)num;
    }

    /// <summary>
    /// Same guarded read, for a ComponentOccurrences slot.
    /// </summary>
    internal static unsafe ComponentOccurrences* GetComponentOccurrences(NativeBlock044* a)
    {
        ulong num = (ulong)(*(long*)a);
        if (num == 0L)
        {
            _com_issue_error(-2147467261);
        }
        return (ComponentOccurrences*)num;
    }

    /// <summary>
    /// Passes _Count items of 48 bytes to ono, as DeallocateNodes does.
    /// </summary>
    internal static unsafe void DeallocatePzItems(std.qa* a, std.NativeRecord48_85* _Ptr, ulong _Count)
    {
        ono(_Ptr, _Count, 48uL);
    }

    internal static unsafe std.qa* CastToQaAllocator(std.qb* a)
    {
        return (std.qa*)a;
    }

    /// <summary>
    /// Loads the pointer from the block's first 8 bytes and hands it to ono as one 48-byte item.
    /// </summary>
    internal static unsafe void DeallocateQbBlock(std.qb* a)
    {
        ono((void*)*(long*)a, 1uL, 48uL);
    }

    /// <summary>
    /// Same self-check and order as AssignVector, using qvd on the target and then qwb to copy from
    /// _Right.
    /// </summary>
    internal static unsafe std.pn* AssignPnVector(std.pn* a, std.pn* _Right)
    {
        if ((nint)a != (nint)_Right)
        {
            qvd(a);
            InitQbAllocator((std.qb*)a, (std.qa*)_Right);
            std.pn._Copy_tag _Copy_tag = default(std.pn._Copy_tag);
            qwb(a, _Right, _Copy_tag);
        }
        return a;
    }

    internal static unsafe void InitQbAllocator(std.qb* a, std.qa* _Al)
    {
    }

    /// <summary>
    /// Calls qtd on the layer, then returns its 88-byte block through delete.
    /// </summary>
    internal static unsafe void DeleteLayer(CLayer** pObject)
    {
        CLayer* ptr = *pObject;
        if (ptr != null)
        {
            qtd(ptr);
            delete((void*)ptr, 88uL);
        }
        *(long*)pObject = 0L;
    }

    /// <summary>
    /// Delegates to SetQfString, which stores the address b in the slot, and returns the slot.
    /// </summary>
    internal static unsafe std.NativeBlob8Bytes06* ConstructQfFromString(std.NativeBlob8Bytes06* a, ATL.AssetFolderPath* b)
    {
        SetQfString(a, b);
        return a;
    }

    internal static unsafe std.NativeBlob8Bytes06* SetQfString(std.NativeBlob8Bytes06* a, ATL.AssetFolderPath* _This_arg)
    {
        *(long*)a = (long)_This_arg;
        return a;
    }

    internal static unsafe void DeallocatePzNode(std.qb* a, std.NativeRecord48_85* _Pnode)
    {
        ono(_Pnode, 1uL, 48uL);
    }

    /// <summary>
    /// The PnP base reports not valid, not ready and a count of 0, while the pit and platform
    /// variants below report valid.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPnPDataValid(CFactoryPnPDataBase* a)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPnPDataReady(CFactoryPnPDataBase* a)
    {
        return false;
    }

    internal static unsafe int GetPnPDataCount(CFactoryPnPDataBase* a)
    {
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPitDataValid(CFactoryPitData* a)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPlatformDataValid(CFactoryPlatformData* a)
    {
        return true;
    }

    internal static unsafe int SetInsertPointsMode(CInsertPoints* a, Factory.OperationModeEnum A_0)
    {
        return 0;
    }

    internal static unsafe int GetPivotStatus(CPivotImp* a)
    {
        return 0;
    }

    internal static unsafe int GetPivotFlags(CPivotImp* a)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0 without reading the matrix; the other pivot helpers here also return fixed values.
    /// </summary>
    internal static unsafe int ApplyPivotMatrix(CPivotImp* a, Matrix** A_0)
    {
        return 0;
    }

    internal static unsafe int LoadPivotNode(CPivotImp* a, ITS.CXMLNode* A_0, [MarshalAs(UnmanagedType.U1)] bool A_1)
    {
        return 0;
    }

    internal static unsafe int SavePivotNode(CPivotImp* a, ITS.CXMLNode* A_0, [MarshalAs(UnmanagedType.U1)] bool A_1)
    {
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPivotFixed(CPivotImp* a)
    {
        return false;
    }

    internal static unsafe int GetPivotCount(CPivotImp* a)
    {
        return 0;
    }

    /// <summary>
    /// Reads the first pointer-sized field of the constraint as the CPivotInstance pointer, without
    /// a null check.
    /// </summary>
    internal static unsafe CPivotInstance* GetPivotInstance(CPivotConstraint* a)
    {
        return *(CPivotInstance**)a;
    }

    /// <summary>
    /// Forwards to adat through the CGiCubeFacePrimitive base. Assignment uses adau and cloning
    /// uses ajbh, and both return the target.
    /// </summary>
    internal static unsafe void DisposeCubeNoTopFace(CGiCubeNoTopFacePrimitive* a)
    {
        adat((ITS.CG.CGiCubeFacePrimitive*)a);
    }

    internal static unsafe CGiCubeNoTopFacePrimitive* AssignCubeNoTopFace(CGiCubeNoTopFacePrimitive* a, CGiCubeNoTopFacePrimitive* A_0)
    {
        adau((ITS.CG.CGiCubeFacePrimitive*)a, (ITS.CG.CGiCubeFacePrimitive*)A_0);
        return a;
    }

    internal static unsafe CGiCubeNoTopFacePrimitive* CloneCubeNoTopFace(CGiCubeNoTopFacePrimitive* a, CGiCubeNoTopFacePrimitive* A_0)
    {
        ajbh((ITS.CG.CGiCubeFacePrimitive*)a, (ITS.CG.CGiCubeFacePrimitive*)A_0);
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsHeadsUpFieldVisible(FWxHeadsUpDisplayField* a)
    {
        return false;
    }

    /// <summary>
    /// Calls qzp with fixed arguments 0L, 0 and false; the image-field reset passes the same
    /// arguments to qzt.
    /// </summary>
    internal static unsafe void ResetInformationField(FWxHeadsUpDisplayInformationField* a)
    {
        qzp(a, 0L, 0, false);
    }

    internal static unsafe void ResetImageField(FWxHeadsUpDisplayImageField* a)
    {
        qzt(a, 0L, 0, false);
    }

    /// <summary>
    /// Calls rag with fixed arguments true, 0, false and false.
    /// </summary>
    internal static unsafe void ResetEditField(FWxHeadsUpDisplayEditField* a)
    {
        rag(a, true, 0, false, false);
    }

    /// <summary>
    /// Both callback queries return 1 whatever the callback is.
    /// </summary>
    internal static unsafe int GetCallbackFlags(FWxHeadsUpDisplayCallback* a)
    {
        return 1;
    }

    internal static unsafe int GetCallbackState(FWxHeadsUpDisplayCallback* a)
    {
        return 1;
    }

    internal static unsafe FWxHeadsUpDisplayCallback* AssignHeadsUpCallback(FWxHeadsUpDisplayCallback* a, FWxHeadsUpDisplayCallback* A_0)
    {
        return a;
    }

    internal static unsafe FWxHeadsUpDisplayCallback* CloneHeadsUpCallback(FWxHeadsUpDisplayCallback* a, FWxHeadsUpDisplayCallback* A_0)
    {
        return a;
    }

    internal static unsafe void ReleaseGizmoHud(CGizmoHUDBase* a)
    {
    }

    internal static unsafe void ResetGizmoHud(CGizmoHUDBase* a)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HandleGizmoHudEdit(CGizmoHUDBase* a, FWxHeadsUpDisplayEditField* A_0, [MarshalAs(UnmanagedType.U1)] bool A_1)
    {
        return false;
    }

    /// <summary>
    /// Reinterprets the buffer as ATL.sl and passes it to rkt.
    /// </summary>
    internal static unsafe void DisposeSlBuffer(ATL.qq* a)
    {
        rkt((ATL.sl*)a);
    }

    internal static unsafe CGizmoDragHandler* AssignGizmoDragHandler(CGizmoDragHandler* a, CGizmoDragHandler* A_0)
    {
        return a;
    }

    internal static unsafe int GetSingleTypeDragFlags(CSingleTypeDragHandler* a)
    {
        return 0;
    }

    /// <summary>
    /// Calls rcy on the handler with false.
    /// </summary>
    internal static unsafe void ResetSingleTypeDrag(CSingleTypeDragHandler* a)
    {
        rcy(a, false);
    }

    /// <summary>
    /// Reinterprets the floor manager as NativeBlock079 with no offset.
    /// </summary>
    internal static unsafe NativeBlock079* CastToFloorManagerBase(CFactoryFloorManager* a)
    {
        return (NativeBlock079*)a;
    }

    /// <summary>
    /// Returns a without reading A_0; the floor and pit-platform helpers that follow do the same.
    /// </summary>
    internal static unsafe IFloorGraphicsController* AssignFloorGraphics(IFloorGraphicsController* a, IFloorGraphicsController* A_0)
    {
        return a;
    }

    internal static unsafe IFloorDataObserver* AssignFloorObserver(IFloorDataObserver* a, IFloorDataObserver* A_0)
    {
        return a;
    }

    internal static unsafe IFloorDataObserver* CloneFloorObserver(IFloorDataObserver* a, IFloorDataObserver* A_0)
    {
        return a;
    }

    internal static unsafe IFloorControlPointsController* AssignFloorControlPoints(IFloorControlPointsController* a, IFloorControlPointsController* A_0)
    {
        return a;
    }

    internal static unsafe IFloorControlPoint* AssignFloorControlPoint(IFloorControlPoint* a, IFloorControlPoint* A_0)
    {
        return a;
    }

    internal static unsafe IFloorControlPoint* CloneFloorControlPoint(IFloorControlPoint* a, IFloorControlPoint* A_0)
    {
        return a;
    }

    internal static unsafe CFactoryPitPlatformUtility* AssignPitPlatformUtility(CFactoryPitPlatformUtility* a, CFactoryPitPlatformUtility* A_0)
    {
        return a;
    }

    internal static unsafe int GetPnPDataFlags(CFactoryPnPDataBase* a)
    {
        return 0;
    }

    /// <summary>
    /// Reinterprets the same 24-byte record as different typed views, each starting at its first
    /// byte; the Alt versions return the same cast as their partners.
    /// </summary>
    internal static unsafe ITS.CG.CGiRectangleData*** CastToRectangleDataPtrs(std.NativeRecord24AC* a)
    {
        return (ITS.CG.CGiRectangleData***)a;
    }

    internal static unsafe ITS.CG.CGiRectangleData*** CastToRectangleDataPtrsAlt(std.NativeRecord24AC* a)
    {
        return (ITS.CG.CGiRectangleData***)a;
    }

    internal static unsafe std.NativeRecord24AX* CastToQtRange(std.NativeRecord24AC* a)
    {
        return (std.NativeRecord24AX*)a;
    }

    internal static unsafe std.NativeRecord24AX* CastToQtRangeAlt(std.NativeRecord24AC* a)
    {
        return (std.NativeRecord24AX*)a;
    }

    internal static unsafe std.qs* CastToQsRange(std.NativeRecord24AC* a)
    {
        return (std.qs*)a;
    }

    internal static unsafe std.qs* CastToQsRangeAlt(std.NativeRecord24AC* a)
    {
        return (std.qs*)a;
    }

    internal static unsafe void MoveRectangleVector(std.NativeRecord24AC* a, std.NativeRecord24AC* _Right)
    {
    }

    internal static unsafe void ReleaseRectangleVector(std.NativeRecord24AC* a)
    {
    }

    internal static unsafe void InitRectangleVector(std.NativeRecord24AC* a, std.qs* _Al)
    {
    }

    internal static unsafe void InitRectangleVectorAlt(std.NativeRecord24AC* a, std.qs* _Al)
    {
    }

    internal static unsafe void InitRectangleRange(std.qo* a, ITS.CG.CGiRectangleData** _First, ITS.CG.CGiRectangleData** _Last)
    {
    }

    internal static unsafe void AssignRectangleRange(std.qo* a, ITS.CG.CGiRectangleData** _First, ITS.CG.CGiRectangleData** _Last)
    {
    }

    /// <summary>
    /// Forwards to rle with the range reinterpreted as std.qs. MoveRectangleRangeAlt also calls
    /// rle, while MoveRectangleRange calls rld; the type of the last parameter (std.ao or std.aw)
    /// decides which overload a caller reaches.
    /// </summary>
    internal static unsafe void CopyRectangleRange(std.qo* a, ITS.CG.CGiRectangleData** _First, ITS.CG.CGiRectangleData** _Last, ITS.CG.CGiRectangleData** _Dest)
    {
        rle(_First, _Last, _Dest, (std.qs*)a);
    }

    internal static unsafe void MoveRectangleRange(std.qo* a, ITS.CG.CGiRectangleData** _First, ITS.CG.CGiRectangleData** _Last, ITS.CG.CGiRectangleData** _Dest, std.ao __unnamed003)
    {
        rld(_First, _Last, _Dest, (std.qs*)a);
    }

    internal static unsafe void MoveRectangleRangeAlt(std.qo* a, ITS.CG.CGiRectangleData** _First, ITS.CG.CGiRectangleData** _Last, ITS.CG.CGiRectangleData** _Dest, std.aw __unnamed003)
    {
        rle(_First, _Last, _Dest, (std.qs*)a);
    }
}
