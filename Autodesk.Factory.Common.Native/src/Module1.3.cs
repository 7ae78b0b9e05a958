/*
 * Thin native-interop helpers that read and write raw pointer-sized and byte-sized fields of
 * native objects. Handle resolvers read the interface pointer stored at offset 0 and report
 * E_POINTER through _com_issue_error when it is null. Factory functions allocate fixed-size
 * blocks, construct data objects in them, and free the block if construction throws. Point-cloud
 * event handling depends on the static PointCloudEventsEnabled flag, which SetPointCloudFlag
 * writes. Several settings types keep a single boolean in their first byte, and each getter/setter
 * pair reads and writes that same byte.
 */
using System.Runtime.InteropServices;
using CGiRectangleData = ITS.CG.CGiRectangleData;
using CGiNode = Framework.CGiNode;

internal partial class Module1
{
	/// <summary>
	/// E_POINTER and E_NOTIMPL are the standard COM HRESULTs for an invalid pointer and for an
	/// unimplemented operation. EINVAL and ERANGE are the C runtime errno codes that SafeMemoryCopy
	/// stores and returns.
	/// </summary>
	private const int E_POINTER = -2147467261;
	private const int E_NOTIMPL = -2147467263;
	private const int EINVAL = 22;
	private const int ERANGE = 34;

	/// <summary>
	/// These are fixed enum values taken as they stand. HandlePointCloudEvent compares against
	/// AfterEventTiming, the sketch-creation and view-block overriders apply the next two, and the
	/// floor-definition getters return the last two.
	/// </summary>
	private const EventTimingEnum AfterEventTiming = (EventTimingEnum)4098;
	private const SketchCreationOnNewPartEnum NoNewSketchCreation = (SketchCreationOnNewPartEnum)55041;
	private const ViewBlockInsertionPointEnum DefaultViewBlockInsertionPoint = (ViewBlockInsertionPointEnum)86786;
	private const CFactoryFloorDefinition.FloorDefinitionType RectangularFloorType = (CFactoryFloorDefinition.FloorDefinitionType)1;
	private const CFactoryFloorDefinition.FloorDefinitionType CircularFloorType = (CFactoryFloorDefinition.FloorDefinitionType)2;

	/// <summary>
	/// Forwards to MoveElementsUninitialized and passes the vector pointer itself where the
	/// allocator is expected. The vector argument therefore serves as both container and allocator.
	/// </summary>
	internal unsafe static CGiRectangleData** CopyElements(std.RectangleDataVector* vector, CGiRectangleData** first, CGiRectangleData** last, CGiRectangleData** destination)
	{
		return MoveElementsUninitialized(first, last, destination, (std.RectangleDataAllocator*)vector);
	}

	internal unsafe static CGiRectangleData** FillElements(std.RectangleDataVector* vector, CGiRectangleData** destination, ulong count, CGiRectangleData** value)
	{
		// A default-constructed tag value that only selects the overload of
		// FillElementsUninitialized; it carries no data.
		std.AllocatorTag tag = default(std.AllocatorTag);

		return FillElementsUninitialized(destination, count, value, (std.RectangleDataAllocator*)vector, tag);
	}

	/// <summary>
	/// Returns the allocator it was given; the vector argument is ignored.
	/// </summary>
	internal unsafe static std.RectangleDataAllocatorProxy* PassThroughAllocator(std.RectangleDataVector* vector, std.RectangleDataAllocatorProxy* allocator)
	{
		return allocator;
	}

	internal unsafe static CGiRectangleData** ReadFirstPointer(std.RectangleDataVector* vector)
	{
		// Reinterprets the vector's first pointer-sized field as the element-slot pointer.
		// ReadFirstPointer, LoadPointer, ReadValue and ReadValueCopy all return this same field.
		return *(CGiRectangleData***)vector;
	}

	internal unsafe static CGiRectangleData** LoadPointer(std.RectangleDataVector* vector)
	{
		return *(CGiRectangleData***)vector;
	}

	internal unsafe static CGiRectangleData** OffsetPointer(std.RectangleDataVector* vector, ulong position)
	{
		// Pointer arithmetic scales by the 8-byte slot size, so position 3 yields the first slot
		// address plus 24 bytes. No bounds check is made against the vector's size.
		return *(CGiRectangleData***)vector + position;
	}

	internal unsafe static CGiRectangleData** OffsetPointerAt(std.RectangleDataVector* vector, ulong position)
	{
		return *(CGiRectangleData***)vector + position;
	}

	internal unsafe static ulong MaxElementCount(std.RectangleDataVector* vector)
	{
		// This is 2^61 − 1, which is (2^64 − 1) divided by 8 and rounded down. That matches 8-byte
		// pointer elements counted against the full 64-bit address range. The result is the same
		// for every vector.
		return 2305843009213693951ul;
	}

	internal unsafe static std.NativeBlob8Bytes02* AssignFromSourceQv(std.RectangleDataVector* vector, std.NativeBlob8Bytes02* target)
	{
		// The fill helper writes into target, and the method returns the same target pointer so
		// calls can be chained.
		FillQvFromVector(vector, target);
		return target;
	}

	internal unsafe static std.NativeBlob8Bytes02* AssignFromSourceQvAlt(std.RectangleDataVector* vector, std.NativeBlob8Bytes02* target)
	{
		FillQvFromVectorAlt(vector, target);
		return target;
	}

	internal unsafe static std.NativeHandle8Z* AssignFromSourceQh(std.RectangleDataVector* vector, std.NativeHandle8Z* target)
	{
		FillQhFromVector(vector, target);
		return target;
	}

	internal unsafe static std.NativeHandle8Z* AssignFromSourceQhAlt(std.RectangleDataVector* vector, std.NativeHandle8Z* target)
	{
		CopyHandleValue(vector, target);
		return target;
	}

	internal unsafe static std.NativeHandle8Z* CopyHandleValue(std.RectangleDataVector* vector, std.NativeHandle8Z* target)
	{
		*(long*)target = *(long*)vector;
		return target;
	}

	internal unsafe static std.NativeHandle8BJ* CopyHandleValue(std.RectangleDataVector* vector, std.NativeHandle8BJ* target)
	{
		*(long*)target = *(long*)vector;
		return target;
	}

	internal unsafe static CGiRectangleData** ReadValue(std.RectangleDataVector* vector)
	{
		return *(CGiRectangleData***)vector;
	}

	internal unsafe static CGiRectangleData** ReadValueCopy(std.RectangleDataVector* vector)
	{
		return *(CGiRectangleData***)vector;
	}

	internal unsafe static std.NativeHandle8BJ* InsertValueAt(std.RectangleDataVector* vector, std.NativeHandle8BJ* result, std.NativeHandle8Z where, CGiRectangleData** value)
	{
		// The result handle is filled by InsertValueCore and then handed back unchanged. Callers
		// must pass writable storage for it.
		InsertValueCore(vector, result, where, value);
		return result;
	}

	internal unsafe static std.NativeHandle8BJ* InsertValueAtCopy(std.RectangleDataVector* vector, std.NativeHandle8BJ* result, std.NativeHandle8Z where, CGiRectangleData** value)
	{
		InsertValueCoreCopy(vector, result, where, value);
		return result;
	}

	internal unsafe static void RemoveValue(std.RectangleDataVector* vector, CGiRectangleData** value)
	{
		RemoveValueCore(vector, value);
	}

	internal unsafe static void RemoveValueCopy(std.RectangleDataVector* vector, CGiRectangleData** value)
	{
		RemoveValueCoreCopy(vector, value);
	}

	internal unsafe static void DestroyContents(std.RectangleDataVector* vector)
	{
		TidyVector(vector);
	}

	internal unsafe static void DestroyNodes(std.NativeBlob24Bytes24* nodes)
	{
		TidyNodes(nodes);
	}

	/// <summary>
	/// Each Resolve* method follows this pattern: it reads the interface pointer stored at offset 0
	/// of the handle, reports E_POINTER through _com_issue_error when that pointer is null, and
	/// otherwise returns it. Callers get a non-null pointer only when the error call does not
	/// return.
	/// </summary>
	internal unsafe static EdgeLoops* ResolveEdgeLoops(NativeBlock091* handle)
	{
		EdgeLoops* pointer = *(EdgeLoops**)handle;
		if (pointer == null)
		{
			_com_issue_error(E_POINTER);
		}
		return pointer;
	}

	internal unsafe static PlanarSketches* ResolvePlanarSketches(PlanarSketchesHandle* handle)
	{
		PlanarSketches* pointer = *(PlanarSketches**)handle;
		if (pointer == null)
		{
			_com_issue_error(E_POINTER);
		}
		return pointer;
	}

	internal unsafe static ExtrudeFeatures* ResolveExtrudeFeatures(NativeBlock102* handle)
	{
		ExtrudeFeatures* pointer = *(ExtrudeFeatures**)handle;
		if (pointer == null)
		{
			_com_issue_error(E_POINTER);
		}
		return pointer;
	}

	internal unsafe static Features* ResolveFeatures(NativeBlock106* handle)
	{
		Features* pointer = *(Features**)handle;
		if (pointer == null)
		{
			_com_issue_error(E_POINTER);
		}
		return pointer;
	}

	internal unsafe static WorkPlanes* ResolveWorkPlanes(WorkPlanesHandle* handle)
	{
		WorkPlanes* pointer = *(WorkPlanes**)handle;
		if (pointer == null)
		{
			_com_issue_error(E_POINTER);
		}
		return pointer;
	}

	internal unsafe static Sketch3D* ResolveSketch3D(BoolHandleD* handle)
	{
		Sketch3D* pointer = *(Sketch3D**)handle;
		if (pointer == null)
		{
			_com_issue_error(E_POINTER);
		}
		return pointer;
	}

	internal unsafe static PlanarSketch* ResolvePlanarSketch(RmHandle* handle)
	{
		PlanarSketch* pointer = *(PlanarSketch**)handle;
		if (pointer == null)
		{
			_com_issue_error(E_POINTER);
		}
		return pointer;
	}

	internal unsafe static EdgeLoop* ResolveEdgeLoop(NativeBlock090* handle)
	{
		EdgeLoop* pointer = *(EdgeLoop**)handle;
		if (pointer == null)
		{
			_com_issue_error(E_POINTER);
		}
		return pointer;
	}

	internal unsafe static Edges* ResolveEdges(NativeBlock093* handle)
	{
		Edges* pointer = *(Edges**)handle;
		if (pointer == null)
		{
			_com_issue_error(E_POINTER);
		}
		return pointer;
	}

	internal unsafe static Profiles* ResolveProfiles(ProfilesHandle* handle)
	{
		Profiles* pointer = *(Profiles**)handle;
		if (pointer == null)
		{
			_com_issue_error(E_POINTER);
		}
		return pointer;
	}

	internal unsafe static ObjectCollection* ResolveObjectCollection(RuHandle* handle)
	{
		ObjectCollection* pointer = *(ObjectCollection**)handle;
		if (pointer == null)
		{
			_com_issue_error(E_POINTER);
		}
		return pointer;
	}

	internal unsafe static RuHandle* InitializeHandle(RuHandle* handle, int @null)
	{
		*(void**)handle = null;
		if (@null != 0)
		{
			_com_issue_error(E_POINTER);
		}
		return handle;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsHqHandleNull(NativeBlock042* handle, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(E_POINTER);
		}
		return *(void**)handle == null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsGkHandleNull(GkHandle* handle, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(E_POINTER);
		}
		return *(void**)handle == null;
	}

	internal unsafe static UnitVector* ResolveUnitVector(GkHandle* handle)
	{
		// Reads the same GkHandle field that IsGkHandleNull tests, but reports the error instead
		// of returning false.
		UnitVector* pointer = *(UnitVector**)handle;
		if (pointer == null)
		{
			_com_issue_error(E_POINTER);
		}
		return pointer;
	}

	internal unsafe static ValueHandleM* ClearGlHandle(ValueHandleM* handle, int @null)
	{
		*(void**)handle = null;
		if (@null != 0)
		{
			_com_issue_error(E_POINTER);
		}
		return handle;
	}

	internal unsafe static PartFeature* ResolvePartFeature(PartFeatureHandle* handle)
	{
		PartFeature* pointer = *(PartFeature**)handle;
		if (pointer == null)
		{
			_com_issue_error(E_POINTER);
		}
		return pointer;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsScHandleNull(NativeBlock103* handle, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(E_POINTER);
		}
		return *(void**)handle == null;
	}

	internal unsafe static Face* ResolveFace(NativeBlock103* handle)
	{
		// NativeBlock103 is null-tested by IsScHandleNull and resolved as a Face here. Both read
		// the same first field.
		Face* pointer = *(Face**)handle;
		if (pointer == null)
		{
			_com_issue_error(E_POINTER);
		}
		return pointer;
	}

	internal unsafe static void ReleaseElements(std.RectangleDataAllocator* allocator, CGiRectangleData** pointer, ulong count)
	{
		// Passes the count together with an element size of 8, the size of one pointer slot; the
		// allocator argument is not used. A count of 5 describes 40 bytes.
		DeallocateBlock((void*)pointer, count, 8ul);
	}

	internal unsafe static void ReleaseHeadsUpFields(std.StdHudStorage* allocator, FWxHeadsUpDisplayField** pointer, ulong count)
	{
		DeallocateBlock((void*)pointer, count, 8ul);
	}

	internal unsafe static std.StdHudStorage* AsSdBuffer(std.NativeRecord24W* record)
	{
		// Reinterprets the record as its storage type without changing the address.
		return (std.StdHudStorage*)record;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsRuHandleNull(int @null, RuHandle* handle)
	{
		if (@null != 0)
		{
			_com_issue_error(E_POINTER);
		}
		return *(void**)handle == null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsLhHandleNull(int @null, NativeBlock017* handle)
	{
		if (@null != 0)
		{
			_com_issue_error(E_POINTER);
		}
		return *(void**)handle == null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsLkHandleNull(int @null, NativeBlock018* handle)
	{
		if (@null != 0)
		{
			_com_issue_error(E_POINTER);
		}
		return *(void**)handle == null;
	}

	internal unsafe static void ReleaseRange(CGiRectangleData** first, CGiRectangleData** last, std.RectangleDataAllocator* allocator)
	{
	}

	internal unsafe static CGiRectangleData** GetPointerIdentity(CGiRectangleData** pointer)
	{
		return pointer;
	}

	internal unsafe static void ReleaseNode(std.RectangleDataAllocator* allocator, CGiRectangleData** pointer)
	{
	}

	internal unsafe static void StoreIfNotNull(std.RectangleDataAllocatorProxy* allocator, CGiRectangleData** pointer, CGiRectangleData** value)
	{
		// A null destination slot is skipped silently. Otherwise the 8-byte pointer held in value
		// is copied into the slot, so value itself must not be null.
		if (pointer != null)
		{
			*(long*)pointer = *(long*)value;
		}
	}

	internal unsafe static void StoreIfNotNullCopy(std.RectangleDataAllocatorProxy* allocator, CGiRectangleData** pointer, CGiRectangleData** value)
	{
		if (pointer != null)
		{
			*(long*)pointer = *(long*)value;
		}
	}

	internal unsafe static CPivotUtils* AssignPivotUtils(CPivotUtils* self, CPivotUtils* other)
	{
		return self;
	}

	internal unsafe static CPivotUtils* CopyAssignPivotUtils(CPivotUtils* self, CPivotUtils* other)
	{
		return self;
	}

	internal unsafe static CContentGraphicsUtils* AssignContentGraphicsUtils(CContentGraphicsUtils* self, CContentGraphicsUtils* other)
	{
		return self;
	}

	internal unsafe static CContentGraphicsUtils* CopyAssignContentGraphicsUtils(CContentGraphicsUtils* self, CContentGraphicsUtils* other)
	{
		return self;
	}

	internal unsafe static Factory.DataObjectTypeEnum GetInsertPointDataType(CInsertPoint* insertPoint)
	{
		return InsertPointDataObjectType;
	}

	internal unsafe static int GetInsertPointTypeCode(CInsertPoint* insertPoint)
	{
		return InsertPointDataTypeCode;
	}

	internal unsafe static CDataObject* CreateInsertPointDataObject(Document* pTargetDocument)
	{
		// The block size of 160 bytes must match what ConstructInsertPoint writes, and the delete
		// call below uses the same size.
		CInsertPoint* memory = (CInsertPoint*)@new(160ul);
		CInsertPoint* insertPoint = null;
		bool constructed = false;
		try
		{
			// When @new returns null, the constructor is skipped, constructed still becomes true,
			// and the method returns null. Nothing is freed in that case.
			if (memory != null)
			{
				insertPoint = ConstructInsertPoint(memory, pTargetDocument);
			}
			constructed = true;
		}
		finally
		{
			// This is reached only if ConstructInsertPoint throws. The raw block is freed, and the
			// exception continues to the caller.
			if (!constructed)
			{
				delete((void*)memory, 160ul);
			}
		}
		return (CDataObject*)insertPoint;
	}

	internal unsafe static int QueryInsertPointFeature(CInsertPoint* insertPoint)
	{
		// The insert point is reinterpreted as a client feature object, so CInsertPoint must begin
		// with that object's layout.
		return QueryClientFeature((CClientFeatureObject*)insertPoint);
	}

	internal unsafe static void ReleaseAtlObject(AtlStringHolder* holder)
	{
		// Releases the holder through the asset-folder-path release routine, which treats the
		// holder as that ATL string type.
		ReleaseAssetFolderPath((ATL.AssetFolderPath*)holder);
	}

	internal unsafe static std.NativeHandle8M* CopyFromSySx(std.NativeBlob24Bytes14* source, std.NativeHandle8M* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal unsafe static std.NativeHandle8AW* CopyFromSySw(std.NativeBlob24Bytes14* source, std.NativeHandle8AW* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal unsafe static void DestroySy(std.NativeBlob24Bytes14* blob)
	{
		TidyBlob14(blob);
	}

	internal unsafe static std.InsertPointAllocator* AsStdTb(std.NativeRecord24M* record)
	{
		return (std.InsertPointAllocator*)record;
	}

	internal unsafe static void ReleaseInsertPoints(std.InsertPointAllocator* allocator, CInsertPoint** pointer, ulong count)
	{
		DeallocateBlock((void*)pointer, count, 8ul);
	}

	internal unsafe static CInsertPoint** GetInsertPointPtr(CInsertPoint** pointer)
	{
		return pointer;
	}

	internal unsafe static void ReleaseInsertPointNode(std.InsertPointAllocator* allocator, CInsertPoint** pointer)
	{
	}

	internal unsafe static CGiNode** GetCGiNodePtr(CGiNode** pointer)
	{
		return pointer;
	}

	internal unsafe static void ReleaseCGiNodeNode(std.GiNodeAllocator* allocator, CGiNode** pointer)
	{
	}

	internal unsafe static void StoreInsertPointIfValid(std.InsertPointAllocatorProxy* allocator, CInsertPoint** pointer, CInsertPoint** value)
	{
		if (pointer != null)
		{
			*(long*)pointer = *(long*)value;
		}
	}

	internal unsafe static void StoreCGiNodeIfValid(std.GiNodeAllocatorProxy* allocator, CGiNode** pointer, CGiNode** value)
	{
		if (pointer != null)
		{
			*(long*)pointer = *(long*)value;
		}
	}

	internal unsafe static Document* GetPointCloudDocument(CPointCloudAccessPointManager* manager)
	{
		// Returns the document pointer stored first in the manager, null included.
		// ResolvePointCloudDocument is the checking variant.
		return *(Document**)manager;
	}

	internal unsafe static Document* ResolvePointCloudDocument(CPointCloudAccessPointManager* manager)
	{
		Document* document = *(Document**)manager;
		if (document == null)
		{
			_com_issue_error(E_POINTER);
		}
		return document;
	}

	internal static void SetPointCloudFlag([MarshalAs(UnmanagedType.U1)] bool bVal)
	{
		// This process-wide static flag is read by HandlePointCloudEvent. While it is false, every
		// point-cloud event returns 0 without any refresh.
		PointCloudEventsEnabled = bVal;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool GetPointCloudFlag()
	{
		return PointCloudEventsEnabled;
	}

	internal unsafe static CPointCloudAccessPointManagers* AssignPointCloudManagers(CPointCloudAccessPointManagers* self, CPointCloudAccessPointManagers* other)
	{
		// The managers object is reinterpreted as the point-cloud map, and the assignment is
		// delegated to AssignStdTree.
		AssignStdTree((std.PointCloudManagerMap*)self, (std.PointCloudManagerMap*)other);
		return self;
	}

	internal unsafe static CPointCloudAccessPointManager* GetPointCloudManagerForDocument(CPointCloudAccessPointManagers* managers, Document* document)
	{
		return FindPointCloudManager(managers, document);
	}

	internal unsafe static void ClearPointCloudManagers(CPointCloudAccessPointManagers* managers)
	{
		ClearPointCloudTree((std.PointCloudManagerMap*)managers);
	}

	internal unsafe static std.NativeRecord8_38* CopyStdTe(std.PointCloudManagerMap* map, std.NativeRecord8_38* target)
	{
		*(long*)target = *(long*)map;
		return target;
	}

	internal unsafe static std.NativeRecord8_64* CopyStdTe(std.PointCloudManagerMap* map, std.NativeRecord8_64* target)
	{
		*(long*)target = *(long*)map;
		return target;
	}

	internal unsafe static void DestroyStdTi(std.NativeBlob24Bytes18* blob)
	{
		TidyBlob18(blob);
	}

	internal unsafe static void ReleasePointCloudNodes(std.PointCloudNodeAllocator* allocator, std.NativeRecord48_96* pointer, ulong count)
	{
		// Tree nodes are freed with an element size of 48 bytes, so a count of 2 describes 96
		// bytes.
		DeallocateBlock((void*)pointer, count, 48ul);
	}

	internal unsafe static std.PointCloudNodeAllocator* AsStdTl(std.PointCloudTreeValue* tree)
	{
		return (std.PointCloudNodeAllocator*)tree;
	}

	internal unsafe static void ReleasePointCloudTree(std.PointCloudTreeValue* tree)
	{
		// Frees one 48-byte node whose address is stored in the first field of the tree value.
		DeallocateBlock(*(void**)tree, 1ul, 48ul);
	}

	internal unsafe static std.PointCloudManagerMap* AssignStdTree(std.PointCloudManagerMap* self, std.PointCloudManagerMap* right)
	{
		// The self-assignment guard is needed because the map is cleared before copying. Without
		// it, assigning a map to itself would clear its own nodes before they could be copied.
		if (self != right)
		{
			ClearPointCloudTree(self);
			// This step runs after the clear and before the copy, so it acts on an empty tree.
			ReleaseTreeAllocator((std.PointCloudTreeValue*)self, (std.PointCloudNodeAllocator*)right);
			std.PointCloudManagerMap._Copy_tag tag = default(std.PointCloudManagerMap._Copy_tag);
			// The copy tag only selects the copying overload of CopyPointCloudTree.
			CopyPointCloudTree(self, right, tag);
		}
		return self;
	}

	internal unsafe static void ReleaseTreeAllocator(std.PointCloudTreeValue* tree, std.PointCloudNodeAllocator* allocator)
	{
	}

	internal unsafe static void ReleaseAccessPointArray(std.AccessPointsAllocator* allocator, CPointCloudAccessPoints** pointer, ulong count)
	{
		DeallocateBlock((void*)pointer, count, 8ul);
	}

	internal unsafe static std.AccessPointsAllocator* AsStdTn(std.NativeRecord24Q* record)
	{
		return (std.AccessPointsAllocator*)record;
	}

	internal unsafe static void ReleaseTreeNode(std.PointCloudTreeValue* tree, std.NativeRecord48_96* node)
	{
		DeallocateBlock((void*)node, 1ul, 48ul);
	}

	internal unsafe static void ReleaseNewTreeNode(std.PointCloudManagerMap* map, std.NativeRecord48_96* newNode)
	{
		DeallocateBlock((void*)newNode, 1ul, 48ul);
	}

	internal unsafe static Factory.DataObjectTypeEnum GetVisibilityDataType(CPointCloudAccessPointVisibilityData* data)
	{
		return VisibilityDataObjectType;
	}

	internal unsafe static int GetVisibilityTypeCode(CPointCloudAccessPointVisibilityData* data)
	{
		return VisibilityDataTypeCode;
	}

	internal unsafe static CDataObject* CreateVisibilityDataObject(Document* pTargetDocument)
	{
		// Same allocate-construct-free pattern as the insert point, with a 64-byte block that
		// delete frees with the same size.
		CPointCloudAccessPointVisibilityData* memory = (CPointCloudAccessPointVisibilityData*)@new(64ul);
		CPointCloudAccessPointVisibilityData* visibilityData = null;
		bool constructed = false;
		try
		{
			if (memory != null)
			{
				visibilityData = ConstructVisibilityData(memory, pTargetDocument);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)memory, 64ul);
			}
		}
		return (CDataObject*)visibilityData;
	}

	internal unsafe static std.NativeHandle8BM* CopyStdTs(std.NativeBlob24Bytes34* source, std.NativeHandle8BM* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal unsafe static Factory.DataObjectTypeEnum GetAccessPointDataType(CPointCloudAccessPoint* accessPoint)
	{
		return AccessPointDataObjectType;
	}

	internal unsafe static int GetAccessPointTypeCode(CPointCloudAccessPoint* accessPoint)
	{
		return AccessPointDataTypeCode;
	}

	internal unsafe static Factory.DataObjectTypeEnum GetAccessPointsDataType(CPointCloudAccessPoints* accessPoints)
	{
		return AccessPointsDataObjectType;
	}

	internal unsafe static int GetAccessPointsTypeCode(CPointCloudAccessPoints* accessPoints)
	{
		return AccessPointsDataTypeCode;
	}

	internal unsafe static CDataObject* CreateAccessPointsDataObject(Document* pTargetDocument)
	{
		// The access-points object uses a 112-byte block, and the same size is passed to delete on
		// failure.
		CPointCloudAccessPoints* memory = (CPointCloudAccessPoints*)@new(112ul);
		CPointCloudAccessPoints* accessPoints = null;
		bool constructed = false;
		try
		{
			if (memory != null)
			{
				accessPoints = ConstructAccessPoints(memory, pTargetDocument);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)memory, 112ul);
			}
		}
		return (CDataObject*)accessPoints;
	}

	internal unsafe static int IsAccessPointsModeSupported(CPointCloudAccessPoints* accessPoints, Factory.OperationModeEnum op)
	{
		// Returns 1 for every operation mode without inspecting the object.
		return 1;
	}

	internal unsafe static int IsAccessPointsEnabled(CPointCloudAccessPoints* accessPoints)
	{
		return 1;
	}

	internal unsafe static int RefreshAccessPointsState(CPointCloudAccessPoints* accessPoints)
	{
		// The update runs first so that the state read afterwards reflects the refreshed access
		// points.
		UpdateAccessPoints(accessPoints);
		return GetAccessPointsState(accessPoints);
	}

	internal unsafe static int GetAccessPointsDefault(CPointCloudAccessPoints* accessPoints)
	{
		// The default query always reports 0.
		return 0;
	}

	internal unsafe static std.NativeRecord8_29* CopyStdTu(std.AccessPointTree* tree, std.NativeRecord8_29* target)
	{
		*(long*)target = *(long*)tree;
		return target;
	}

	internal unsafe static std.NativeRecord8_56* CopyStdTu(std.AccessPointTree* tree, std.NativeRecord8_56* target)
	{
		*(long*)target = *(long*)tree;
		return target;
	}

	internal unsafe static void ReleaseStdUiNodes(std.AccessPointNodeAllocator* allocator, std.NativeRecord48_87* pointer, ulong count)
	{
		DeallocateBlock((void*)pointer, count, 48ul);
	}

	internal unsafe static std.AccessPointNodeAllocator* AsStdUi(std.AccessPointTreeValue* tree)
	{
		return (std.AccessPointNodeAllocator*)tree;
	}

	internal unsafe static void ReleaseStdUjTree(std.AccessPointTreeValue* tree)
	{
		// Frees the single 48-byte node addressed by the tree value's first field, just as the
		// point-cloud tree release does.
		DeallocateBlock(*(void**)tree, 1ul, 48ul);
	}

	internal unsafe static std.AccessPointTree* AssignStdTv(std.AccessPointTree* self, std.AccessPointTree* right)
	{
		// Same guarded clear-then-copy sequence as AssignStdTree, applied to the access-point
		// tree.
		if (self != right)
		{
			ClearAccessPointTree(self);
			ReleaseStdUjAllocator((std.AccessPointTreeValue*)self, (std.AccessPointNodeAllocator*)right);
			std.AccessPointTree._Copy_tag tag = default(std.AccessPointTree._Copy_tag);
			CopyAccessPointTree(self, right, tag);
		}
		return self;
	}

	internal unsafe static void ReleaseStdUjAllocator(std.AccessPointTreeValue* tree, std.AccessPointNodeAllocator* allocator)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsTwHandleNull(int @null, PointCloudComHandle* handle)
	{
		if (@null != 0)
		{
			_com_issue_error(E_POINTER);
		}
		return *(void**)handle == null;
	}

	internal unsafe static void ReleaseStdUjNode(std.AccessPointTreeValue* tree, std.NativeRecord48_87* node)
	{
		DeallocateBlock((void*)node, 1ul, 48ul);
	}

	internal unsafe static void EnableDynamicPromptOverride(CAutoDynamicPromptOverride* overrideObject)
	{
		// Each Enable*, Suppress*, Set* and Disable* helper below applies one fixed value through
		// its setter. That value is 1 or true for the enable helpers, 0 for document-dirty
		// suppression, a named constant for the sketch and view-block settings, and 0 for the
		// remaining four overriders.
		SetDynamicPromptOverride(overrideObject, 1);
	}

	internal unsafe static void EnableSilentOperationOverride(CAutoSilentOperationOverride* overrideObject)
	{
		SetSilentOperationOverride(overrideObject, true);
	}

	internal unsafe static void SuppressDocumentDirty(DocumentDirtySuppressor* suppressor)
	{
		SetDocumentDirtySuppressed(suppressor, 0L);
	}

	internal unsafe static void EnableScreenUpdatingOverride(CAutoScreenUpdatingOverride* overrideObject)
	{
		SetScreenUpdatingOverride(overrideObject, true);
	}

	internal unsafe static void SetSketchCreationOnNewPart(CSketchCreationOnNewPart* overrideObject)
	{
		ApplySketchCreationOnNewPart(overrideObject, NoNewSketchCreation);
	}

	internal unsafe static void SetViewBlockInsertionPoint(CDrawingViewBlockInsertionPointOverrider* overrider)
	{
		ApplyViewBlockInsertionPoint(overrider, DefaultViewBlockInsertionPoint);
	}

	internal unsafe static void DisableConstraintRedundancyAnalysis(CConstraintRedundancyAnalysisOverrider* overrider)
	{
		ApplyConstraintRedundancyAnalysis(overrider, 0);
	}

	internal unsafe static void DisableBackgroundUpdates(CDrawingEnableBackgroundUpdatsOverrider* overrider)
	{
		ApplyBackgroundUpdates(overrider, 0);
	}

	internal unsafe static void DisableMemorySavingMode(CDrawingMemorySavingModeOverrider* overrider)
	{
		ApplyMemorySavingMode(overrider, 0);
	}

	internal unsafe static void SetOldVersionsToKeep(COldVersionsToKeepOverrider* overrider)
	{
		ApplyOldVersionsToKeep(overrider, 0);
	}

	internal unsafe static PutStatusBarText* AssignStatusBarText(PutStatusBarText* self, PutStatusBarText* other)
	{
		return self;
	}

	internal unsafe static CDesignViewLockOverrider* AssignDesignViewLock(CDesignViewLockOverrider* self, CDesignViewLockOverrider* other)
	{
		// The 8-byte value stored at the start of other is passed by value to the handle
		// assignment helper, which updates self.
		AssignDesignViewLockHandle((NativeBlock074*)self, *(long*)other);
		return self;
	}

	internal unsafe static void ReleaseUoAtlObject(AtlObjectHolder* holder)
	{
		ReleaseAssetFolderPath((ATL.AssetFolderPath*)holder);
	}

	/// <summary>
	/// The access-point manager answers its default, enabled, can-run and visibility queries, and
	/// both event-timing checks, with constants and no inspection of state.
	/// </summary>
	internal unsafe static int GetPointCloudAccessPointDefault(CPointCloudAccessPointManager* manager)
	{
		return 0;
	}

	internal unsafe static int IsPointCloudAccessPointEnabled(CPointCloudAccessPointManager* manager)
	{
		return 1;
	}

	internal unsafe static int CanPointCloudAccessPointRun(CPointCloudAccessPointManager* manager)
	{
		return 1;
	}

	internal unsafe static int IsPointCloudAccessPointVisible(CPointCloudAccessPointManager* manager)
	{
		return 1;
	}

	internal unsafe static int IsBeforeEventAllowed(CPointCloudAccessPointManager* manager, EventTimingEnum BeforeOrAfter)
	{
		return 1;
	}

	internal unsafe static int IsAfterEventAllowed(CPointCloudAccessPointManager* manager, EventTimingEnum BeforeOrAfter)
	{
		return 1;
	}

	internal unsafe static int HandlePointCloudEvent(CPointCloudAccessPointManager* manager, Transaction* TransactionObject, NameValueMap* Context, EventTimingEnum BeforeOrAfter, HandlingCodeEnum* HandlingCode)
	{
		// When the static flag is off, the event is ignored and 0 is returned before the timing is
		// examined.
		if (!PointCloudEventsEnabled)
		{
			return 0;
		}
		// A refresh happens only for the AfterEventTiming value; any other timing returns 0
		// without refreshing. Whenever the flag is on, 0 is returned after the refresh check.
		if (BeforeOrAfter == AfterEventTiming)
		{
			RefreshPointCloudAccessPoints(manager);
		}
		return 0;
	}

	internal unsafe static std.NativeHandle8BQ* CopyStdUn(std.NativeBlob24Bytes39* source, std.NativeHandle8BQ* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal unsafe static void DestroyStdUn(std.NativeBlob24Bytes39* blob)
	{
		TidyBlob39(blob);
	}

	internal unsafe static std.NativeHandle8AZ* CopyStdUl(std.NativeBlob24Bytes18* source, std.NativeHandle8AZ* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal unsafe static void ReleaseStdUuArray(std.ComHandleAllocator* allocator, ReleasableHandle* pointer, ulong count)
	{
		// Each handle entry is freed as an 8-byte slot multiplied by count.
		DeallocateBlock((void*)pointer, count, 8ul);
	}

	internal unsafe static std.ComHandleAllocator* AsStdUu(std.NativeRecord24AK* record)
	{
		return (std.ComHandleAllocator*)record;
	}

	internal unsafe static CPointCloudAccessPoints** GetPointCloudAccessPointsPtr(CPointCloudAccessPoints** pointer)
	{
		return pointer;
	}

	internal unsafe static void ReleaseAccessPointsNode(std.AccessPointsAllocator* allocator, CPointCloudAccessPoints** pointer)
	{
	}

	internal unsafe static ReleasableHandle* GetStdTxPtr(ReleasableHandle* pointer)
	{
		return pointer;
	}

	internal unsafe static void ClearStdUuBuffer(std.ComHandleAllocator* allocator, ReleasableHandle* pointer)
	{
		// The buffer is cleared by calling ReleaseHandle on the entry with a zero argument; the
		// allocator is not used.
		ReleaseHandle(pointer, 0u);
	}

	internal unsafe static void StorePointCloudAccessPoints(std.AccessPointsAllocatorProxy* allocator, CPointCloudAccessPoints** pointer, CPointCloudAccessPoints** value)
	{
		if (pointer != null)
		{
			*(long*)pointer = *(long*)value;
		}
	}

	internal unsafe static NativeBlock079* AsFactoryLayerManager(CFactoryLayerManager* layerManager)
	{
		return (NativeBlock079*)layerManager;
	}

	internal unsafe static CLayerUtils* AssignLayerUtils(CLayerUtils* self, CLayerUtils* other)
	{
		return self;
	}

	internal unsafe static CLayerUtils* CopyAssignLayerUtils(CLayerUtils* self, CLayerUtils* other)
	{
		return self;
	}

	internal unsafe static Factory.DataObjectTypeEnum GetSetLayerDataType(CSetLayerData* data)
	{
		return SetLayerDataObjectType;
	}

	internal unsafe static int GetSetLayerTypeCode(CSetLayerData* data)
	{
		return SetLayerDataTypeCode;
	}

	internal unsafe static CDataObject* CreateSetLayerDataObject(Document* pTargetDocument)
	{
		// The layer data object uses a 112-byte block, and the matching size is passed to delete
		// when construction throws.
		CSetLayerData* memory = (CSetLayerData*)@new(112ul);
		CSetLayerData* setLayerData = null;
		bool constructed = false;
		try
		{
			if (memory != null)
			{
				setLayerData = ConstructSetLayerData(memory, pTargetDocument);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)memory, 112ul);
			}
		}
		return (CDataObject*)setLayerData;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LoadSetLayerFromXml(CSetLayerData* data, ITS.CXMLNode* node)
	{
		// Returns true whatever LoadPersistentData does, so callers cannot detect a failed load
		// from this result.
		LoadPersistentData((CPersistentDataObject*)data, node);
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SaveSetLayerToXml(CSetLayerData* data, ITS.CXMLNode* node)
	{
		// Saving also reports true unconditionally after delegating to SavePersistentData.
		SavePersistentData((CPersistentDataObject*)data, node);
		return true;
	}

	internal unsafe static void ReleaseStdVaNodes(std.LayerNodeTreeValue* tree)
	{
		DeallocateBlock(*(void**)tree, 1ul, 48ul);
	}

	internal unsafe static std.NativeRecord8_61* CopyStdVd(std.LayerNodeList* list, std.NativeRecord8_61* target)
	{
		*(long*)target = *(long*)list;
		return target;
	}

	internal unsafe static void ReleaseStdVcArray(std.LayerNodeAllocator* allocator, std.NativeRecord48_92* pointer, ulong count)
	{
		DeallocateBlock((void*)pointer, count, 48ul);
	}

	internal unsafe static std.LayerNodeAllocator* AsStdVf(std.LayerNodeTreeValue* tree)
	{
		return (std.LayerNodeAllocator*)tree;
	}

	internal unsafe static std.NativeRecord8_124* InitializeStdVgNode(std.NativeRecord8_124* iterator, std.NativeRecord48_92* node, std.NativeRecord16A* list)
	{
		*(std.NativeRecord48_92**)iterator = node;
		return iterator;
	}

	internal unsafe static void ResetStdUzNil(std.LayerNodeList* list, std.NilTag tag)
	{
	}

	internal unsafe static void ReleaseStdVaNode(std.LayerNodeTreeValue* tree, std.NativeRecord48_92* node)
	{
		DeallocateBlock((void*)node, 1ul, 48ul);
	}

	internal unsafe static DerivePartUtils* AssignDerivePartUtils(DerivePartUtils* self, DerivePartUtils* other)
	{
		return self;
	}

	internal unsafe static DerivePartUtils* CopyAssignDerivePartUtils(DerivePartUtils* self, DerivePartUtils* other)
	{
		return self;
	}

	internal unsafe static CSimplificationUtility* AssignSimplificationUtility(CSimplificationUtility* self, CSimplificationUtility* other)
	{
		return self;
	}

	internal unsafe static CSimplificationUtility* CopyAssignSimplificationUtility(CSimplificationUtility* self, CSimplificationUtility* other)
	{
		return self;
	}

	internal unsafe static void ResetStdVz(std.ContainerProxy* proxy)
	{
	}

	internal unsafe static void ResetStdWaBxty(std.WideStringValue._Bxty* buffer)
	{
	}

	/// <summary>
	/// Checks its arguments in the manner of memcpy_s and returns 0 on success or an errno code on
	/// failure.
	/// </summary>
	internal unsafe static int SafeMemoryCopy(void* destination, ulong destinationSize, void* source, ulong sourceSize)
	{
		// A zero-length copy succeeds immediately, even when destination or source is null.
		if (sourceSize == 0ul)
		{
			return 0;
		}
		// A null destination with a nonzero size sets errno to EINVAL and returns it. The
		// destination is not cleared first, because there is nothing to clear.
		if (destination == null)
		{
			*_errno() = EINVAL;
			_invalid_parameter_noinfo();
			return EINVAL;
		}
		// The fast path requires a non-null source and enough room. Copying 8 bytes into a 16-byte
		// destination succeeds and returns 0.
		if (source != null && destinationSize >= sourceSize)
		{
			memcpy(destination, source, sourceSize);
			return 0;
		}

		// Clear the destination before reporting the failure.
		memset(destination, 0, destinationSize);
		// A null source takes priority over a size mismatch and reports EINVAL after the
		// destination has been zeroed.
		if (source == null)
		{
			*_errno() = EINVAL;
			_invalid_parameter_noinfo();
			return EINVAL;
		}
		// With a non-null source and destinationSize 4 against sourceSize 8, the 4 bytes are
		// zeroed, errno becomes 34, and ERANGE is returned.
		if (destinationSize < sourceSize)
		{
			*_errno() = ERANGE;
			_invalid_parameter_noinfo();
			return ERANGE;
		}
		return EINVAL;
	}

	internal unsafe static int GetFloorDataNotImplemented(CFactoryFloorData* floorData, Factory.OperationModeEnum mode)
	{
		// Returns the E_NOTIMPL HRESULT for every mode.
		return E_NOTIMPL;
	}

	internal unsafe static CFactoryFloorDefinition.FloorDefinitionType GetRectFloorDefinitionType(CFactoryRectFloorDefinition* definition)
	{
		return RectangularFloorType;
	}

	internal unsafe static CFactoryFloorDefinition.FloorDefinitionType GetCircularFloorDefinitionType(CFactoryCircularFloorDefinition* definition)
	{
		return CircularFloorType;
	}

	internal unsafe static int GetGridDataNotImplemented(CFactoryGridData* gridData, Factory.OperationModeEnum mode)
	{
		return E_NOTIMPL;
	}

	internal unsafe static CFactoryGrid_AttrXMLSerializer* AssignGridAttrSerializer(CFactoryGrid_AttrXMLSerializer* self, CFactoryGrid_AttrXMLSerializer* other)
	{
		return self;
	}

	internal unsafe static CFactoryGrid_AttrXMLSerializer* CopyAssignGridAttrSerializer(CFactoryGrid_AttrXMLSerializer* self, CFactoryGrid_AttrXMLSerializer* other)
	{
		return self;
	}

	internal unsafe static CDwgSettings* InitializeDwgSettings(CDwgSettings* settings)
	{
		// Defaults are loaded into the object in place, and the same pointer is returned.
		LoadDwgSettingsDefaults(settings);
		return settings;
	}

	internal unsafe static void ResetDwgSettings(CDwgSettings* settings)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetDwgAutoInferConnectors(CDwgSettings* settings)
	{
		// The flag lives in the first byte of the settings object. Any nonzero byte reads as true,
		// and SetDwgAutoInferConnectors writes that same byte.
		return *(byte*)settings != 0;
	}

	internal unsafe static void SetDwgAutoInferConnectors(CDwgSettings* settings, [MarshalAs(UnmanagedType.U1)] bool bAutoInferConnectors)
	{
		*(bool*)settings = bAutoInferConnectors;
	}

	internal unsafe static void SetSnapEnabled(CSnapSettings* settings, [MarshalAs(UnmanagedType.U1)] bool bEnable)
	{
		*(bool*)settings = bEnable;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetSnapEnabled(CSnapSettings* settings)
	{
		return *(byte*)settings != 0;
	}

	internal unsafe static ATL.AssetFolderPath* AsDefaultTemplatesAtl(CDefaultTemplatesSettings* settings)
	{
		return (ATL.AssetFolderPath*)settings;
	}

	internal unsafe static void SetDefaultTemplateFileName(CDefaultTemplatesSettings* settings, char* strFileName)
	{
		// A null file name leaves the stored template path unchanged rather than clearing it.
		if (strFileName != null)
		{
			AssignAssetFolderPath((ATL.AssetFolderPath*)settings, strFileName);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetGizmoAbsolute(CGizmoSettings* settings)
	{
		return *(byte*)settings != 0;
	}

	internal unsafe static void SetGizmoAbsolute(CGizmoSettings* settings, [MarshalAs(UnmanagedType.U1)] bool bAbsolute)
	{
		*(bool*)settings = bAbsolute;
	}

	internal unsafe static void ResetFactoryGeneralSettings(CFactoryGeneralSettings* settings)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetEnableVariantParameters(CFactoryGeneralSettings* settings)
	{
		// Reads the first byte, which SetEnableVariantParameters writes.
		return *(byte*)settings != 0;
	}

	internal unsafe static void SetEnableVariantParameters(CFactoryGeneralSettings* settings, [MarshalAs(UnmanagedType.U1)] bool bEnableVariantParameters)
	{
		*(bool*)settings = bEnableVariantParameters;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetRepositionValue(CRepositionSettings* settings)
	{
		return *(byte*)settings != 0;
	}

	internal unsafe static void SetRepositionValue(CRepositionSettings* settings, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)settings = value;
	}

	internal unsafe static CRepositionSettings* CopyAssignRepositionSettings(CRepositionSettings* self, CRepositionSettings* other)
	{
		*(byte*)self = *(byte*)other;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetBomValue(CBOMSettings* settings)
	{
		// Reads the BOM flag from the first byte, where SetBomValue stores it.
		return *(byte*)settings != 0;
	}

	internal unsafe static void SetBomValue(CBOMSettings* settings, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)settings = value;
	}
}
