/*
 * Static native-interop helpers that COM event tables, per-type data objects, standard-container
 * shims and MFC dialogs call into. The COM document and command event stubs report a
 * not-implemented failure, while the design-document handlers report success. Each data-object
 * type reports a type and id held in shared static fields and builds copies by calling
 * operator_new with a fixed byte size. If construction throws, the same size is freed. Release
 * helpers pass matching sizes to operator_delete or DeallocateBlock, so a size must be changed in
 * both places together. Most remaining members forward to a companion routine, copy a single
 * pointer-sized word, or raise a COM error through _com_issue_error when their second argument is
 * non-zero.
 */
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System;
using FW;
using Microsoft.VisualC;
using Inventor;
using Factory;
using ATL;
using std;
using ITS;
using ITS.UI;

#pragma warning disable CS0626, CA2211, IDE1006
internal partial class Module1
{
    /// <summary>
    /// Returns the COM E_NOTIMPL HRESULT without reading or writing any argument. The handling-code
    /// output therefore keeps whatever the caller put there, and a SUCCEEDED check on the result
    /// sees failure.
    /// </summary>
    internal unsafe static int NotImplementedDocumentEvent(IUtilDocumentEventsHandler* self, EventTimingEnum beforeOrAfter, NameValueMap* context, HandlingCodeEnum* handlingCode)
    {
        return -2147467263;
    }

    /// <summary>
    /// The command variant of the same stub also leaves commandType and the handling-code output
    /// untouched and reports E_NOTIMPL.
    /// </summary>
    internal unsafe static int NotImplementedCommandEvent(IUtilDocumentEventsHandler* self, CommandTypesEnum commandType, EventTimingEnum beforeOrAfter, NameValueMap* context, HandlingCodeEnum* handlingCode)
    {
        return -2147467263;
    }

    /// <summary>
    /// The dispatch pointer is neither used nor released here. Ownership stays with the caller.
    /// </summary>
    internal unsafe static int NotImplementedDispatchEvent(IUtilDocumentEventsHandler* self, IDispatch* dispatch, EventTimingEnum beforeOrAfter, NameValueMap* context, HandlingCodeEnum* handlingCode)
    {
        return -2147467263;
    }

    internal unsafe static int NotImplementedDocumentNotify(IUtilDocumentEventsHandler* self, EventTimingEnum beforeOrAfter, NameValueMap* context, HandlingCodeEnum* handlingCode)
    {
        return -2147467263;
    }

    internal unsafe static int NotImplementedDocumentChange(IUtilDocumentEventsHandler* self, EventTimingEnum beforeOrAfter, NameValueMap* context, HandlingCodeEnum* handlingCode)
    {
        return -2147467263;
    }

    /// <summary>
    /// View open and close notifications report the same not-implemented failure as the event
    /// stubs, and the view pointer is not touched.
    /// </summary>
    internal unsafe static int NotImplementedViewOpen(IUtilDocumentEventsHandler* self, View* view)
    {
        return -2147467263;
    }

    internal unsafe static int NotImplementedViewClose(IUtilDocumentEventsHandler* self, View* view)
    {
        return -2147467263;
    }

    /// <summary>
    /// Returns zero, the COM success code, and leaves HandlingCode unwritten. This differs from the
    /// NotImplemented stubs, which report failure.
    /// </summary>
    internal unsafe static int OnDesignDocumentEvent(CFactoryDesignDocument* self, EventTimingEnum BeforeOrAfter, NameValueMap* Context, HandlingCodeEnum* HandlingCode)
    {
        return 0;
    }

    /// <summary>
    /// Writes the shared static UndoRedoFlag. Every later reader in this class sees the last value
    /// written, and no locking guards the write.
    /// </summary>
    internal unsafe static void SetUndoRedoFlag([MarshalAs(UnmanagedType.U1)] bool bUndoRedo)
    {
        UndoRedoFlag = bUndoRedo;
    }

    /// <summary>
    /// Transaction notifications are accepted with a success code, and the transaction object is
    /// not inspected.
    /// </summary>
    internal unsafe static int OnDesignTransactionEvent(CFactoryDesignDocument* self, Transaction* TransactionObject, NameValueMap* Context, EventTimingEnum BeforeOrAfter)
    {
        return 0;
    }

    internal unsafe static int OnDesignViewOpen(CFactoryDesignDocument* self, View* view)
    {
        return 0;
    }

    internal unsafe static int OnDesignViewClose(CFactoryDesignDocument* self, View* view)
    {
        return 0;
    }

    /// <summary>
    /// Preparation must run before completion. Neither result is checked, and zero is returned even
    /// if either step reports a problem.
    /// </summary>
    internal unsafe static int InitializeDesignDocument(CFactoryDesignDocument* self)
    {
        PrepareDesignDocument(self);
        CompleteDesignDocument(self);
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEmptyHandleVd(NativeRecord026* self, int @null)
    {
        // Any non-zero second argument raises a COM error before the handle is read, so the check
        // below runs only when it is zero.
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        // Returns true when the first pointer-sized word is non-zero. For example, a record
        // holding 0 yields false and one holding any address yields true.
        return !(*(nint*)self == 0);
    }

    internal unsafe static ButtonDefinitionObject* GetButtonDefinition(NativeRecord026* self)
    {
        // Reads the pointer-sized word at the start of the record and raises a COM error when it
        // is zero, before the cast is returned.
        nuint address = (nuint)(*(nint*)self);
        if (address == 0)
        {
            _com_issue_error(-2147467261);
        }
        return (ButtonDefinitionObject*)address;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEmptyHandleBk(int @null, NativeRecord012* handle)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        // This variant returns true when the stored word is zero, the opposite sense to the Vd,
        // Gu, Bf and Nw checks.
        return *(nint*)handle == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEmptyHandleFm(int @null, NativeRecord042* handle)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(nint*)handle == 0;
    }

    internal unsafe static IAddInApplication* GetAddInApplication()
    {
        // The core result is only reinterpreted as an IAddInApplication pointer, with no null
        // check or interface query.
        return (IAddInApplication*)GetAddInApplicationCore();
    }

    internal unsafe static Document* GetActiveDocument()
    {
        return GetActiveDocumentCore();
    }

    /// <summary>
    /// Ignores self and returns the shared static value, so every CAlignData instance reports the
    /// same type.
    /// </summary>
    internal unsafe static DataObjectTypeEnum GetAlignDataType(CAlignData* self)
    {
        return AlignDataType;
    }

    internal unsafe static int GetAlignDataId(CAlignData* self)
    {
        return AlignDataId;
    }

    /// <summary>
    /// Allocates 112 bytes and constructs in place for the target document. A null allocation
    /// returns null without constructing. If the constructor throws, the same 112 bytes are freed
    /// and the exception rethrown, so no memory leaks on that path.
    /// </summary>
    internal unsafe static CDataObject* CreateAlignDataCopy(Document* pTargetDocument)
    {
        void* memory = operator_new(112uL);
        try
        {
            CAlignData* data = memory != null ? ConstructAlignData((CAlignData*)memory, pTargetDocument) : null;
            return (CDataObject*)data;
        }
        catch
        {
            operator_delete(memory, 112uL);
            throw;
        }
    }

    internal unsafe static int PrepareAlignData(CAlignData* self)
    {
        return 0;
    }

    /// <summary>
    /// Saving and loading return zero without touching the node, so an XML round trip writes and
    /// restores nothing for this type.
    /// </summary>
    internal unsafe static int SaveAlignDataXml(CAlignData* self, CXMLNode* node)
    {
        return 0;
    }

    internal unsafe static int LoadAlignDataXml(CAlignData* self, CXMLNode* node)
    {
        return 0;
    }

    /// <summary>
    /// Copies only the first pointer-sized word of the 24-byte source into the 8-byte target, then
    /// returns the target so the call can be chained.
    /// </summary>
    internal unsafe static Block12Size8* CopyIteratorStateToWv(Block93Size24* self, Block12Size8* target)
    {
        *(nint*)target = *(nint*)self;
        return target;
    }

    internal unsafe static void ClearStdIterator(Block93Size24* self)
    {
        ClearStdIteratorCore(self);
    }

    internal unsafe static AlignSourceAllocator* CastToStdWw(AlignSourceVectorBase* self)
    {
        // A plain reinterpret cast with no offset, which relies on the vector base and its
        // allocator starting at the same address.
        return (AlignSourceAllocator*)self;
    }

    internal unsafe static void DeallocateAlignSourceArray(AlignSourceAllocator* self, CAlignSourceObject** _Ptr, ulong _Count)
    {
        // Frees _Count slots of 8 bytes each, one pointer per slot. For example, _Count 5 releases
        // a 40-byte block.
        DeallocateBlock((void*)_Ptr, _Count, 8uL);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEmptyHandleAu(int @null, NativeRecord088* handle)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        // Returns true when the stored word is zero. A non-zero second argument raises a COM error
        // first.
        return *(nint*)handle == 0;
    }

    internal unsafe static void ReleaseAlignSourceObject(CAlignSourceObject** pObject)
    {
        // Destroys through the CAlignObject base and then frees 48 bytes. The slot is zeroed
        // whether or not it held an object, so a second call finds null and only rewrites zero.
        CAlignSourceObject* ptr = *pObject;
        if (ptr != null)
        {
            DestroyAlignObject((CAlignObject*)ptr);
            operator_delete(ptr, 48uL);
        }
        *(nint*)pObject = 0;
    }

    internal unsafe static void ReleaseAlignTargetObject(CAlignTargetObject** pObject)
    {
        // Target objects are released with a 40-byte size, smaller than the 48 bytes used for
        // source objects. Each size must match the size the object was allocated with.
        CAlignTargetObject* ptr = *pObject;
        if (ptr != null)
        {
            DestroyAlignObject((CAlignObject*)ptr);
            operator_delete(ptr, 40uL);
        }
        *(nint*)pObject = 0;
    }

    internal unsafe static CAlignSourceObject** AsAlignSourcePtr(CAlignSourceObject** _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Empty because a raw pointer element needs no destruction before its slot is reused.
    /// </summary>
    internal unsafe static void ResetAlignSourceNode(AlignSourceAllocator* self, CAlignSourceObject** _Ptr)
    {
    }

    internal unsafe static void AssignAlignSourcePtr(AlignSourceConstructor* self, CAlignSourceObject** _Ptr, CAlignSourceObject** source)
    {
        // Writes the pointer value read from source into the slot only when the slot address is
        // non-null. Source is dereferenced only in that case.
        if (_Ptr != null)
        {
            *(nint*)_Ptr = *(nint*)source;
        }
    }

    internal unsafe static DataObjectTypeEnum GetEditFloorDataType(CEditFloorData* self)
    {
        // Returns a shared static value, independent of which CEditFloorData instance is passed.
        return EditFloorDataType;
    }

    internal unsafe static int GetEditFloorDataId(CEditFloorData* self)
    {
        return EditFloorDataId;
    }

    internal unsafe static CDataObject* CreateEditFloorDataCopy(Document* pTargetDocument)
    {
        void* memory = operator_new(88uL);
        try
        {
            // Unlike the other copy factories, this constructor takes a third flag, passed here as
            // true.
            CEditFloorData* data = memory != null ? ConstructEditFloorData((CEditFloorData*)memory, pTargetDocument, true) : null;
            return (CDataObject*)data;
        }
        catch
        {
            operator_delete(memory, 88uL);
            throw;
        }
    }

    internal unsafe static DataObjectTypeEnum GetDragConnPointDataType(CFactoryDragConnPointData* self)
    {
        return DragConnPointDataType;
    }

    internal unsafe static int GetDragConnPointDataId(CFactoryDragConnPointData* self)
    {
        return DragConnPointDataId;
    }

    internal unsafe static CDataObject* CreateDragConnPointDataCopy(Document* pTargetDocument)
    {
        // Allocates 176 bytes. A constructor exception frees exactly that size before rethrowing,
        // and a null allocation yields null.
        void* memory = operator_new(176uL);
        try
        {
            CFactoryDragConnPointData* data = memory != null ? ConstructDragConnPointData((CFactoryDragConnPointData*)memory, pTargetDocument) : null;
            return (CDataObject*)data;
        }
        catch
        {
            operator_delete(memory, 176uL);
            throw;
        }
    }

    internal unsafe static int SaveDragConnPointXml(CFactoryDragConnPointData* self, CXMLNode* node)
    {
        // Both XML hooks report success without touching the node, so drag connection-point state
        // is not persisted through them.
        return 0;
    }

    internal unsafe static int LoadDragConnPointXml(CFactoryDragConnPointData* self, CXMLNode* node)
    {
        return 0;
    }

    internal unsafe static DataObjectTypeEnum GetMultipleDragDataType(CFactoryMulitpleDragData* self)
    {
        return MultipleDragDataType;
    }

    internal unsafe static int GetMultipleDragDataId(CFactoryMulitpleDragData* self)
    {
        return MultipleDragDataId;
    }

    internal unsafe static CDataObject* CreateMultipleDragDataCopy(Document* pTargetDocument)
    {
        // Uses the same 176-byte size as the single drag-point data. Allocation and the catch-path
        // delete must keep the same number.
        void* memory = operator_new(176uL);
        try
        {
            CFactoryMulitpleDragData* data = memory != null ? ConstructMultipleDragData((CFactoryMulitpleDragData*)memory, pTargetDocument) : null;
            return (CDataObject*)data;
        }
        catch
        {
            operator_delete(memory, 176uL);
            throw;
        }
    }

    internal unsafe static int SaveMultipleDragXml(CFactoryMulitpleDragData* self, CXMLNode* node)
    {
        return 0;
    }

    internal unsafe static int LoadMultipleDragXml(CFactoryMulitpleDragData* self, CXMLNode* node)
    {
        return 0;
    }

    internal unsafe static CFactoryMulitpleDragData.CDragComponent* GetDragComponentAt(CFactoryMulitpleDragData* self, ulong lIndex)
    {
        // The index is passed through unchecked here, so any bounds handling belongs to the core
        // routine.
        return GetDragComponentAtCore(self, lIndex);
    }

    internal unsafe static DragComponentIterator* CopyIteratorToXa(DragComponentList* self, DragComponentIterator* target)
    {
        *(nint*)target = *(nint*)self;
        return target;
    }

    internal unsafe static DragComponentConstIterator* CopyIteratorToWz(DragComponentList* self, DragComponentConstIterator* target)
    {
        *(nint*)target = *(nint*)self;
        return target;
    }

    internal unsafe static ListConstIterator* CopyIteratorToHt(Block96Size24* self, ListConstIterator* target)
    {
        *(nint*)target = *(nint*)self;
        return target;
    }

    internal unsafe static void DeallocateDragComponents(DragComponentListBase* self)
    {
        // Frees the node whose address sits in the first word of the list: one element of 48
        // bytes.
        DeallocateBlock(*(void**)self, 1uL, 48uL);
    }

    internal unsafe static void DeallocateDragComponentArray(DragComponentNodeAllocator* self, DragComponentNode* _Ptr, ulong _Count)
    {
        // Frees _Count list nodes of 48 bytes each. For example, 3 nodes release 144 bytes.
        DeallocateBlock((void*)_Ptr, _Count, 48uL);
    }

    internal unsafe static DragComponentNodeAllocator* CastToStdXg(DragComponentListBase* self)
    {
        return (DragComponentNodeAllocator*)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsSetFlagAt(int @null, NativeRecord040* handle)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        // After the argument check passes, delegates to HasComponentOccurrenceHandle with zero, a
        // value that its own check accepts.
        return HasComponentOccurrenceHandle(handle, 0);
    }

    internal unsafe static void ReleaseDragComponent(CFactoryMulitpleDragData.CDragComponent** pObject)
    {
        // Runs the drag-component destructor, then frees 48 bytes, the same node-size figure used
        // for the list. The slot is always zeroed afterwards.
        CFactoryMulitpleDragData.CDragComponent* ptr = *pObject;
        if (ptr != null)
        {
            DestroyDragComponent(ptr);
            operator_delete(ptr, 48uL);
        }
        *(nint*)pObject = 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEmptyHandleGu(NativeRecord013* self, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        // Returns true when the stored word is non-zero. A non-zero second argument raises a COM
        // error before the read.
        return !(*(nint*)self == 0);
    }

    internal unsafe static ComponentOccurrence** AsComponentOccurrencePtr(ComponentOccurrence** _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Empty because raw ComponentOccurrence pointers need no per-element destruction.
    /// </summary>
    internal unsafe static void ResetComponentOccurrenceNode(ComponentOccurrenceAllocator* self, ComponentOccurrence** _Ptr)
    {
    }

    internal unsafe static Block88Size8* AssignComponentOccurrence(Block88Size8* self, ComponentOccurrence** occurrence)
    {
        // Delegates the store and returns self so assignments can be chained.
        SetComponentOccurrenceValue(self, occurrence);
        return self;
    }

    internal unsafe static Block88Size8* SetComponentOccurrenceValue(Block88Size8* self, ComponentOccurrence** _This_arg)
    {
        *(nint*)self = (nint)(void*)_This_arg;
        return self;
    }

    internal unsafe static void AssignComponentInstancePtr(ComponentInstanceAllocator* self, CComponentInstance** _Ptr, CComponentInstance** source)
    {
        // Copies the pointer from source into the slot only when the slot address is non-null.
        if (_Ptr != null)
        {
            *(nint*)_Ptr = *(nint*)source;
        }
    }

    internal unsafe static void AssignComponentOccurrencePtr(ComponentOccurrenceConstructor* self, ComponentOccurrence** _Ptr, ComponentOccurrence** source)
    {
        if (_Ptr != null)
        {
            *(nint*)_Ptr = *(nint*)source;
        }
    }

    internal unsafe static void DeallocateStdNodeOne(DragComponentListBase* self, DragComponentNode* _Pnode)
    {
        // Frees one 48-byte node, matching the per-node size used by DeallocateDragComponentArray.
        DeallocateBlock((void*)_Pnode, 1uL, 48uL);
    }

    internal unsafe static void DeallocateNewNode(DragComponentList* self, DragComponentNode* _Newnode)
    {
        // A newly created node that will not be linked is freed with the same one-node, 48-byte
        // size.
        DeallocateBlock((void*)_Newnode, 1uL, 48uL);
    }

    internal unsafe static DataObjectTypeEnum GetPlaceDataType(CFactoryPlaceData* self)
    {
        return PlaceDataType;
    }

    internal unsafe static int GetPlaceDataId(CFactoryPlaceData* self)
    {
        return PlaceDataId;
    }

    internal unsafe static CDataObject* CreatePlaceDataCopy(Document* pTargetDocument)
    {
        // Allocates 344 bytes for the place data. If construction throws, exactly that size is
        // freed and the exception rethrown.
        void* memory = operator_new(344uL);
        try
        {
            CFactoryPlaceData* data = memory != null ? ConstructPlaceData((CFactoryPlaceData*)memory, pTargetDocument) : null;
            return (CDataObject*)data;
        }
        catch
        {
            operator_delete(memory, 344uL);
            throw;
        }
    }

    internal unsafe static int SavePlaceDataXml(CFactoryPlaceData* self, CXMLNode* node)
    {
        // Both XML hooks return zero without touching the node.
        return 0;
    }

    internal unsafe static int LoadPlaceDataXml(CFactoryPlaceData* self, CXMLNode* node)
    {
        return 0;
    }

    internal unsafe static void DestroyPivotLocator(CPivotLocator* self)
    {
        // Teardown goes through the CComponentLocator base routine, because the pivot locator adds
        // nothing that needs its own cleanup here.
        DestroyComponentLocator((CComponentLocator*)self);
    }

    internal unsafe static LocatorConstIterator* CopyIteratorToXn(LocatorIterator* self, LocatorConstIterator* target)
    {
        *(nint*)target = *(nint*)self;
        return target;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEmptyHandleBf(NativeRecord058* self, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        // Returns true for a non-zero stored word. A non-zero second argument raises a COM error
        // first.
        return !(*(nint*)self == 0);
    }

    internal unsafe static void DeallocateStdXr(SnapConnectionList* self)
    {
        // Frees the head node of the snap-connection list, 48 bytes, read from the first word of
        // self.
        DeallocateBlock(*(void**)self, 1uL, 48uL);
    }

    internal unsafe static void DeallocateStdXqArray(SnapConnectionNodeAllocator* self, SnapConnectionNode* _Ptr, ulong _Count)
    {
        // _Count nodes of 48 bytes each are returned in one block.
        DeallocateBlock((void*)_Ptr, _Count, 48uL);
    }

    internal unsafe static SnapConnectionNodeAllocator* CastToStdXs(SnapConnectionList* self)
    {
        return (SnapConnectionNodeAllocator*)self;
    }

    internal unsafe static int SavePreferencesXml(CFactoryPreferencesData* self, CXMLNode* node)
    {
        return 0;
    }

    internal unsafe static int LoadPreferencesXml(CFactoryPreferencesData* self, CXMLNode* node)
    {
        return 0;
    }

    internal unsafe static DataObjectTypeEnum GetPreferencesDataType(CFactoryPreferencesData* self)
    {
        return PreferencesDataType;
    }

    internal unsafe static int GetPreferencesDataId(CFactoryPreferencesData* self)
    {
        return PreferencesDataId;
    }

    internal unsafe static CDataObject* CreatePreferencesDataCopy(Document* pTargetDocument)
    {
        // The preferences object is the largest copy here at 1744 bytes. The allocation and the
        // catch-path delete must use the same figure.
        void* memory = operator_new(1744uL);
        try
        {
            CFactoryPreferencesData* data = memory != null ? ConstructPreferencesData((CFactoryPreferencesData*)memory, pTargetDocument) : null;
            return (CDataObject*)data;
        }
        catch
        {
            operator_delete(memory, 1744uL);
            throw;
        }
    }

    internal unsafe static int SaveGridFloorChangeXml(CGridFloorChangeData* self, CXMLNode* node)
    {
        // Grid floor-change and grid-setting XML hooks all succeed without reading or writing the
        // node.
        return 0;
    }

    internal unsafe static int LoadGridFloorChangeXml(CGridFloorChangeData* self, CXMLNode* node)
    {
        return 0;
    }

    internal unsafe static int SaveGridSettingXml(CGridSettingData* self, CXMLNode* node)
    {
        return 0;
    }

    internal unsafe static int LoadGridSettingXml(CGridSettingData* self, CXMLNode* node)
    {
        return 0;
    }

    internal unsafe static DataObjectTypeEnum GetGridSettingType(CGridSettingData* self)
    {
        return GridSettingDataType;
    }

    internal unsafe static int GetGridSettingId(CGridSettingData* self)
    {
        return GridSettingDataId;
    }

    internal unsafe static CDataObject* CreateGridSettingCopy(Document* pTargetDocument)
    {
        // Allocates 504 bytes. A null allocation returns null, and a throwing constructor frees
        // the block before rethrowing.
        void* memory = operator_new(504uL);
        try
        {
            CGridSettingData* data = memory != null ? ConstructGridSettingData((CGridSettingData*)memory, pTargetDocument) : null;
            return (CDataObject*)data;
        }
        catch
        {
            operator_delete(memory, 504uL);
            throw;
        }
    }

    internal unsafe static DataObjectTypeEnum GetLandingSurfaceType(CLandingSurfaceData* self)
    {
        return LandingSurfaceDataType;
    }

    internal unsafe static int GetLandingSurfaceId(CLandingSurfaceData* self)
    {
        return LandingSurfaceDataId;
    }

    internal unsafe static CDataObject* CreateLandingSurfaceCopy(Document* pTargetDocument)
    {
        // Allocates 88 bytes, the same size used for edit-floor data. Delete on the exception path
        // repeats that size.
        void* memory = operator_new(88uL);
        try
        {
            CLandingSurfaceData* data = memory != null ? ConstructLandingSurfaceData((CLandingSurfaceData*)memory, pTargetDocument) : null;
            return (CDataObject*)data;
        }
        catch
        {
            operator_delete(memory, 88uL);
            throw;
        }
    }

    internal unsafe static int SaveLandingSurfaceXml(CLandingSurfaceData* self, CXMLNode* node)
    {
        return 0;
    }

    internal unsafe static int LoadLandingSurfaceXml(CLandingSurfaceData* self, CXMLNode* node)
    {
        return 0;
    }

    internal unsafe static LandingSurfaceMapConstIterator* CopyIteratorToYb(LandingSurfaceMapIterator* self, LandingSurfaceMapConstIterator* target)
    {
        *(nint*)target = *(nint*)self;
        return target;
    }

    internal unsafe static Block01Size8* CopyIteratorToYf(Block105Size24* self, Block01Size8* target)
    {
        *(nint*)target = *(nint*)self;
        return target;
    }

    internal unsafe static Block22Size8* CopyIteratorToYg(Block105Size24* self, Block22Size8* target)
    {
        *(nint*)target = *(nint*)self;
        return target;
    }

    internal unsafe static void DestroyIteratorYe(Block105Size24* self)
    {
        DestroyIteratorYeCore(self);
    }

    internal unsafe static ValueConstIterator* CopyIteratorToYh(Block100Size24* self, ValueConstIterator* target)
    {
        *(nint*)target = *(nint*)self;
        return target;
    }

    internal unsafe static Block18Size8* CopyIteratorToYi(Block100Size24* self, Block18Size8* target)
    {
        *(nint*)target = *(nint*)self;
        return target;
    }

    internal unsafe static void DestroyIteratorHs(Block100Size24* self)
    {
        DestroyIteratorHsCore(self);
    }

    internal unsafe static void UnlockSafeArrayYj(SafeArrayHandle* self)
    {
        // The HRESULT from ReleaseSafeArray is dropped here. A caller that needs it must call
        // ReleaseSafeArray directly.
        ReleaseSafeArray(self);
    }

    internal unsafe static NativeRecord084* ResetHandleChecked(NativeRecord084* self, int @null)
    {
        *(nint*)self = 0;
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return self;
    }

    internal unsafe static void DeallocateStdYo(ValueTree* self)
    {
        // Frees the tree head node, one 64-byte element whose address is the first word of self.
        DeallocateBlock(*(void**)self, 1uL, 64uL);
    }

    internal unsafe static int ReleaseSafeArray(SafeArrayHandle* self)
    {
        int result = 0;
        // A zero handle returns 0 without any calls. Otherwise the array is unlocked first and
        // destroyed only if the unlock succeeded.
        ulong array = (ulong)(*(long*)self);
        if (array != 0)
        {
            result = SafeArrayUnlock(array);
            if (result >= 0)
            {
                result = SafeArrayDestroy(*(long*)self);
                // The handle is cleared only after SafeArrayDestroy succeeds. On failure it keeps
                // its value and the failing HRESULT is returned.
                if (result >= 0)
                {
                    *(long*)self = 0;
                }
            }
        }
        return result;
    }

    internal unsafe static void DeallocateGuArray(HandleVectorAllocator* self, NativeRecord013* _Ptr, ulong _Count)
    {
        // Frees _Count 8-byte handle slots, one pointer each.
        DeallocateBlock((void*)_Ptr, _Count, 8uL);
    }

    internal unsafe static HandleVectorAllocator* CastToStdYr(HandleVectorBase* self)
    {
        return (HandleVectorAllocator*)self;
    }

    internal unsafe static void DeallocateLandingSurfaceInfoArray(SurfaceInfoAllocator* self, CLandingSurfaceData.CLandingSurfaceObjectInfo* _Ptr, ulong _Count)
    {
        // Landing-surface info entries are 40 bytes, so _Count 2 frees an 80-byte block.
        DeallocateBlock((void*)_Ptr, _Count, 40uL);
    }

    internal unsafe static SurfaceInfoAllocator* CastToStdYs(SurfaceInfoVectorBase* self)
    {
        return (SurfaceInfoAllocator*)self;
    }

    internal unsafe static void DeallocateStdYnArray(ValueTreeNodeAllocator* self, ValueTreeNode* _Ptr, ulong _Count)
    {
        // Tree nodes are 64 bytes each, matching the single-node size in DeallocateStdYnNode.
        DeallocateBlock((void*)_Ptr, _Count, 64uL);
    }

    internal unsafe static ValueTreeNodeAllocator* CastToStdYt(ValueTree* self)
    {
        return (ValueTreeNodeAllocator*)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsSetFlagAu(int @null, NativeRecord088* handle)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        // After the argument check, delegates to IsAuHandleEmpty with zero, which that check also
        // accepts.
        return IsAuHandleEmpty(handle, 0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEmptyHandleDm(int @null, NativeRecord131* handle)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        // The Dm, Ec, Yl, Yk and Sx checks all return true when the stored word is zero, after
        // raising a COM error for a non-zero second argument.
        return *(nint*)handle == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEmptyHandleEc(int @null, NativeRecord135* handle)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(nint*)handle == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEmptyHandleYl(int @null, NativeRecord124* handle)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(nint*)handle == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEmptyHandleYk(int @null, NativeRecord022* handle)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(nint*)handle == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEmptyHandleSx(int @null, NativeRecord015* handle)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(nint*)handle == 0;
    }

    internal unsafe static NativeRecord013* AsGuPointer(NativeRecord013* _Ptr)
    {
        return _Ptr;
    }

    internal unsafe static void DeallocateGuRange(HandleVectorAllocator* self, NativeRecord013* _Ptr)
    {
        // Releases the single handle at _Ptr through ReleaseGuHandle. The memory itself is freed
        // separately by DeallocateGuArray.
        ReleaseGuHandle(_Ptr, 0u);
    }

    internal unsafe static CLandingSurfaceData.CLandingSurfaceObjectInfo* AsLandingSurfaceInfoPtr(CLandingSurfaceData.CLandingSurfaceObjectInfo* _Ptr)
    {
        return _Ptr;
    }

    internal unsafe static void DestroyLandingSurfaceInfoAt(SurfaceInfoAllocator* self, CLandingSurfaceData.CLandingSurfaceObjectInfo* _Ptr)
    {
        // Runs the info destructor in place without freeing memory; the array deallocation handles
        // storage.
        DestroyLandingSurfaceInfo(_Ptr);
    }

    internal unsafe static Block85Size8* AssignConnectorInstancePtr(Block85Size8* self, CConnectorInstance** connector)
    {
        // Delegates and returns self for chaining.
        SetConnectorInstanceValue(self, connector);
        return self;
    }

    internal unsafe static Block85Size8* SetConnectorInstanceValue(Block85Size8* self, CConnectorInstance** _This_arg)
    {
        *(nint*)self = (nint)(void*)_This_arg;
        return self;
    }

    internal unsafe static void CopyLandingSurfaceInfo(SurfaceInfoConstructor* self, CLandingSurfaceData.CLandingSurfaceObjectInfo* _Ptr, CLandingSurfaceData.CLandingSurfaceObjectInfo* source)
    {
        // Copy-constructs the info in place only when the target address is non-null.
        if (_Ptr != null)
        {
            ConstructLandingSurfaceInfoCopy(_Ptr, source);
        }
    }

    internal unsafe static void DeallocateStdYnNode(ValueTree* self, ValueTreeNode* _Pnode)
    {
        // Frees one 64-byte tree node.
        DeallocateBlock((void*)_Pnode, 1uL, 64uL);
    }

    internal unsafe static int CopyMemorySafe(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
    {
        // A zero-length copy succeeds before any pointer check, so null pointers with size 0
        // return 0.
        if (_SourceSize == 0)
        {
            return 0;
        }
        if (_Destination == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        if (_Source == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        if (_DestinationSize < _SourceSize)
        {
            *_errno() = 34;
            _invalid_parameter_noinfo();
            return 34;
        }
        // memmove is used so overlapping source and destination ranges copy correctly.
        memmove(_Destination, _Source, _SourceSize);
        return 0;
    }

    internal unsafe static int OnSnapChangeOperation(CSnapChangeData* self, OperationModeEnum op)
    {
        // Accepts every operation mode with a success code and does nothing.
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ShouldProcessSnapChange(CSnapChangeData* self, CXMLNode* node)
    {
        // Always returns true, so every node passed in is treated as one to process.
        return true;
    }

    internal unsafe static CRuntimeClass* GetSnapRuntimeClass()
    {
        return GetBaseDialogRuntimeClass();
    }

    internal unsafe static AFX_MSGMAP* GetBomAssetMessageMap(CBomAssetControlDlg* self)
    {
        return GetBomAssetMessageMapCore();
    }

    internal unsafe static void EnableBomAssetButtons(CBomAssetControlDlg* self)
    {
        // Enables 5882 and 5884 and disables 5883. DisableBomAssetButtons sets the opposite
        // states, so after either call one side is enabled and the other disabled.
        EnableDialogItem(GetDialogItem((CWnd*)self, 5882), 1);
        EnableDialogItem(GetDialogItem((CWnd*)self, 5884), 1);
        EnableDialogItem(GetDialogItem((CWnd*)self, 5883), 0);
    }

    internal unsafe static void DisableBomAssetButtons(CBomAssetControlDlg* self)
    {
        EnableDialogItem(GetDialogItem((CWnd*)self, 5882), 0);
        EnableDialogItem(GetDialogItem((CWnd*)self, 5884), 0);
        EnableDialogItem(GetDialogItem((CWnd*)self, 5883), 1);
    }

    internal unsafe static void ShowBomAssetHelp(CBomAssetControlDlg* self)
    {
        ShowHelpTopic(4150);
    }

    internal unsafe static int OnBomAssetHelpInfo(CBomAssetControlDlg* self, tagHELPINFO* pHelpInfo)
    {
        // Returning 1 tells MFC the help request was handled, so it is not passed further up.
        ShowHelpTopic(4150);
        return 1;
    }

    internal unsafe static int CreateDialogWithTemplateId(CDialog* self, uint nIDTemplate, CWnd* pParentWnd)
    {
        // The template ID is cut to 16 bits before use. For example, 0x10064 becomes 0x64.
        return CreateDialogFromTemplate(self, (ulong)(ushort)nIDTemplate, pParentWnd);
    }

    internal unsafe static CRuntimeClass* GetBomAssetRuntimeClass()
    {
        return GetBaseDialogRuntimeClass();
    }

    internal unsafe static void InitializeConnectorList(CConnectorLinkDlg.CConnectorListCtrl* self)
    {
        InitializeListControl((CListCtrl*)self);
    }

    internal unsafe static AFX_MSGMAP* GetConnectorLinkMessageMap(CConnectorLinkDlg* self)
    {
        return GetConnectorLinkMessageMapCore();
    }

    internal unsafe static void InitConnectorLinkDialog(CConnectorLinkDlg* self)
    {
        InitCommandDialog((CUICommandDialog*)self);
    }

    internal unsafe static void ShowConnectorLinkHelp(CConnectorLinkDlg* self)
    {
        ShowHelpTopic(4129);
    }

    /// <summary>
    /// Shows the same help topic as the help command and reports the request as handled.
    /// </summary>
    internal unsafe static int OnConnectorLinkHelpInfo(CConnectorLinkDlg* self, tagHELPINFO* pHelpInfo)
    {
        ShowHelpTopic(4129);
        return 1;
    }

    internal unsafe static void DeallocateStdZh(ConnectorEntryList* self)
    {
        // Frees one 24-byte node from the list head. The tree head below uses the same size.
        DeallocateBlock(*(void**)self, 1uL, 24uL);
    }

    internal unsafe static void DeallocateStdZi(ConnectorEntryTree* self)
    {
        DeallocateBlock(*(void**)self, 1uL, 24uL);
    }

    internal unsafe static ConnectorEntryIterator* CopyIteratorToZk(Block36Size16* self, ConnectorEntryIterator* target)
    {
        *(nint*)target = *(nint*)self;
        return target;
    }

    internal unsafe static ConnectorEntryConstIterator* CopyIteratorToZe(Block36Size16* self, ConnectorEntryConstIterator* target)
    {
        *(nint*)target = *(nint*)self;
        return target;
    }

    internal unsafe static ConnectorLinkIterator* CopyIteratorToZl(Block34Size16* self, ConnectorLinkIterator* target)
    {
        *(nint*)target = *(nint*)self;
        return target;
    }

    internal unsafe static void DeallocateZnArray(ConnectorEntryAllocator* self, ConnectorEntry* _Ptr, ulong _Count)
    {
        // Connector entries and connector nodes are both freed as 24-byte elements times _Count.
        DeallocateBlock((void*)_Ptr, _Count, 24uL);
    }

    internal unsafe static ConnectorEntryAllocator* CastToStdZn(ConnectorEntryVectorBase* self)
    {
        return (ConnectorEntryAllocator*)self;
    }

    internal unsafe static void DeallocateZoArray(ConnectorNodeAllocator* self, ConnectorNode* _Ptr, ulong _Count)
    {
        DeallocateBlock((void*)_Ptr, _Count, 24uL);
    }

    internal unsafe static ConnectorNodeAllocator* CastToStdZo(ConnectorNodeVectorBase* self)
    {
        return (ConnectorNodeAllocator*)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEmptyHandleNw(NativeRecord031* self, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        // Returns true when the stored word is non-zero. A non-zero second argument raises a COM
        // error first.
        return !(*(nint*)self == 0);
    }

    internal unsafe static int LoadBitmapFromResource(CBitmap* self, uint nIDResource)
    {
        // The ID is cut to 16 bits and serves both to locate the module with AfxFindResourceHandle
        // and as the resource name for LoadBitmapW. The result of attaching the loaded bitmap is
        // returned.
        long resourceId = (ushort)nIDResource;
        return AttachGdiObject((CGdiObject*)self, (void*)LoadBitmapW(AfxFindResourceHandle(resourceId, 2L), resourceId));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsSettingsPageValid(CSettingsPage* self)
    {
        // Every settings page reports itself valid without checking any field.
        return true;
    }

    internal unsafe static void InitSettingsPage(CSettingsPage* self)
    {
        InitUiTab((CUITab*)self);
    }

    internal unsafe static uint GetContentSettingsPageId(CContentSettingsPage* self)
    {
        // A fixed ID independent of self. The other settings pages return their own constants.
        return 5425u;
    }

    internal unsafe static CRuntimeClass* GetContentSettingsRuntimeClass()
    {
        return GetBaseTabRuntimeClass();
    }

    internal unsafe static AFX_MSGMAP* GetContentSettingsMessageMap(CContentSettingsPage* self)
    {
        return GetContentSettingsMessageMapCore();
    }

    internal unsafe static CRuntimeClass* GetCreateSubLayoutRuntimeClass()
    {
        return GetBaseUiDialogRuntimeClass();
    }

    internal unsafe static AFX_MSGMAP* GetCreateSubLayoutMessageMap(CCreateSubLayoutDlg* self)
    {
        return GetCreateSubLayoutMessageMapCore();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsValidFileName(StringHandle* layoutName)
    {
        // Empty names short-circuit to false without calling IsFileNameAllowed. Only a non-empty
        // name that passes that check yields true.
        int num = ((!IsStringEmpty((StringBase*)layoutName) && IsFileNameAllowed(GetStringBuffer((StringBase*)layoutName))) ? 1 : 0);
        return num != 0;
    }

    internal unsafe static void ShowCreateSubLayoutHelp(CCreateSubLayoutDlg* self)
    {
        ShowHelpTopic(4361);
    }

    internal unsafe static int OnCreateSubLayoutHelpInfo(CCreateSubLayoutDlg* self, tagHELPINFO* pHelpInfo)
    {
        ShowHelpTopic(4361);
        return 1;
    }

    internal unsafe static uint GetDefaultTemplatesPageId(CDefaultTemplatesPage* self)
    {
        return 5423u;
    }

    internal unsafe static CRuntimeClass* GetDefaultTemplatesRuntimeClass()
    {
        return GetBaseTabRuntimeClass();
    }

    internal unsafe static AFX_MSGMAP* GetDefaultTemplatesMessageMap(CDefaultTemplatesPage* self)
    {
        return GetDefaultTemplatesMessageMapCore();
    }

    internal unsafe static int ApplyDefaultTemplates(CDefaultTemplatesPage* self)
    {
        // Resolves the shared default-template settings first, then applies them to the page with
        // the flag set to true.
        CDefaultTemplatesSettings* settings = ResolveDefaultTemplatesSettings(GetDefaultTemplatesSettings());
        return ApplyDefaultTemplatesSettings(self, settings, true);
    }

    internal unsafe static void SaveDefaultTemplatesIfChanged(CDefaultTemplatesPage* self)
    {
        // Saves only when the page reports a change, so an unchanged page writes nothing.
        if (HasDefaultTemplatesChanged(self))
        {
            SaveDefaultTemplates(self);
        }
    }

    internal unsafe static CRuntimeClass* GetDWGImportOptionsRuntimeClass()
    {
        return GetBaseUiDialogRuntimeClass();
    }

    internal unsafe static AFX_MSGMAP* GetDWGImportOptionsMessageMap(CDWGImportOptionsDlg* self)
    {
        return GetDWGImportOptionsMessageMapCore();
    }

    internal unsafe static int InitDWGImportOptionsDialog(CDWGImportOptionsDlg* self)
    {
        // Returns the base dialog initialisation result unchanged.
        return InitUiDialog((CUIDialog*)self);
    }

    internal unsafe static uint GetAssetBuilderSettingsPageId(CAssetBuilderSettingsPage* self)
    {
        return 5690u;
    }

    internal unsafe static CRuntimeClass* GetAssetBuilderRuntimeClass()
    {
        return GetBaseAssetBuilderRuntimeClass();
    }

    internal unsafe static void DoFactoryOptionsDataExchange(CFactoryOptionsDlg* self, CDataExchange* pDX)
    {
        DoTabCommandDataExchange((CUITabCommandDialog*)self, pDX);
    }

    internal unsafe static AFX_MSGMAP* GetFactoryOptionsMessageMap(CFactoryOptionsDlg* self)
    {
        return GetFactoryOptionsMessageMapCore();
    }

    internal unsafe static void OnFactoryOptionsActivate(CFactoryOptionsDlg* self, uint nState, CWnd* pWndOther, int bMinimized)
    {
        // The activation state, other window and minimized arguments are ignored and the base
        // activation handler runs.
        OnWindowActivate((CWnd*)self);
    }

    internal unsafe static ControlsEnum GetFactoryOptionsControlType(CFactoryOptionsDlg* self)
    {
        // A fixed combination of three control flags, the same for every dialog instance.
        return ControlsEnum.eOpenTemplate | ControlsEnum.eNew | ControlsEnum.eSaveAs;
    }

    /// <summary>
    /// Empty, so tab changes are ignored both before and after they happen.
    /// </summary>
    internal unsafe static void OnFactoryOptionsTabChanged(CFactoryOptionsDlg* self, int iTab, TimingEnum eTime)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool OnFactoryOptionsInitDialog(CFactoryOptionsDlg* self)
    {
        // Runs the base dialog initialisation and returns true, which in MFC lets the framework
        // set the initial focus.
        InitDialogBase((CDialog*)self);
        return true;
    }

    internal unsafe static void ShowFactoryOptionsHelp(CFactoryOptionsDlg* self)
    {
        ShowHelpTopic(4120);
    }

    internal unsafe static CRuntimeClass* GetFactoryOptionsRuntimeClass()
    {
        return GetBaseTabRuntimeClass();
    }

    internal unsafe static AFX_MSGMAP* GetAssetBuilderMessageMap(CAssetBuilderSettingsPage* self)
    {
        return GetAssetBuilderMessageMapCore();
    }

    internal unsafe static void SaveAssetBuilderSettingsIfValid(CAssetBuilderSettingsPage* self)
    {
        // Saves only when validation passes. Invalid settings are left unsaved without any message
        // from this method.
        if (ValidateAssetBuilderSettings(self))
        {
            SaveAssetBuilderSettings(self);
        }
    }

    internal unsafe static Block19Size8* CopyIteratorToZv(Block101Size24* self, Block19Size8* target)
    {
        *(nint*)target = *(nint*)self;
        return target;
    }

    internal unsafe static void DestroyIteratorZw(Block101Size24* self)
    {
        DestroyIteratorZwCore(self);
    }

    internal unsafe static void DeallocateSettingsPageArray(PageRef* self, CSettingsPage** _Ptr, ulong _Count)
    {
        // Frees _Count page-pointer slots of 8 bytes each; the pages themselves are not destroyed
        // here.
        DeallocateBlock((void*)_Ptr, _Count, 8uL);
    }

    internal unsafe static PageRef* CastToStdZy(SettingsPageVectorBase* self)
    {
        return (PageRef*)self;
    }
}
#pragma warning restore CS0626, CA2211, IDE1006
