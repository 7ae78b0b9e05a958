/*
 * Provides native helpers for a factory-layout object model, built around structures whose first 8
 * bytes hold a single pointer. Handle helpers zero, read or test that pointer slot, and most of
 * them raise a COM error through _com_issue_error when it is empty. Factory and clone helpers
 * allocate a fixed byte size, run a constructor, and free the block only if that constructor
 * throws. Container helpers copy, free or rebind list and node storage using fixed element sizes.
 * The rest forward to core routines or return fixed results. SetDynamicPromptOverride must run
 * before RestoreDynamicPrompt, because the restore reads the state that the override saved in the
 * same structure.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

using System.Windows;



internal partial class Module1
{
    internal static unsafe RmHandle* ResetRmHandle(RmHandle* a, int @null)
    {
        *(long*)a = 0L;
        {
            // Only 0 is accepted here. Any other value, such as 1, raises a failure HRESULT after
            // the slot is already cleared.
            if (@null != 0)
            {
                _com_issue_error(-2147467261);
            }
        }
        return a;
    }

    /// <summary>
    /// Reads the raw pointer stored in the handle's first 8 bytes. It raises a COM error instead of
    /// returning null, so on normal return the caller always gets a nonzero Vertex pointer.
    /// </summary>
    internal static unsafe Vertex* ReadVertex(VertexHandle* a)
    {
        var pointer = (ulong)(*(long*)a);
        {
            if ((pointer == 0))
            {
                _com_issue_error(-2147467261);
            }
        }
        return (Vertex*)pointer;
    }

    /// <summary>
    /// Same read-and-check as ReadVertex, but returns the stored pointer as a LineSegment.
    /// </summary>
    internal static unsafe LineSegment* ReadLineSegment(LineSegmentHandle* a)
    {
        var pointer = (ulong)(*(long*)a);
        {
            if ((pointer == 0))
            {
                _com_issue_error(-2147467261);
            }
        }
        return (LineSegment*)pointer;
    }

    /// <summary>
    /// Same zero-then-check construction as ResetRmHandle, applied to a NativeBlock103 slot.
    /// </summary>
    internal static unsafe NativeBlock103* ResetScHandle(NativeBlock103* a, int @null)
    {
        *(long*)a = 0L;
        {
            if (@null != 0)
            {
                _com_issue_error(-2147467261);
            }
        }
        return a;
    }

    /// <summary>
    /// Passes 8 as the element size because each element is one IGeometryMatcher pointer. _Count is
    /// the number of pointers, not a byte count. The allocator argument a is not used.
    /// </summary>
    internal static unsafe void DeallocateMatchers(std.GeometryMatcherAllocator* a, IGeometryMatcher** _Ptr, ulong _Count)
    {
        DeallocateElements(_Ptr, _Count, unchecked(8));
    }

    /// <summary>
    /// Returns the same address with a new type. This works only because the allocator lies at
    /// offset 0 of the record.
    /// </summary>
    internal static unsafe std.GeometryMatcherAllocator* CastToMatcherList(std.NativeRecord24AA* a)
    {
        return (std.GeometryMatcherAllocator*)a;
    }

    /// <summary>
    /// Clears the slot, then asks QueryDocumentInterface to fill it from document p. The slot must
    /// be zero first so that a failed query never leaves an old pointer behind.
    /// </summary>
    internal static unsafe NativeBlock002* InitializeFromDocument(NativeBlock002* a, Document* p)
    {
        *(long*)a = 0L;
        var hr = QueryDocumentInterface(a, p);
        {
            if ((hr < 0))
            {
                // One specific negative HRESULT is tolerated without raising, so the object is
                // still returned and the slot keeps whatever QueryDocumentInterface left there.
                // Any other negative hr raises a COM error. Zero or positive results pass
                // silently.
                if (hr != unchecked(-2147467262))
                {
                    _com_issue_error(hr);
                }
            }
        }
        return a;
    }

    /// <summary>
    /// Returns _Ptr unchanged. For a buffer of raw pointers, the element address needs no
    /// conversion.
    /// </summary>
    internal static unsafe IGeometryMatcher** PassThroughMatcherPointer(IGeometryMatcher** _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Intentionally does nothing. Raw IGeometryMatcher pointer elements need no per-element
    /// cleanup, and ownership of the matchers is not touched.
    /// </summary>
    internal static unsafe void DisposeMatcherBuffer(std.GeometryMatcherAllocator* a, IGeometryMatcher** _Ptr)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullRmHandle(RmHandle* a, int @null)
    {
        {
            if (@null != 0)
            {
                _com_issue_error(-2147467261);
            }
        }
        return ((*(long*)a == 0L) ? true : false) == false;
    }

    /// <summary>
    /// Copies the 8-byte pointer value from b into the element at _Ptr. When _Ptr is null nothing
    /// is written and b is not read.
    /// </summary>
    internal static unsafe void AssignMatcherPointer(std.GeometryMatcherConstructor* a, IGeometryMatcher** _Ptr, IGeometryMatcher** b)
    {
        if (_Ptr != null)
        {
            *(long*)_Ptr = *(long*)b;
        }
    }

    /// <summary>
    /// Records the current dynamic-prompt state in the structure's first int and switches to
    /// bShowCommandPrompt only if that differs. The structure must later be passed to
    /// RestoreDynamicPrompt.
    /// </summary>
    internal static unsafe CAutoDynamicPromptOverride* SetDynamicPromptOverride(CAutoDynamicPromptOverride* a, int bShowCommandPrompt)
    {
        *(int*)a = 0;
        // The first int is zeroed before GetDynamicPromptState receives the structure, so the call
        // never sees leftover memory. Its result then overwrites that int and becomes the saved
        // state that RestoreDynamicPrompt reads.
        var previousState = GetDynamicPromptState(a);
        *(int*)a = previousState;
        {
            // Skipping the apply when the states already match keeps the override free of side
            // effects. Example: saved state 1 and request 1 gives no call.
            if (previousState != bShowCommandPrompt)
            {
                ApplyDynamicPromptState(a, bShowCommandPrompt);
            }
        }
        return a;
    }

    /// <summary>
    /// Undoes SetDynamicPromptOverride, but only in one direction. It acts when the saved state is
    /// 0 and then applies 0. A saved nonzero state leads to no call at all.
    /// </summary>
    internal static unsafe void RestoreDynamicPrompt(CAutoDynamicPromptOverride* a)
    {
        {
            // Example: the state was 0 and the override applied 1, so the restore applies 0. If
            // the state was already 1, the override may have applied 0, and this method leaves
            // that in place.
            if (*(int*)a == 0)
            {
                ApplyDynamicPromptState(a, 0);
            }
        }
    }

    /// <summary>
    /// Acts only when HasComponentHandle reports a handle for this structure. Otherwise it returns
    /// without touching any component.
    /// </summary>
    internal static unsafe void SetComponentSuppression(CAutoComponentSuppressOverride* a, short varSuppressed)
    {
        {
            if (HasComponentHandle((NativeBlock042*)a, 0))
            {
                {
                    // Only -1 suppresses, and -1 is passed on as the value. Every other short,
                    // including 0 and 1, unsuppresses.
                    if (-1 == varSuppressed)
                    {
                        // The component pointer is read from the structure's first 8 bytes in each
                        // branch. A zero pointer raises a COM error before any suppress or
                        // unsuppress call.
                        var component = (ulong)(*(long*)a);
                        {
                            if (component == 0)
                            {
                                _com_issue_error(-2147467261);
                            }
                        }
                        SuppressComponent(component, unchecked((short)-1));
                    }
                    else
                    {
                        var component = (ulong)(*(long*)a);
                        {
                            if (component == 0)
                            {
                                _com_issue_error(-2147467261);
                            }
                        }
                        UnsuppressComponent(component);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stores the enum value in the structure's first int and returns the structure so the call can
    /// act as a constructor.
    /// </summary>
    internal static unsafe CDefaultDesignViewSetter* SetDesignViewType(CDefaultDesignViewSetter* a, DesignViewTypeEnum val)
    {
        *(int*)a = (int)val;
        return a;
    }

    /// <summary>
    /// Same zero-then-check construction as ResetRmHandle, applied to a NativeBlock071 slot.
    /// </summary>
    internal static unsafe NativeBlock071* ResetXcHandle(NativeBlock071* a, int @null)
    {
        *(long*)a = 0L;
        {
            if (@null != 0)
            {
                _com_issue_error(-2147467261);
            }
        }
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullAnpHandle(NativeBlock086* a, int @null)
    {
        {
            if (@null != 0)
            {
                _com_issue_error(-2147467261);
            }
        }
        return ((*(long*)a == 0L) ? true : false) == false;
    }

    /// <summary>
    /// Returns true when the NativeBlock003 slot is nonzero and false when it is zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullAnqHandle(NativeBlock003* a, int @null)
    {
        {
            if (@null != 0)
            {
                _com_issue_error(-2147467261);
            }
        }
        return ((*(long*)a == 0L) ? true : false) == false;
    }

    /// <summary>
    /// Returns true when the NativeBlock071 slot is nonzero. It pairs with ResetXcHandle, which
    /// writes the zero that makes this return false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullXcHandle(NativeBlock071* a, int @null)
    {
        {
            if (@null != 0)
            {
                _com_issue_error(-2147467261);
            }
        }
        return ((*(long*)a == 0L) ? true : false) == false;
    }

    /// <summary>
    /// Forwards to ReadFloorDefinitionNode and returns its HRESULT unchanged.
    /// </summary>
    internal static unsafe int LoadFloorDefinition(CFactoryFloorDefinition* a, ITS.CXMLNode* node)
    {
        return ReadFloorDefinitionNode(a, node);
    }

    /// <summary>
    /// Has the same effect as ClearFloorDefinitionState: both call ResetFloorDefinition and nothing
    /// else.
    /// </summary>
    internal static unsafe void ReinitializeFloorDefinition(CFactoryFloorDefinition* a)
    {
        ResetFloorDefinition(a);
    }

    internal static unsafe void ClearFloorDefinitionState(CFactoryFloorDefinition* a)
    {
        ResetFloorDefinition(a);
    }

    /// <summary>
    /// Always returns a fixed negative HRESULT. Neither pTargetDoc nor ppAttachEntity is read or
    /// written, so callers must not read *ppAttachEntity after this call.
    /// </summary>
    internal static unsafe int TryAttachToDocument(CFactoryFloorDefinition* a, Document* pTargetDoc, IDispatch** ppAttachEntity)
    {
        return -2147467263;
    }

    /// <summary>
    /// Returns a constant data-object type for floor data, whatever the content of the instance.
    /// </summary>
    internal static unsafe Factory.DataObjectTypeEnum GetFloorDataObjectType(CFactoryFloorData* a)
    {
        return DATAOBJECT_FACTORY_FLOOR;
    }

    /// <summary>
    /// Returns a second, int-typed constant that is separate from the enum returned by
    /// GetFloorDataObjectType.
    /// </summary>
    internal static unsafe int GetFloorDataKind(CFactoryFloorData* a)
    {
        return DATAOBJECT_FACTORY_FLOOR_1;
    }

    /// <summary>
    /// Allocates 88 bytes for a CFactoryFloorData and constructs it for pTargetDocument. The caller
    /// receives it as a base CDataObject pointer.
    /// </summary>
    internal static unsafe CDataObject* CreateFloorDataObject(Document* pTargetDocument)
    {
        // The 88 passed here must equal the size passed to delete below. Changing the class layout
        // requires changing both numbers.
        var pData = (CFactoryFloorData*)@new(88ul);
        bool constructed = false;
        {
            try
            {
                {
                    if (pData != null)
                    {
                        var created = ConstructFloorData(pData, pTargetDocument);
                        // The flag is set only after ConstructFloorData returns, so a throwing
                        // constructor leaves it false and the finally block frees the raw block.
                        constructed = true;
                        return (CDataObject*)created;
                    }
                    else
                    {
                        // On a null allocation no constructor runs. The flag is set so that
                        // finally does not try to delete null.
                        constructed = true;
                        return null;
                    }
                }
            }
            finally
            {
                // Frees the memory only on the exception path. On success the object is returned
                // to the caller, who then owns it.
                if (!constructed)
                {
                    delete(pData, unchecked(88));
                }
            }
        }
    }

    /// <summary>
    /// Same allocate-construct-free-on-throw pattern as CreateFloorDataObject. The source object a
    /// is passed to ConstructFloorData in place of a document, so it produces a new object built
    /// from a.
    /// </summary>
    internal static unsafe CFactoryFloorData* CloneFloorData(CFactoryFloorData* a)
    {
        var pNew = (CFactoryFloorData*)@new(88ul);
        bool constructed = false;
        {
            try
            {
                {
                    if (pNew != null)
                    {
                        var created = ConstructFloorData(pNew, a);
                        constructed = true;
                        return created;
                    }
                    else
                    {
                        constructed = true;
                        return null;
                    }
                }
            }
            finally
            {
                if (!constructed)
                {
                    delete(pNew, unchecked(88));
                }
            }
        }
    }

    internal static unsafe CFactoryFloorDefinition* CloneRectFloorDefinition(CFactoryRectFloorDefinition* a)
    {
        var pNew = (CFactoryRectFloorDefinition*)@new(1200ul);
        bool constructed = false;
        {
            try
            {
                {
                    if (pNew != null)
                    {
                        var created = ConstructRectFloorDefinition(pNew, a);
                        constructed = true;
                        return (CFactoryFloorDefinition*)created;
                    }
                    else
                    {
                        constructed = true;
                        return null;
                    }
                }
            }
            finally
            {
                if (!constructed)
                {
                    delete(pNew, unchecked(1200));
                }
            }
        }
    }

    /// <summary>
    /// True at or below -0.5. Example: -0.5 gives true and -0.49 gives false. The receiver a is not
    /// used.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOffsetNegativeLimit(CFactoryRectFloorDefinition* a, double dVal)
    {
        return (((dVal <= -0.5)) ? 1 : 0) != 0;
    }

    /// <summary>
    /// True at or above 0.5. Example: 0.5 gives true and 0.499 gives false. Together with the
    /// negative check, this leaves the open range (-0.5, 0.5) as the values that pass.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOffsetPositiveLimit(CFactoryRectFloorDefinition* a, double dVal)
    {
        return (((dVal >= 0.5)) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Uses the same threshold as IsOffsetNegativeLimit, so the two always agree.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOffsetNegativeBound(CFactoryRectFloorDefinition* a, double dVal)
    {
        return (((dVal <= -0.5)) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Uses the same threshold as IsOffsetPositiveLimit, so the two always agree.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOffsetPositiveBound(CFactoryRectFloorDefinition* a, double dVal)
    {
        return (((dVal >= 0.5)) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Returns a fixed factor of 1, and so do UnitFactorY and UnitFactorZ. Multiplying by them
    /// leaves values unchanged.
    /// </summary>
    internal static double UnitFactorX()
    {
        return 1d;
    }

    internal static double UnitFactorY()
    {
        return 1d;
    }

    internal static double UnitFactorZ()
    {
        return 1d;
    }

    /// <summary>
    /// Loads the shared floor-definition part first and then the rectangle-specific part for the
    /// given data version.
    /// </summary>
    internal static unsafe int LoadRectFloorDefinition(CFactoryRectFloorDefinition* a, ITS.CXMLNode* node, int lDataVersion)
    {
        var hr = LoadFloorDefinitionVersion((CFactoryFloorDefinition*)a, node, lDataVersion);
        {
            // A failed base load returns its HRESULT at once, so no version-specific reader runs
            // on a partly loaded base.
            if (hr < 0)
            {
                return hr;
            }
        }
        {
            // Only versions 1 and 2 have rectangle readers. Any other version, such as 0 or 3,
            // loads just the base part and still returns 0.
            if (1 == lDataVersion)
            {
                LoadRectFloorVersion1(a, node);
            }
            else if (2 == lDataVersion)
            {
                LoadRectFloorVersion2(a, node);
            }
        }
        // Returns 0 once the base load has succeeded. The results of LoadRectFloorVersion1 and
        // LoadRectFloorVersion2 are not looked at.
        return 0;
    }

    /// <summary>
    /// Compares only the base CFactoryFloorDefinition part through EqualsFloorDefinition. This
    /// relies on the base lying at the start of the circular type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualsCircularFloor(CFactoryCircularFloorDefinition* a, CFactoryCircularFloorDefinition* data)
    {
        return ((EqualsFloorDefinition((CFactoryFloorDefinition*)a, (CFactoryFloorDefinition*)data)) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Resets through the base type, so only the base ResetFloorDefinition logic runs.
    /// </summary>
    internal static unsafe void ReinitializeCircularFloor(CFactoryCircularFloorDefinition* a)
    {
        ResetFloorDefinition((CFactoryFloorDefinition*)a);
    }

    internal static unsafe void ClearCircularFloorState(CFactoryCircularFloorDefinition* a)
    {
        ResetFloorDefinition((CFactoryFloorDefinition*)a);
    }

    /// <summary>
    /// Returns the constant object type for grid data.
    /// </summary>
    internal static unsafe Factory.DataObjectTypeEnum GetGridDataObjectType(CFactoryGridData* a)
    {
        return LONG_DATAOBJECT_GRID;
    }

    /// <summary>
    /// Returns the separate int kind constant for grid data.
    /// </summary>
    internal static unsafe int GetGridDataKind(CFactoryGridData* a)
    {
        return DATAOBJECT_GRID_1;
    }

    /// <summary>
    /// Same allocate-construct-free-on-throw pattern as CreateFloorDataObject, using 1024 bytes for
    /// CFactoryGridData.
    /// </summary>
    internal static unsafe CDataObject* CreateGridDataObject(Document* pTargetDocument)
    {
        var pData = (CFactoryGridData*)@new(1024ul);
        bool constructed = false;
        {
            try
            {
                {
                    if (pData != null)
                    {
                        var created = ConstructGridData(pData, pTargetDocument);
                        constructed = true;
                        return (CDataObject*)created;
                    }
                    else
                    {
                        constructed = true;
                        return null;
                    }
                }
            }
            finally
            {
                if (!constructed)
                {
                    delete(pData, unchecked(1024));
                }
            }
        }
    }

    /// <summary>
    /// Builds a new 1024-byte CFactoryGridData from a. Null is returned only when the allocation
    /// yields null.
    /// </summary>
    internal static unsafe CFactoryGridData* CloneGridData(CFactoryGridData* a)
    {
        var pNew = (CFactoryGridData*)@new(1024ul);
        bool constructed = false;
        {
            try
            {
                {
                    if (pNew != null)
                    {
                        var created = ConstructGridData(pNew, a);
                        constructed = true;
                        return created;
                    }
                    else
                    {
                        constructed = true;
                        return null;
                    }
                }
            }
            finally
            {
                if (!constructed)
                {
                    delete(pNew, unchecked(1024));
                }
            }
        }
    }

    /// <summary>
    /// ReadGridData takes the node first and the object second, the reverse of this method's
    /// parameters.
    /// </summary>
    internal static unsafe int LoadGridDataNode(CFactoryGridData* a, ITS.CXMLNode* node)
    {
        return ReadGridData(node, a);
    }

    /// <summary>
    /// WriteGridData likewise takes the node first. Its HRESULT is returned unchanged.
    /// </summary>
    internal static unsafe int SaveGridDataNode(CFactoryGridData* a, ITS.CXMLNode* node)
    {
        return WriteGridData(node, a);
    }

    /// <summary>
    /// Returns true when the NativeBlock034 slot is nonzero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullAazHandle(NativeBlock034* a, int @null)
    {
        {
            if (@null != 0)
            {
                _com_issue_error(-2147467261);
            }
        }
        return ((*(long*)a == 0L) ? true : false) == false;
    }

    /// <summary>
    /// Delegates the copy to CopyUcsCore and returns the destination, in the style of an assignment
    /// operator.
    /// </summary>
    internal static unsafe CFactoryUCS* CopyUcs(CFactoryUCS* a, CFactoryUCS* srcUCS)
    {
        CopyUcsCore(a, srcUCS);
        return a;
    }

    /// <summary>
    /// Copies the X, Y and Z of pOrigin into the coordinate system behind the structure's pointer
    /// slot and returns 0 on success.
    /// </summary>
    internal static unsafe int SetUcsOrigin(CFactoryUCS* a, Point* pOrigin)
    {
        {
            // A null origin returns a failure HRESULT instead of raising, and nothing is written.
            if (pOrigin == null)
            {
                return unchecked(-2147024809);
            }
        }
        // The slot is reread and checked before each coordinate. If it is zero, the COM error is
        // raised before X is set, so no partial write happens in that case.
        var ucsX = (ulong)(*(long*)a);
        {
            if (ucsX == 0)
            {
                _com_issue_error(-2147467261);
            }
        }
        var originX = GetPointX(pOrigin);
        SetUcsX(ucsX, originX);
        // The Y step repeats the read-and-check, so an empty slot raises here as well.
        var ucsY = (ulong)(*(long*)a);
        {
            if (ucsY == 0)
            {
                _com_issue_error(-2147467261);
            }
        }
        var originY = GetPointY(pOrigin);
        SetUcsY(ucsY, originY);
        var ucsZ = (ulong)(*(long*)a);
        {
            if (ucsZ == 0)
            {
                _com_issue_error(-2147467261);
            }
        }
        var originZ = GetPointZ(pOrigin);
        SetUcsZ(ucsZ, originZ);
        // Reaching this point means all three setters ran in X, Y, Z order.
        return 0;
    }

    /// <summary>
    /// Returns the constant object type for a graphics group.
    /// </summary>
    internal static unsafe Factory.DataObjectTypeEnum GetGroupDataObjectType(CGraphicsGroup* a)
    {
        return LONG_DATAOBJECT_GRAPHICS_GROUP;
    }

    /// <summary>
    /// Allocates 80 bytes and runs ConstructGraphicsGroup, which takes no document. The block is
    /// freed only if construction throws.
    /// </summary>
    internal static unsafe CDataObject* CreateGraphicsGroupObject()
    {
        var obj = (CGraphicsGroup*)@new(80ul);
        bool constructed = false;
        {
            try
            {
                {
                    if (obj != null)
                    {
                        var created = ConstructGraphicsGroup(obj);
                        constructed = true;
                        return (CDataObject*)created;
                    }
                    else
                    {
                        constructed = true;
                        return null;
                    }
                }
            }
            finally
            {
                if (!constructed)
                {
                    delete(obj, unchecked(80));
                }
            }
        }
    }

    /// <summary>
    /// Looks up a graphics object by id through FindGraphicsObjectCore, with no extra checks of its
    /// own.
    /// </summary>
    internal static unsafe CGraphicsObject* FindGraphicsObject(CGraphicsGroup* a, ATL.AssetFolderPath* cstrId)
    {
        return FindGraphicsObjectCore(a, cstrId);
    }

    /// <summary>
    /// Returns the constant object type for a graphics context.
    /// </summary>
    internal static unsafe Factory.DataObjectTypeEnum GetContextDataObjectType(CGraphicsContext* a)
    {
        return LONG_DATAOBJECT_GRAPHICS_CONTEXT;
    }

    /// <summary>
    /// Returns the int kind constant for a graphics context.
    /// </summary>
    internal static unsafe int GetContextDataKind(CGraphicsContext* a)
    {
        return DATAOBJECT_GRAPHICS_CONTEXT;
    }

    /// <summary>
    /// Finds the object in two steps: first the group by cstrGroupId, then the object by cstrId
    /// inside that group.
    /// </summary>
    internal static unsafe CGraphicsObject* FindGraphicsObjectInGroup(CGraphicsContext* a, ATL.AssetFolderPath* cstrGroupId, ATL.AssetFolderPath* cstrId)
    {
        var pGroup = FindGraphicsGroup(a, cstrGroupId);
        // A missing group gives null, the same result as a missing object, so callers cannot tell
        // the two cases apart.
        if (pGroup == null)
        {
            return null;
        }
        return FindGraphicsObjectCore(pGroup, cstrId);
    }

    /// <summary>
    /// Returns false for a null pNode or a node without graphics data. Otherwise the membership
    /// test is done by IsGraphicsNodeInGroup.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNodeInGroup(CGraphicsContext* a, Framework.CGiNode* pNode, ATL.AssetFolderPath* cstrGroupId, ATL.AssetFolderPath* cstrNodeId)
    {
        {
            if (pNode == null)
            {
                return false;
            }
        }
        // The second argument is passed as 0.
        var pNodeData = GetGraphicsNode(pNode, 0ul);
        {
            if (pNodeData == null)
            {
                return false;
            }
        }
        return IsGraphicsNodeInGroup(a, pNodeData, cstrGroupId, cstrNodeId);
    }

    /// <summary>
    /// Copies the first 8 bytes of the list into b and returns b. The copied value is whatever word
    /// the list keeps at offset 0.
    /// </summary>
    internal static unsafe std.NativeRecord8_25* CopyMatchIterator(std.MatchList* a, std.NativeRecord8_25* b)
    {
        *(long*)b = *(long*)a;
        return b;
    }

    internal static unsafe std.NativeRecord8_26* CopyEntryIterator(std.EntryList* a, std.NativeRecord8_26* b)
    {
        *(long*)b = *(long*)a;
        return b;
    }

    /// <summary>
    /// Always returns a fixed failure HRESULT. The file name is not read and the kit is not
    /// changed.
    /// </summary>
    internal static unsafe int LoadMachineKitFromFile(CMachineKit* a, ATL.AssetFolderPath* strFileName)
    {
        return unchecked(-2147418113);
    }

    /// <summary>
    /// Returns the same fixed failure as LoadMachineKitFromFile, ignoring the node.
    /// </summary>
    internal static unsafe int LoadMachineKitFromNode(CMachineKit* a, ITS.CXMLNode* node)
    {
        return unchecked(-2147418113);
    }

    /// <summary>
    /// Copies the NodeList's first word into b, in the same way as CopyMatchIterator.
    /// </summary>
    internal static unsafe std.NativeRecord8_55* CopyAnyIterator(std.NodeList* a, std.NativeRecord8_55* b)
    {
        *(long*)b = *(long*)a;
        return b;
    }

    /// <summary>
    /// Frees one 48-byte element whose address is held in the buffer's first word.
    /// </summary>
    internal static unsafe void DestroyNodeBuffer(std.NodeBuffer* a)
    {
        DeallocateElements((void*)*(long*)a, 1ul, unchecked(48));
    }

    /// <summary>
    /// Replaces the contents of a with a copy of _Right and returns a.
    /// </summary>
    internal static unsafe std.NodeList* AssignNodeBuffer(std.NodeList* a, std.NodeList* _Right)
    {
        {
            // The self-check matters because TidyNodeBuffer would otherwise empty _Right before it
            // is copied.
            if (a != _Right)
            {
                // The old nodes are released first so that the copy starts from an empty buffer.
                TidyNodeBuffer(a);
                // BindNodeAllocator has an empty body, so the allocator of a is left as it was.
                BindNodeAllocator((std.NodeBuffer*)a, (std.NodeAllocator*)_Right);
                {
                    std.NodeList._Copy_tag copyTag = default(std.NodeList._Copy_tag);
                    CopyNodeBuffer(a, _Right, copyTag);
                }
            }
        }
        return a;
    }

    /// <summary>
    /// The element size here is 48 bytes per node, the same size used by FreeNode and
    /// DestroyNodeBuffer.
    /// </summary>
    internal static unsafe void DeallocateNodeBlock(std.NodeAllocator* a, std.NativeRecord48_86* _Ptr, ulong _Count)
    {
        DeallocateElements(_Ptr, _Count, unchecked(48));
    }

    /// <summary>
    /// Returns the same address with a new type. The allocator is taken to lie at offset 0 of the
    /// buffer.
    /// </summary>
    internal static unsafe std.NodeAllocator* GetNodeAllocator(std.NodeBuffer* a)
    {
        return (std.NodeAllocator*)a;
    }

    internal static unsafe void BindNodeAllocator(std.NodeBuffer* a, std.NodeAllocator* _Al)
    {
    }

    /// <summary>
    /// Frees exactly one 48-byte node.
    /// </summary>
    internal static unsafe void FreeNode(std.NodeBuffer* a, std.NativeRecord48_86* _Pnode)
    {
        DeallocateElements(_Pnode, 1ul, unchecked(48));
    }

    /// <summary>
    /// Calls AfxTryCleanup and does not use the link argument.
    /// </summary>
    internal static unsafe void CleanupExceptionLink(AFX_EXCEPTION_LINK* a)
    {
        AfxTryCleanup();
    }

    /// <summary>
    /// Empty: releasing a CException through this helper has no effect.
    /// </summary>
    internal static unsafe void ReleaseException(CException* a)
    {
    }

    /// <summary>
    /// Assigns a manager by assigning the ManagerList at offset 0. It relies on the manager
    /// beginning with that list.
    /// </summary>
    internal static unsafe CMachineKitManager* AssignMachineKitManager(CMachineKitManager* a, CMachineKitManager* A_0)
    {
        AssignManagerBuffer((std.ManagerList*)a, (std.ManagerList*)A_0);
        return a;
    }

    /// <summary>
    /// Copies the ManagerList's first word into b.
    /// </summary>
    internal static unsafe std.NativeRecord8_59* CopyManagerIterator(std.ManagerList* a, std.NativeRecord8_59* b)
    {
        *(long*)b = *(long*)a;
        return b;
    }

    /// <summary>
    /// Frees one 56-byte element through the buffer's first word. Manager nodes are 56 bytes, where
    /// the node list uses 48.
    /// </summary>
    internal static unsafe void DestroyManagerBuffer(std.ManagerBuffer* a)
    {
        DeallocateElements((void*)*(long*)a, 1ul, unchecked(56));
    }

    /// <summary>
    /// Same self-guarded tidy, bind and copy sequence as AssignNodeBuffer, for manager storage.
    /// </summary>
    internal static unsafe std.ManagerList* AssignManagerBuffer(std.ManagerList* a, std.ManagerList* _Right)
    {
        {
            if (a != _Right)
            {
                TidyManagerBuffer(a);
                BindManagerAllocator((std.ManagerBuffer*)a, (std.ManagerAllocator*)_Right);
                {
                    std.ManagerList._Copy_tag copyTag = default(std.ManagerList._Copy_tag);
                    CopyManagerBuffer(a, _Right, copyTag);
                }
            }
        }
        return a;
    }

    /// <summary>
    /// Equality is decided entirely by FilePathEquals. The comparer a is not used.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreFilePathsEqual(std.FilePathComparer* a, CFilePath* _Left, CFilePath* _Right)
    {
        return FilePathEquals(_Left, _Right);
    }

    /// <summary>
    /// The element size here is 56 bytes, the same as in FreeManagerNode and DestroyManagerBuffer.
    /// </summary>
    internal static unsafe void DeallocateManagerBlock(std.ManagerAllocator* a, std.NativeRecord56_90* _Ptr, ulong _Count)
    {
        DeallocateElements(_Ptr, _Count, unchecked(56));
    }

    internal static unsafe std.ManagerAllocator* GetManagerAllocator(std.ManagerBuffer* a)
    {
        return (std.ManagerAllocator*)a;
    }

    internal static unsafe void BindManagerAllocator(std.ManagerBuffer* a, std.ManagerAllocator* _Al)
    {
    }

    /// <summary>
    /// Stores the pointer b itself, not a copy of the path, so b must outlive the use of a.
    /// </summary>
    internal static unsafe std.NativeBlob8Bytes08* AssignFilePath(std.NativeBlob8Bytes08* a, CFilePath* b)
    {
        StoreFilePathPointer(a, b);
        return a;
    }

    /// <summary>
    /// Writes the address into the first 8 bytes and returns a.
    /// </summary>
    internal static unsafe std.NativeBlob8Bytes08* StoreFilePathPointer(std.NativeBlob8Bytes08* a, CFilePath* _This_arg)
    {
        *(long*)a = (long)_This_arg;
        return a;
    }

    internal static unsafe void FreeManagerNode(std.ManagerBuffer* a, std.NativeRecord56_90* _Pnode)
    {
        DeallocateElements(_Pnode, 1ul, unchecked(56));
    }

    /// <summary>
    /// Returns a fixed failure HRESULT and reads no node.
    /// </summary>
    internal static unsafe int LoadMachineKitRule(CMachineKitRule* a, ITS.CXMLNode* node)
    {
        return unchecked(-2147418113);
    }

    /// <summary>
    /// Like the CMultiTransformer methods below, returns 0 and does nothing with its arguments.
    /// </summary>
    internal static unsafe int ApplyTransformMatrix(CMultiTransformer* a, Matrix* A_0)
    {
        return 0;
    }

    internal static unsafe int QueryTransformState(CMultiTransformer* a)
    {
        return 0;
    }

    internal static unsafe int QueryTransformDirty(CMultiTransformer* a)
    {
        return 0;
    }

    internal static unsafe int QueryTransformCount(CMultiTransformer* a)
    {
        return 0;
    }

    internal static unsafe int QueryTransformLocked(CMultiTransformer* a)
    {
        return 0;
    }

    internal static unsafe int QueryTransformVisible(CMultiTransformer* a)
    {
        return 0;
    }

    internal static unsafe int GetTransformMatrix(CMultiTransformer* a, Matrix* A_0)
    {
        return 0;
    }

    internal static unsafe void SetTransformTarget(CMultiTransformer* a, TransformTarget* A_0)
    {
    }

    internal static unsafe int GetTransformCapacity(CMultiTransformer* a)
    {
        return 0;
    }

    /// <summary>
    /// The only transformer query that does work: it forwards ppMatrix to ReadMatrix and returns
    /// that HRESULT.
    /// </summary>
    internal static unsafe int ReadTransformMatrix(CMultiTransformer* a, Matrix** ppMatrix)
    {
        var hr = ReadMatrix(ppMatrix);
        return hr;
    }

    /// <summary>
    /// Returns 0 without writing *ppObject.
    /// </summary>
    internal static unsafe int GetTransformObject(CMultiTransformer* a, IDispatch* pDisp, IDispatch** ppObject)
    {
        return 0;
    }

    internal static unsafe int OnEntitySelected(CMultiTransformer* a, IDispatch* pJustSelectedEntity, EventTimingEnum BeforeOrAfter)
    {
        return 0;
    }

    internal static unsafe int OnEntityUnselected(CMultiTransformer* a, IDispatch* pJustUnSelectedEntity, EventTimingEnum BeforeOrAfter)
    {
        return 0;
    }

    internal static unsafe int SetTransformVisible(CMultiTransformer* a, [MarshalAs(UnmanagedType.U1)]bool bVisible)
    {
        return 0;
    }

    /// <summary>
    /// Always returns false, whatever pDisp is.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsTransformEntity(CMultiTransformer* a, IDispatch* pDisp)
    {
        return false;
    }

    /// <summary>
    /// Returns 0 without writing *ppBox.
    /// </summary>
    internal static unsafe int GetTransformBox(CMultiTransformer* a, IDispatch* pObject, Box** ppBox)
    {
        return 0;
    }

    internal static unsafe int RemoveTransformEntity(CMultiTransformer* a, IDispatch* pDisp)
    {
        return 0;
    }

    /// <summary>
    /// Runs ResetOccurrenceTransformCore and then reports success whatever happened there.
    /// </summary>
    internal static unsafe int ResetOccurrenceTransform(CMultiOccurrenceTransformer* a)
    {
        ResetOccurrenceTransformCore(a);
        return 0;
    }

    /// <summary>
    /// Acts only once the selection has been removed. Every other timing returns 0 without touching
    /// the transformer.
    /// </summary>
    internal static unsafe int OnOccurrenceUnselected(CMultiOccurrenceTransformer* a, IDispatch* pJustUnSelectedEntity, EventTimingEnum BeforeOrAfter)
    {
        {
            if (BeforeOrAfter != EventTimingEnum.afterSelectionRemoved)
            {
                return 0;
            }
        }
        return RemoveOccurrenceEntity(a, pJustUnSelectedEntity);
    }

    /// <summary>
    /// Releases the held COM pointer through the shared ComPtrBase path.
    /// </summary>
    internal static unsafe void ReleaseOccurrenceNode(ATL.OccurrenceComPtr* a)
    {
        ReleaseComPointer((ATL.ComPtrBase*)a);
    }

    /// <summary>
    /// Copies the main occurrence's pivot instance name into name.
    /// </summary>
    internal static unsafe int GetOccurrenceName(CMultiOccurrenceTransformer* a, ATL.AssetFolderPath* name)
    {
        var pMainOccurrence = GetMainOccurrence(a);
        {
            // With no main occurrence, returns a failure HRESULT and leaves name unchanged.
            if (pMainOccurrence == null)
            {
                return unchecked(-2147418113);
            }
        }
        var occurrenceName = GetPivotInstanceName(pMainOccurrence);
        AssignString(name, occurrenceName);
        return 0;
    }

    /// <summary>
    /// Copies the OccurrenceList's first word into b.
    /// </summary>
    internal static unsafe std.NativeRecord8_35* CopyOccurrenceIterator(std.OccurrenceList* a, std.NativeRecord8_35* b)
    {
        *(long*)b = *(long*)a;
        return b;
    }

    /// <summary>
    /// Same first-word copy, returned as a different record type.
    /// </summary>
    internal static unsafe std.NativeRecord8_62* CopyOccurrenceRange(std.OccurrenceList* a, std.NativeRecord8_62* b)
    {
        *(long*)b = *(long*)a;
        return b;
    }

    /// <summary>
    /// Same first-word copy, taken from the state list.
    /// </summary>
    internal static unsafe std.NativeRecord8_46* CopyOccurrenceState(std.OccurrenceStateList* a, std.NativeRecord8_46* b)
    {
        *(long*)b = *(long*)a;
        return b;
    }

    /// <summary>
    /// Returns true when the pattern slot is nonzero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullOccurrencePatternHandle(OccurrencePatternHandle* a, int @null)
    {
        {
            if (@null != 0)
            {
                _com_issue_error(-2147467261);
            }
        }
        return ((*(long*)a == 0L) ? true : false) == false;
    }

    /// <summary>
    /// Opposite sense to IsNullOccurrencePatternHandle: true when the slot is zero. For the same
    /// valid handle the two always disagree.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEmptyOccurrencePattern(OccurrencePatternHandle* a, int @null)
    {
        {
            if (@null != 0)
            {
                _com_issue_error(-2147467261);
            }
        }
        return ((*(long*)a == 0L) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Returns the stored element pointer, or raises a COM error when the slot is zero.
    /// </summary>
    internal static unsafe OccurrencePatternElement* GetOccurrencePatternElement(OccurrencePatternHandle* a)
    {
        var element = (ulong)(*(long*)a);
        {
            if (element == 0)
            {
                _com_issue_error(-2147467261);
            }
        }
        return (OccurrencePatternElement*)element;
    }

    /// <summary>
    /// Returns true when the pattern-list slot is nonzero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullOccurrencePatternList(OccurrencePatternListHandle* a, int @null)
    {
        {
            if (@null != 0)
            {
                _com_issue_error(-2147467261);
            }
        }
        return ((*(long*)a == 0L) ? true : false) == false;
    }

    /// <summary>
    /// Returns true when the elements slot is zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEmptyOccurrencePatternElements(OccurrencePatternElementsHandle* a, int @null)
    {
        {
            if (@null != 0)
            {
                _com_issue_error(-2147467261);
            }
        }
        return ((*(long*)a == 0L) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Returns the elements pointer, or raises a COM error if the slot is zero.
    /// </summary>
    internal static unsafe OccurrencePatternElements* GetOccurrencePatternElements(OccurrencePatternElementsHandle* a)
    {
        var elements = (ulong)(*(long*)a);
        {
            if (elements == 0)
            {
                _com_issue_error(-2147467261);
            }
        }
        return (OccurrencePatternElements*)elements;
    }

    /// <summary>
    /// Returns true when the RuHandle slot is nonzero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullRuHandle(RuHandle* a, int @null)
    {
        {
            if (@null != 0)
            {
                _com_issue_error(-2147467261);
            }
        }
        return ((*(long*)a == 0L) ? true : false) == false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEmptyComponentEnumerator(NativeBlock045* a, int @null)
    {
        {
            if (@null != 0)
            {
                _com_issue_error(-2147467261);
            }
        }
        return ((*(long*)a == 0L) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Returns the enumerator pointer, raising a COM error instead of returning null.
    /// </summary>
    internal static unsafe ComponentOccurrencesEnumerator* GetComponentOccurrencesEnumerator(NativeBlock045* a)
    {
        var enumerator = (ulong)(*(long*)a);
        {
            if (enumerator == 0)
            {
                _com_issue_error(-2147467261);
            }
        }
        return (ComponentOccurrencesEnumerator*)enumerator;
    }

    /// <summary>
    /// Frees _Count occurrence nodes of 48 bytes each.
    /// </summary>
    internal static unsafe void DeallocateOccurrenceBlock(std.OccurrenceAllocator* a, std.NativeRecord48_93* _Ptr, ulong _Count)
    {
        DeallocateElements(_Ptr, _Count, unchecked(48));
    }

    internal static unsafe std.OccurrenceAllocator* GetOccurrenceAllocator(std.OccurrenceBuffer* a)
    {
        return (std.OccurrenceAllocator*)a;
    }

    /// <summary>
    /// Frees the single 48-byte element addressed by the buffer's first word.
    /// </summary>
    internal static unsafe void DestroyOccurrenceBuffer(std.OccurrenceBuffer* a)
    {
        DeallocateElements((void*)*(long*)a, 1ul, unchecked(48));
    }

    /// <summary>
    /// Frees _Count pattern nodes of 48 bytes each.
    /// </summary>
    internal static unsafe void DeallocatePatternBlock(std.PatternAllocator* a, std.NativeRecord48_78* _Ptr, ulong _Count)
    {
        DeallocateElements(_Ptr, _Count, unchecked(48));
    }

    internal static unsafe std.PatternAllocator* GetPatternAllocator(std.PatternBuffer* a)
    {
        return (std.PatternAllocator*)a;
    }

    internal static unsafe void DestroyPatternBuffer(std.PatternBuffer* a)
    {
        DeallocateElements((void*)*(long*)a, 1ul, unchecked(48));
    }

    /// <summary>
    /// Frees one 48-byte occurrence node.
    /// </summary>
    internal static unsafe void FreeOccurrenceNode(std.OccurrenceBuffer* a, std.NativeRecord48_93* _Pnode)
    {
        DeallocateElements(_Pnode, 1ul, unchecked(48));
    }

    /// <summary>
    /// Frees one 48-byte pattern node.
    /// </summary>
    internal static unsafe void FreePatternNode(std.PatternBuffer* a, std.NativeRecord48_78* _Pnode)
    {
        DeallocateElements(_Pnode, 1ul, unchecked(48));
    }

    /// <summary>
    /// Checked copy: returns 0 on success or an errno code, setting errno and calling the
    /// invalid-parameter handler on failure.
    /// </summary>
    internal static unsafe int CopyMemorySafe3(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
    {
        {
            // A zero-length copy succeeds even when both pointers are null, because this check
            // comes before the null checks.
            if (_SourceSize == 0)
            {
                return 0;
            }
        }
        {
            // A null destination sets errno to 22 and returns 22 without copying.
            if (_Destination == null)
            {
                *(_errno()) = unchecked((int)22);
                _invalid_parameter_noinfo();
                return unchecked((int)22);
            }
        }
        {
            if (_Source == null)
            {
                *(_errno()) = unchecked((int)22);
                _invalid_parameter_noinfo();
                return unchecked((int)22);
            }
        }
        {
            // Example: a destination of 8 bytes and a source of 16 bytes gives 34, and the
            // destination is not written.
            if (_DestinationSize < _SourceSize)
            {
                *(_errno()) = unchecked((int)34);
                _invalid_parameter_noinfo();
                return unchecked((int)34);
            }
        }
        // memmove is used, so overlapping source and destination ranges are copied correctly.
        memmove(_Destination, _Source, (ulong)(_SourceSize));
        return 0;
    }

    /// <summary>
    /// Loads through the base CDataObject, with no extra data of its own.
    /// </summary>
    internal static unsafe int LoadPersistentData(CPersistentDataObject* a, ITS.CXMLNode* node)
    {
        return LoadDataObject((CDataObject*)a, node);
    }

    /// <summary>
    /// Saves through the base CDataObject.
    /// </summary>
    internal static unsafe int SavePersistentData(CPersistentDataObject* a, ITS.CXMLNode* node)
    {
        return SaveDataObject((CDataObject*)a, node);
    }

    /// <summary>
    /// Always reports version 0.
    /// </summary>
    internal static unsafe int GetPersistentVersion(CPersistentDataObject* a)
    {
        return 0;
    }

    /// <summary>
    /// Replaces the string held by a with a new one built from s, raising a COM error when none
    /// could be made.
    /// </summary>
    internal static unsafe void AssignBstrFromString(_bstr_t* a, char* s)
    {
        _bstr_t.Data_t* data;
        ulong existing;
        existing = (ulong)(*(long*)a);
        {
            // The old data is released and the slot zeroed before allocating, so if construction
            // throws, a is left empty and does not point at freed data.
            if (existing != 0)
            {
                ReleaseBstrData(existing);
                *(long*)a = 0L;
            }
        }
        // 24 bytes must match the size passed to delete below.
        var obj = (_bstr_t.Data_t*)@new(24ul);
        bool constructed = false;
        {
            try
            {
                {
                    if (obj != null)
                    {
                        data = ConstructBstrData(obj, s, false);
                    }
                    else
                    {
                        data = null;
                    }
                }
                // The flag is set after either branch, so finally frees obj only when
                // ConstructBstrData throws.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(obj, unchecked(24));
                }
            }
        }
        *(long*)a = (long)(data);
        {
            // A null result, which occurs only when the allocation gave null, is stored into a
            // first and then raises a COM error.
            if (data == null)
            {
                _com_issue_error(unchecked(-2147024882));
            }
        }
    }

    /// <summary>
    /// Returns the constant object type for a pivot.
    /// </summary>
    internal static unsafe Factory.DataObjectTypeEnum GetPivotDataObjectType(CPivot* a)
    {
        return LONG_DATAOBJECT_PIVOT;
    }

    /// <summary>
    /// Returns the int kind constant for a pivot.
    /// </summary>
    internal static unsafe int GetPivotDataKind(CPivot* a)
    {
        return DATAOBJECT_PIVOT_1;
    }

    /// <summary>
    /// Same create pattern, using 152 bytes for CPivot.
    /// </summary>
    internal static unsafe CDataObject* CreatePivotDataObject(Document* pTargetDocument)
    {
        var pData = (CPivot*)@new(152ul);
        bool constructed = false;
        {
            try
            {
                {
                    if (pData != null)
                    {
                        var created = ConstructPivot(pData, pTargetDocument);
                        constructed = true;
                        return (CDataObject*)created;
                    }
                    else
                    {
                        constructed = true;
                        return null;
                    }
                }
            }
            finally
            {
                if (!constructed)
                {
                    delete(pData, unchecked(152));
                }
            }
        }
    }

    /// <summary>
    /// Always reports success.
    /// </summary>
    internal static unsafe int ValidatePivot(CPivot* a)
    {
        return 0;
    }

    /// <summary>
    /// Each of these four getters asks GetPivotFrame for one part of the frame and passes null for
    /// the other three, so only the requested out-pointer is filled.
    /// </summary>
    internal static unsafe int GetPivotOrigin(CPivot* a, Point** ppOrign)
    {
        return GetPivotFrame(a, ppOrign, null, null, null);
    }

    internal static unsafe int GetPivotDirectionX(CPivot* a, UnitVector** ppDirX)
    {
        return GetPivotFrame(a, null, ppDirX, null, null);
    }

    internal static unsafe int GetPivotDirectionY(CPivot* a, UnitVector** ppDirY)
    {
        return GetPivotFrame(a, null, null, ppDirY, null);
    }

    internal static unsafe int GetPivotDirectionZ(CPivot* a, UnitVector** ppDirZ)
    {
        return GetPivotFrame(a, null, null, null, ppDirZ);
    }

    /// <summary>
    /// Returns the Views pointer, raising a COM error on an empty slot.
    /// </summary>
    internal static unsafe Views* GetViewsCollection(ViewsHandle* a)
    {
        var views = (ulong)(*(long*)a);
        {
            if (views == 0)
            {
                _com_issue_error(-2147467261);
            }
        }
        return (Views*)views;
    }

    /// <summary>
    /// Always returns a fixed failure HRESULT and leaves *dDist unwritten.
    /// </summary>
    internal static unsafe int TryGetPivotDistance(CPivotImp* a, double* dDist)
    {
        return -2147467263;
    }

    /// <summary>
    /// Always reports success.
    /// </summary>
    internal static unsafe int ValidatePlanePivot(CPlanePivotImp* a)
    {
        return 0;
    }

    /// <summary>
    /// Writes 0 to *dDist and reports success. dDist must not be null.
    /// </summary>
    internal static unsafe int GetBoundingBoxPivotDistance(CBoundingBoxPivotImp* a, double* dDist)
    {
        *dDist = 0d;
        return 0;
    }

    /// <summary>
    /// Skips self-assignment and copies only the CPivotImp base part.
    /// </summary>
    internal static unsafe CFacePivotImp* AssignFacePivot(CFacePivotImp* a, CFacePivotImp* src)
    {
        {
            if (a != src)
            {
                AssignPivotImp((CPivotImp*)a, (CPivotImp*)src);
            }
        }
        return a;
    }

    /// <summary>
    /// Writes 0 to *dDist and reports success, like the bounding-box variant.
    /// </summary>
    internal static unsafe int GetFacePivotDistance(CFacePivotImp* a, double* dDist)
    {
        *dDist = 0d;
        return 0;
    }

    /// <summary>
    /// Returns the evaluator pointer, raising a COM error when the slot is zero.
    /// </summary>
    internal static unsafe SurfaceEvaluator* GetSurfaceEvaluator(SurfaceEvaluatorHandle* a)
    {
        var evaluator = (ulong)(*(long*)a);
        {
            if (evaluator == 0)
            {
                _com_issue_error(-2147467261);
            }
        }
        return (SurfaceEvaluator*)evaluator;
    }

    /// <summary>
    /// The parameter order is swapped compared with the other checks. Returns true when the slot is
    /// zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullSurfaceEvaluatorHandle(int @null, SurfaceEvaluatorHandle* p)
    {
        {
            if (@null != 0)
            {
                _com_issue_error(-2147467261);
            }
        }
        return ((*(long*)p == 0L) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Returns true when the surface slot is zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullSurfaceHandle(int @null, NativeBlock014* p)
    {
        {
            if (@null != 0)
            {
                _com_issue_error(-2147467261);
            }
        }
        return ((*(long*)p == 0L) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Returns the constant object type for a pivot instance.
    /// </summary>
    internal static unsafe Factory.DataObjectTypeEnum GetPivotInstanceObjectType(CPivotInstance* a)
    {
        return LONG_DATAOBJECT_PIVOT_INSTANCE;
    }

    /// <summary>
    /// Returns the int kind constant for a pivot instance.
    /// </summary>
    internal static unsafe int GetPivotInstanceKind(CPivotInstance* a)
    {
        return DATAOBJECT_PIVOT_INSTANCE;
    }

    /// <summary>
    /// Same create pattern, using 232 bytes for CPivotInstance.
    /// </summary>
    internal static unsafe CDataObject* CreatePivotInstanceObject(Document* pTargetDocument)
    {
        var pData = (CPivotInstance*)@new(232ul);
        bool constructed = false;
        {
            try
            {
                {
                    if (pData != null)
                    {
                        var created = ConstructPivotInstance(pData, pTargetDocument);
                        constructed = true;
                        return (CDataObject*)created;
                    }
                    else
                    {
                        constructed = true;
                        return null;
                    }
                }
            }
            finally
            {
                if (!constructed)
                {
                    delete(pData, unchecked(232));
                }
            }
        }
    }

    /// <summary>
    /// Treats the pivot instance as a CClientFeatureInstance and applies the matrix through that
    /// type.
    /// </summary>
    internal static unsafe int ApplyPivotInstanceMatrix(CPivotInstance* a, MatrixHandle* spMatrix)
    {
        return ApplyFeatureInstanceMatrix((CClientFeatureInstance*)a, spMatrix);
    }

    /// <summary>
    /// Copies the queue's first word into b.
    /// </summary>
    internal static unsafe std.NativeHandle8C* CopyQueueHandle(std.NativeBlob24Bytes03* a, std.NativeHandle8C* b)
    {
        *(long*)b = *(long*)a;
        return b;
    }

    internal static unsafe std.NativeHandle8AM* CopyQueueReference(std.NativeBlob24Bytes03* a, std.NativeHandle8AM* b)
    {
        *(long*)b = *(long*)a;
        return b;
    }

    /// <summary>
    /// Forwards to ClearQueueCore.
    /// </summary>
    internal static unsafe void ClearQueue(std.NativeBlob24Bytes03* a)
    {
        ClearQueueCore(a);
    }

    /// <summary>
    /// Returns the constraints pointer, raising a COM error on an empty slot.
    /// </summary>
    internal static unsafe AssemblyConstraints* GetAssemblyConstraints(NativeBlock001* a)
    {
        var constraints = (ulong)(*(long*)a);
        {
            if (constraints == 0)
            {
                _com_issue_error(-2147467261);
            }
        }
        return (AssemblyConstraints*)constraints;
    }

    /// <summary>
    /// The element size is 8 bytes because each element is one feature-instance pointer.
    /// </summary>
    internal static unsafe void DeallocateFeatureBlock(std.FeatureAllocator* a, CClientFeatureInstance** _Ptr, ulong _Count)
    {
        DeallocateElements(_Ptr, _Count, unchecked(8));
    }

    internal static unsafe std.FeatureAllocator* GetFeatureAllocator(std.NativeRecord24B* a)
    {
        return (std.FeatureAllocator*)a;
    }

    /// <summary>
    /// Returns true when the HandleSlot is zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullNxHandle(int @null, HandleSlot* p)
    {
        {
            if (@null != 0)
            {
                _com_issue_error(-2147467261);
            }
        }
        return ((*(long*)p == 0L) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Returns _Ptr unchanged.
    /// </summary>
    internal static unsafe CClientFeatureInstance** PassThroughFeaturePointer(CClientFeatureInstance** _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Empty: raw pointer elements need no per-element cleanup.
    /// </summary>
    internal static unsafe void DisposeFeatureBuffer(std.FeatureAllocator* a, CClientFeatureInstance** _Ptr)
    {
    }

    /// <summary>
    /// Copies b's pointer value into *_Ptr. Nothing happens when _Ptr is null.
    /// </summary>
    internal static unsafe void AssignFeaturePointer(std.FeatureConstructor* a, CClientFeatureInstance** _Ptr, CClientFeatureInstance** b)
    {
        if (_Ptr != null)
        {
            *(long*)_Ptr = *(long*)b;
        }
    }

    /// <summary>
    /// Forwards to DeactivateActivationContext.
    /// </summary>
    internal static unsafe void ReleaseActivationContext(CActivationContext* a)
    {
        DeactivateActivationContext(a);
    }

    /// <summary>
    /// Returns a without copying anything from A_0.
    /// </summary>
    internal static unsafe CBOMUtils* SelfAssignBomUtils(CBOMUtils* a, CBOMUtils* A_0)
    {
        return a;
    }
}
