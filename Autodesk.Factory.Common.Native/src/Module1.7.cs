/*
 * Static helpers for a native component, connector and link model. Handle readers take a pointer
 * from the first 8 bytes of a wrapper and report a null pointer through _com_issue_error. Release
 * helpers destroy and free an owned object, then zero its slot. The Create*DataObject factories
 * allocate a fixed-size block and construct the object for a target document. Manager and instance
 * lookups route documents, definitions and occurrences through the collection from
 * GetComponentManagers. Connector helpers check that both ends are unblocked before preparing and
 * linking, and return the first negative result code they meet.
 */
using std;

internal partial class Module1
{
/// <summary>
/// The stored pointer is zeroed first, so the handle is already cleared even when a nonzero
/// nullValue then reports an error. The same wrapper is returned for chaining.
/// </summary>
unsafe internal static NativeBlock117* ResetHandle(NativeBlock117* a, int nullValue)
    { *(long*)a = 0; if (nullValue != 0) { _com_issue_error(-2147467261); } return a; }
/// <summary>
/// Reads the first 8 bytes of the wrapper as the FileManager pointer. A zero pointer is passed to
/// _com_issue_error rather than being returned.
/// </summary>
unsafe internal static FileManager* ReadFileManager(NativeBlock111* a)
    { FileManager* p = (FileManager*)*(long*)a; if (p == null) { _com_issue_error(-2147467261); } return p;}
/// <summary>
/// Same read-then-check pattern as ReadFileManager, applied to the level-of-detail handle.
/// </summary>
unsafe internal static LevelOfDetailRepresentation* ReadLevelOfDetail(LodHandle* a)
    { LevelOfDetailRepresentation* p = (LevelOfDetailRepresentation*)*(long*)a; if (p == null) { _com_issue_error(-2147467261); } return p; }
/// <summary>
/// A nonzero nullValue is reported before the slot is inspected. Otherwise the result is true when
/// the stored 8-byte value is nonzero.
/// </summary>
unsafe internal static bool HasHandle(NativeBlock082* a, int nullValue)
    { if (nullValue != 0) { _com_issue_error(-2147467261); } bool bReturn = *(long*)a != 0; return bReturn; }
/// <summary>
/// Same check as HasHandle, on a different wrapper type.
/// </summary>
unsafe internal static bool HasValue(NativeBlock083* a, int nullValue)
    { if (nullValue != 0) { _com_issue_error(-2147467261); } bool bReturn = *(long*)a != 0; return bReturn; }
/// <summary>
/// Destroys the object and frees its 16-byte block only when the slot holds a pointer, then zeroes
/// the slot in every case. A second call on the same slot therefore finds 0 and does nothing.
/// </summary>
unsafe internal static void ReleaseComponentManagers(CComponentManagers** pObject)
    { CComponentManagers* a = (CComponentManagers*)*(long*)pObject; if (a != null) { DestroyComponentManagers(a); delete((void*)a, 16UL); } *(long*)pObject = 0; }
/// <summary>
/// Same destroy, free and zero sequence, freeing a 24-byte block.
/// </summary>
unsafe internal static void ReleaseComponents(CComponents** pObject)
    { CComponents* a = (CComponents*)*(long*)pObject; if (a != null) { DestroyComponents(a); delete((void*)a, 24UL); } *(long*)pObject = 0; }
/// <summary>
/// Same release sequence with a 40-byte block.
/// </summary>
unsafe internal static void ReleaseTransactionManager(CTransactionManager** pObject)
    { CTransactionManager* a = (CTransactionManager*)*(long*)pObject; if (a != null) { DestroyTransactionManager(a); delete((void*)a, 40UL); } *(long*)pObject = 0; }
/// <summary>
/// Same release sequence with a 16-byte block.
/// </summary>
unsafe internal static void ReleasePointCloudAccessPointManagers(CPointCloudAccessPointManagers** pObject)
    { CPointCloudAccessPointManagers* a = (CPointCloudAccessPointManagers*)*(long*)pObject; if (a != null) { DestroyPointCloudAccessPointManagers(a); delete((void*)a, 16UL); } *(long*)pObject = 0; }
/// <summary>
/// This is the inverse of HasHandle: after the nullValue check, it is true only when the stored
/// 8-byte value is zero.
/// </summary>
unsafe internal static bool IsHandleNull(int nullValue, NativeBlock002* p)
    { if (nullValue != 0) { _com_issue_error(-2147467261); } bool bReturn = *(long*)p == 0; return bReturn; }
/// <summary>
/// Returns the shared ComponentDataObjectType value; the component pointer is not read.
/// </summary>
unsafe internal static Factory.DataObjectTypeEnum GetComponentDataObjectType(CComponent* a)
    { return ComponentDataObjectType; }
unsafe internal static int GetComponentTypeCode(CComponent* a)
    { return ComponentTypeCode; }
/// <summary>
/// Allocates 216 bytes and constructs a component for the target document in place. Both paths set
/// constructed before leaving the try block, so the finally block frees the raw block only if
/// ConstructComponent throws. A null allocation yields a null result, not an error.
/// </summary>
unsafe internal static CDataObject* CreateComponentDataObject(Document* pTargetDocument)
    { CComponent* ptrReturn; CComponent* a = (CComponent*)@new(216UL); bool constructed = false; try { if (a != null) { ptrReturn = ConstructComponent(a, pTargetDocument); constructed = true; } else { ptrReturn = null; constructed = true; } } finally { if (!constructed) delete((void*)a, 216UL); } return (CDataObject*)ptrReturn; }
unsafe internal static bool CanHandleDocument(NativeBlock079* doc)
    { return CheckDocument(doc); }
/// <summary>
/// Any nonzero 64-bit flag value counts as set. For example, 4 gives true and 0 gives false.
/// </summary>
unsafe internal static bool HasComponentFlag(CComponent* a)
    { bool bReturn = GetComponentFlagValue(a) != 0UL; return bReturn; }
unsafe internal static void FreeAtlString(AtlHandle* a)
    { ReleaseString((ATL.AssetFolderPath*)a); }
/// <summary>
/// The refresh result is not inspected, and 0 is returned after it completes.
/// </summary>
unsafe internal static int RefreshComponent(CComponent* a)
    { RefreshComponentCore(a); return 0; }
/// <summary>
/// Copies only the first 8 bytes of the range into b and returns b. The same one-word copy is used
/// by the other Copy* helpers below.
/// </summary>
unsafe internal static std.NativeHandle8AP* CopyIteratorToAip(std.StdComponentRange* a, std.NativeHandle8AP* b)
    { { *(long*)b = *(long*)a; return b; } }
/// <summary>
/// Same read-then-check pattern as the other handle readers, for transient objects.
/// </summary>
unsafe internal static TransientObjects* GetTransientObjects(TransientHandle* a)
    { TransientObjects* p = (TransientObjects*)*(long*)a; if (p == null) { _com_issue_error(-2147467261); } return p; }
unsafe internal static Factory.DataObjectTypeEnum GetInstanceDataObjectType(CComponentInstance* a)
    { return InstanceDataObjectType; }
unsafe internal static int GetInstanceTypeCode(CComponentInstance* a)
    { return InstanceTypeCode; }
/// <summary>
/// Same allocate, construct or free pattern as CreateComponentDataObject, with a 304-byte block.
/// </summary>
unsafe internal static CDataObject* CreateInstanceDataObject(Document* pTargetDocument)
    { CComponentInstance* ptrReturn; CComponentInstance* a = (CComponentInstance*)@new(304UL); bool constructed = false; try { if (a != null) { ptrReturn = ConstructComponentInstance(a, pTargetDocument); constructed = true; } else { ptrReturn = null; constructed = true; } } finally { if (!constructed) delete((void*)a, 304UL); } return (CDataObject*)ptrReturn; }
unsafe internal static int GetInstanceStatus(CComponentInstance* a)
    { return 0; }
unsafe internal static void ReleaseInstance(CComponentInstance* a)
    { ReleaseInstanceCore(a); }
unsafe internal static int QueryInstanceState(CComponentInstance* a)
    { return QueryInstanceStateCore(a); }
unsafe internal static int QueryInstanceFlags(CComponentInstance* a)
    { return QueryInstanceFlagsCore(a); }
/// <summary>
/// The count is taken only when GetComponent(a, true) yields a component; otherwise it stays 0. The
/// inner call resolves to the two-argument overload, not back to this method.
/// </summary>
unsafe internal static int CountInstanceOccurrences(CComponentInstance* a)
    { int r = 0; CComponent* p = GetComponent(a, true); if (p != null) { r = CountInstanceOccurrences(a, p); }; return r; }
unsafe internal static Framework.CGiNode* FindGiNodeById(CComponentInstance* a, ATL.AssetFolderPath* strObjectId)
    { return null; }
/// <summary>
/// Treats the connector handle's storage as an asset folder path and releases that string.
/// </summary>
unsafe internal static void FreeHandle(ConnectorHandle* a)
    { ReleaseString((ATL.AssetFolderPath*)a); }
/// <summary>
/// Looks the family up by the GUID text in strFamilyId and asks the drawing resource helper whether
/// the family's block has its base point at the view center.
/// </summary>
unsafe internal static bool IsFamilyBasePointAtViewCenter(ATL.AssetFolderPath* strFamilyId)
    { 
		// Empty ids return false before parsing. Any other non-GUID text reaches the Guid
		// constructor, which throws FormatException.
		if( IsEmptyString((ATL.AssetFolderHandle*)strFamilyId))return false;
		string familyId = new string( GetStringChars((ATL.AssetFolderHandle*)strFamilyId));
		// Queries the asset data service by the parsed GUID. No match means null, and the answer
		// is false.
		var familyData = Autodesk.Factory.Core.Main.FactoryCore.AssetDataService.SearchResult(new System.Guid(familyId));
		if(familyData==null)return false;
		bool hasBasePointLookAt=false;
		// Only families whose saved-by version value is below 2 and that have a 2D representation
		// are checked. For example, a version value of 2, or a family without 2D data, returns
		// false without opening any drawing.
		if((int)familyData.SavedByVersionEnum<2&&familyData.Has2DRepresentation)
		{
			// The block name stays empty when the family has no variants or its default variant is
			// null.
			string blockName=string.Empty;
			if(familyData.HasVariants)																 
			{
				var variant=familyData.DefaultVariant;
				if(variant!=null)
				{
					blockName=variant.BlockName;
				}
			}
			// The drawing file path and the chosen block name are handed to the helper, and its
			// answer is returned unchanged.
			hasBasePointLookAt=Autodesk.Factory.AutoCAD.Core.DwgResources.DwgAssetIdentifier.IsAssetBasePointAtViewCenter(familyData.DwgFilePath,blockName);
		}
		return hasBasePointLookAt;
     }
/// <summary>
/// Copies one 8-byte pointer value from a into b and returns b.
/// </summary>
unsafe internal static std.NativeRecord8_36* CopyPointerValue(std.PointerValueSource* a, std.NativeRecord8_36* b)
    { { *(long*)b = *(long*)a; return b; } }
unsafe internal static std.NativeHandle8AQ* CopyContainerIterator(std.NativeBlob24Bytes06* a, std.NativeHandle8AQ* b)
    { { *(long*)b = *(long*)a; return b; } }
unsafe internal static void ClearContainerState(std.NativeBlob24Bytes06* a)
    { ClearContainer(a); }
unsafe internal static std.NativeHandle8H* CopyHandleValueToAiv(std.NativeBlob24Bytes07* a, std.NativeHandle8H* b)
    { { *(long*)b = *(long*)a; return b; } }
unsafe internal static std.NativeHandle8AR* CopyHandleValueToAiu(std.NativeBlob24Bytes07* a, std.NativeHandle8AR* b)
    { { *(long*)b = *(long*)a; return b; } }
/// <summary>
/// Copies the first 8 bytes of the 24-byte blob, the same one-word copy as the iterator helpers.
/// </summary>
unsafe internal static std.NativeHandle8AS* CopyNodeHandle(std.NativeBlob24Bytes08* a, std.NativeHandle8AS* b)
    { { *(long*)b = *(long*)a; return b; } }
unsafe internal static std.NativeHandle8F* CopyIteratorToAiq(std.StdComponentRange* a, std.NativeHandle8F* b)
    { { *(long*)b = *(long*)a; return b; } }
/// <summary>
/// Same read-then-check pattern, for the client feature pointer.
/// </summary>
unsafe internal static ClientFeature* GetClientFeature(NativeBlock027* a)
    { ClientFeature* p = (ClientFeature*)*(long*)a; if (p == null) { _com_issue_error(-2147467261); } return p; }
/// <summary>
/// Stores a GCHandle to the property model as a raw IntPtr in the 8-byte slot. GCHandle.Alloc keeps
/// the managed object reachable until that handle is freed, and GCHandle.FromIntPtr can recover it
/// from the stored value.
/// </summary>
unsafe internal static GcHandleRef* AllocateGcHandle(GcHandleRef* a, Autodesk.Factory.Core.Data.FactoryDataModel.FactoryAssetInstancePropertyModel t)
    { { System.IntPtr p=(System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t); *(long*)a = (long)p; return a; } }
/// <summary>
/// Frees an array of _Count pointers of 8 bytes each. The allocator argument is not consulted.
/// </summary>
unsafe internal static void DeallocateInstanceArray(std.ComponentInstanceAllocator* a, CComponentInstance** _Ptr, ulong _Count)
    { DeallocateMemory((void*)_Ptr, _Count, 8UL); }
/// <summary>
/// Reinterprets the 24-byte record as the allocator pointer, without any copy.
/// </summary>
unsafe internal static std.ComponentInstanceAllocator* AsContainerPointer(std.NativeRecord24F* a)
    { return (std.ComponentInstanceAllocator*)a; }
unsafe internal static void ResetInstanceRange(std.NativeBlob24Bytes06* a, CComponentInstance** _First, CComponentInstance** _Last)
    { }
unsafe internal static CConnectorInstance** GetConnectorInstancePointer(CConnectorInstance** _Ptr)
    { return _Ptr; }
unsafe internal static void ReleaseConnectorRange(std.ConnectorInstanceAllocator* a, CConnectorInstance** _Ptr)
    { }
/// <summary>
/// Moves the instance pointers from _First up to _Last into _Dest, using the blob as the allocator.
/// The returned end pointer is discarded here, unlike in MoveInstancesToDestination.
/// </summary>
unsafe internal static void MoveInstanceRange(std.NativeBlob24Bytes06* a, CComponentInstance** _First, CComponentInstance** _Last, CComponentInstance** _Dest)
    { MoveInstances(_First, _Last, _Dest, (std.ComponentInstanceAllocator*)a); }
unsafe internal static CComponentInstance** GetInstancePointer(CComponentInstance** _Ptr)
    { return _Ptr; }
unsafe internal static void ReleaseInstancePointer(std.ComponentInstanceAllocator* a, CComponentInstance** _Ptr)
    { }
unsafe internal static CConnectorLink** GetLinkPointer(CConnectorLink** _Ptr)
    { return _Ptr; }
unsafe internal static void ReleaseLinkPointer(std.ConnectorLinkAllocator* a, CConnectorLink** _Ptr)
    { }
/// <summary>
/// A null connector gives false. Otherwise the connector's feature name is compared with the
/// handle's characters, and the result is true only when CompareStrings returns 0.
/// </summary>
unsafe internal static bool IsSameConnectorName(ConnectorHandle* a, CConnectorInstance* p)
    { bool bReturn = !(p == null) && CompareStrings(GetFeatureName((CClientFeatureInstance*)p), GetStringChars((ATL.AssetFolderHandle*)a)) == 0; return bReturn; }
unsafe internal static void ResetInstanceBounds(std.NativeBlob24Bytes06* a, CComponentInstance** first, CComponentInstance** last)
    { }
/// <summary>
/// Same move as MoveInstanceRange, but it returns the pointer that MoveInstances reports.
/// </summary>
unsafe internal static CComponentInstance** MoveInstancesToDestination(std.NativeBlob24Bytes06* a, CComponentInstance** _First, CComponentInstance** _Last, CComponentInstance** _Dest)
    { return MoveInstances(_First, _Last, _Dest, (std.ComponentInstanceAllocator*)a); }
/// <summary>
/// Uses the sequential mover instead, with the range reinterpreted as a StdComponentAllocator.
/// </summary>
unsafe internal static CComponentInstance** MoveInstancesInSequence(std.StdComponentRange* a, CComponentInstance** _First, CComponentInstance** _Last, CComponentInstance** _Dest)
    { return MoveInstancesSequential(_First, _Last, _Dest, (std.StdComponentAllocator*)a); }
/// <summary>
/// A null destination slot is skipped. Otherwise the 8-byte pointer held in b is copied into _Ptr.
/// </summary>
unsafe internal static void AssignInstancePointer(std.ComponentInstancePointerAllocator* a, CComponentInstance** _Ptr, CComponentInstance** b)
    { if (_Ptr != null) { *(long*)_Ptr = (*(long*)b); } }
/// <summary>
/// Same null-guarded pointer copy, for connector instances.
/// </summary>
unsafe internal static void AssignConnectorPointer(std.ConnectorInstancePointerAllocator* a, CConnectorInstance** _Ptr, CConnectorInstance** b)
    { if (_Ptr != null) { *(long*)_Ptr = (*(long*)b); } }
/// <summary>
/// Same null-guarded pointer copy, for connector links.
/// </summary>
unsafe internal static void AssignLinkPointer(std.ConnectorLinkPointerAllocator* a, CConnectorLink** _Ptr, CConnectorLink** b)
    { if (_Ptr != null) { *(long*)_Ptr = (*(long*)b); } }
unsafe internal static ZIMUtils* ReturnFirstZimUtils(ZIMUtils* a, ZIMUtils* other)
    { return a; }
unsafe internal static ZIMUtils* SelectZimUtils(ZIMUtils* a, ZIMUtils* other)
    { return a; }
unsafe internal static int GetComponentManagerState(CComponentManager* a)
    { return 0; }
unsafe internal static int GetComponentManagerFlags(CComponentManager* a)
    { return 0; }
/// <summary>
/// The refresh runs inside a using block, so the named operation timer is disposed when the refresh
/// ends, including when it throws.
/// </summary>
unsafe internal static int TimedOpenDocument(CComponentManager* a)
    { using(var timer=new Autodesk.Factory.Core.Misc.OperationTimer("CComponentManager::OnOpenDocument")){ RefreshComponentManager(a); return 0;} }
/// <summary>
/// Clears before refreshing, so the refresh does not run on top of the manager's earlier contents.
/// </summary>
unsafe internal static int HandleDocumentOpened(CComponentManager* a)
    { ClearComponentManager(a); RefreshComponentManager(a); return 0; }
/// <summary>
/// Only refreshes; unlike the open and close handlers, nothing is cleared first.
/// </summary>
unsafe internal static int HandleDocumentChange(CComponentManager* a)
    { RefreshComponentManager(a); return 0; }
/// <summary>
/// Only kBeforeOperation prepares the manager. Every other timing value does nothing and still
/// returns 0.
/// </summary>
unsafe internal static int HandleEventTiming(CComponentManager* a, EventTimingEnum BeforeOrAfter)
    { if (BeforeOrAfter == EventTimingEnum.kBeforeOperation) { PrepareComponentManager(a); } return 0; }
unsafe internal static int HandleEventAfter(CComponentManager* a, EventTimingEnum BeforeOrAfter)
    { return 0; }
unsafe internal static int HandleObjectEdit(IDispatch* EditObject, EventTimingEnum BeforeOrAfter, NameValueMap* Context, HandlingCodeEnum* HandlingCode)
    { return 0; }
/// <summary>
/// Uses the same clear-then-refresh order as HandleDocumentOpened.
/// </summary>
unsafe internal static void HandleDocumentClose(CComponentManager* a)
    { ClearComponentManager(a); RefreshComponentManager(a); }
unsafe internal static void ReleaseAjoHandle(ConfigStringHandle* a)
    { ReleaseString((ATL.AssetFolderPath*)a); }
/// <summary>
/// Reads the occurrence pointer from the handle's first 8 bytes. A null occurrence returns null
/// without a lookup, whereas the readers above report an error.
/// </summary>
unsafe internal static CComponentInstance* FindInstanceByOccurrenceHandle(CComponentManager* a, NativeBlock042* occurrenceHandle)
    { ComponentOccurrence* pCompInst = (ComponentOccurrence*)*(long*)occurrenceHandle; if (pCompInst == null) { return null; } return FindInstanceByOccurrence(a, pCompInst); }
/// <summary>
/// Every manager lookup starts from the GetComponentManagers collection; FindComponentManager is
/// overloaded for documents, definitions and occurrences.
/// </summary>
unsafe internal static CComponentManager* GetComponentManagerForDocument(Document* pDocument)
    { return FindComponentManager(GetComponentManagers(), pDocument); }
/// <summary>
/// Goes through OpenComponentManagerCore on the same collection, instead of the plain lookup.
/// </summary>
unsafe internal static CComponentManager* OpenComponentManager(Document* document)
    { return OpenComponentManagerCore(GetComponentManagers(), document); }
unsafe internal static CComponentManager* GetComponentManagerForDefinition(ComponentDefinition* compDef)
    { return FindComponentManager(GetComponentManagers(), compDef); }
unsafe internal static CComponentManager* GetComponentManagerForOccurrence(ComponentOccurrence* compOcc)
    { return FindComponentManager(GetComponentManagers(), compOcc); }
/// <summary>
/// Finds the manager owning the occurrence, then the instance inside it. The result is null when no
/// manager owns the occurrence.
/// </summary>
unsafe internal static CComponentInstance* FindInstanceForOccurrence(ComponentOccurrence* compOcc)
    { CComponentManager* compMgr = FindComponentManager(GetComponentManagers(), compOcc); if (compMgr != null) { return FindInstanceByOccurrence(compMgr, compOcc); } return null; }
unsafe internal static void ResetComponentManager(CComponentManager* a)
    { ClearComponentManager(a); ClearComponentManager(a); RefreshComponentManager(a); }
/// <summary>
/// Writes the same value to both shared static flags, so they agree after every call. The
/// suppressor pointer itself is not used.
/// </summary>
unsafe internal static void SetEventListenSuppression(CMEventListenSuppressor* a, bool bListen)
    { EventListenEnabled = bListen; SuppressorListenEnabled = bListen; }
unsafe internal static void ClearListenerState(std.NativeBlob24Bytes31* a)
    { ClearListener(a); }
/// <summary>
/// Same read-then-check pattern, for the attribute set.
/// </summary>
unsafe internal static AttributeSet* GetAttributeSet(NativeBlock009* a)
    { AttributeSet* p = (AttributeSet*)*(long*)a; if (p == null) { _com_issue_error(-2147467261); } return p; }
/// <summary>
/// Same nullValue check and nonzero test as HasHandle, on an interface handle.
/// </summary>
unsafe internal static bool IsHandleNotNull(InterfaceHandle* a, int nullValue)
    { if (nullValue != 0) { _com_issue_error(-2147467261); } bool bReturn = *(long*)a != 0; return bReturn; }
/// <summary>
/// Stores the address b itself, not the value it points to, in the 8-byte slot.
/// </summary>
unsafe internal static std.NativeBlob8Bytes10* AssignHandleRef(std.NativeBlob8Bytes10* a, NativeBlock042* b)
    { { SetHandleRef(a, b); return a; } }
unsafe internal static std.NativeBlob8Bytes10* SetHandleRef(std.NativeBlob8Bytes10* a, NativeBlock042* _This_arg)
    { *(long*)a = (long)_This_arg; return a; }
unsafe internal static void ResetEventSink(CComponentManagerEventSink* a)
    { }
unsafe internal static void OnInstanceEvent(CComponentManagerEventSink* a, CComponentInstance* pCompInst)
    { }
unsafe internal static void OnInstanceEventWithTransaction(CComponentManagerEventSink* a, CComponentInstance* pCompInst, bool useTransaction)
    { }
unsafe internal static void FlushEventSink(CComponentManagerEventSink* a)
    { }
/// <summary>
/// Stores the address of the int, not its value, via SetIntRef.
/// </summary>
unsafe internal static std.NativeBlob8Bytes12* AssignIntRef(std.NativeBlob8Bytes12* a, int* b)
    { { SetIntRef(a, b); return a; } }
unsafe internal static std.NativeBlob8Bytes12* SetIntRef(std.NativeBlob8Bytes12* a, int* _This_arg)
    { *(long*)a = (long)_This_arg; return a; }
/// <summary>
/// Frees one 48-byte node; the list argument is not used.
/// </summary>
unsafe internal static void DeallocateNode(std.NodeList* a, std.NativeRecord48_101* _Newnode)
    { DeallocateMemory((void*)_Newnode, 1UL, 48UL); }
unsafe internal static int GetConnectorImpState(CConnectorImp* a)
    { return 0; }
unsafe internal static int GetConnectorImpFlags(CConnectorImp* a)
    { return 0; }
unsafe internal static bool IsConnectorImpEnabled(CConnectorImp* a)
    { return true; }
unsafe internal static int LoadConnectorImpXml(CConnectorImp* a, ITS.CXMLNode* node, bool isScript)
    { return 0; }
unsafe internal static int SaveConnectorImpXml(CConnectorImp* a, ITS.CXMLNode* node, bool isScript)
    { return 0; }
unsafe internal static int GetConnectorImpCount(CConnectorImp* a)
    { return 0; }
unsafe internal static bool IsConnectorImpLocked(CConnectorImp* a)
    { return false; }
unsafe internal static bool IsConnectorImpHidden(CConnectorImp* a)
    { return false; }
unsafe internal static int GetConnectorImpIndex(CConnectorImp* a)
    { return 0; }
unsafe internal static Factory.DataObjectTypeEnum GetConnectorDataObjectType(CConnector* a)
    { return ConnectorDataObjectType; }
unsafe internal static int GetConnectorTypeCode(CConnector* a)
    { return ConnectorTypeCode; }
/// <summary>
/// Same allocate, construct or free pattern, with a 152-byte block for a connector.
/// </summary>
unsafe internal static CDataObject* CreateConnectorDataObject(Document* pTargetDocument)
    { CConnector* ptrReturn; CConnector* a = (CConnector*)@new(152UL); bool constructed = false; try { if (a != null) { ptrReturn = ConstructConnector(a, pTargetDocument); constructed = true; } else { ptrReturn = null; constructed = true; } } finally { if (!constructed) delete((void*)a, 152UL); } return (CDataObject*)ptrReturn; }
/// <summary>
/// Releases through the client-feature base by viewing the connector as a CClientFeatureObject, and
/// reports 0.
/// </summary>
unsafe internal static int ReleaseConnectorFeature(CConnector* a)
    { ReleaseClientFeature((CClientFeatureObject*)a); return 0; }
unsafe internal static int GetConnectorMode(CConnector* a)
    { return 0; }
unsafe internal static bool CanInferGeometry(CGeometricInference* a, CGeometricInferenceInputs* inputs)
    { return false; }
/// <summary>
/// Each inference class reports its own fixed _GeometricInferenceType value from this group of
/// getters. The instance pointer is never read.
/// </summary>
unsafe internal static _GeometricInferenceType GetBaseInferenceType(CGeometricInference* a)
    { return _GeometricInferenceType._kIncidencePoint; }
unsafe internal static _GeometricInferenceType GetOrientationInferenceType(COrientationInference* a)
    { return _GeometricInferenceType._kIncidenceOrientation; }
unsafe internal static _GeometricInferenceType GetRectangleInferenceType(COrientationInferenceRectangle* a)
    { return _GeometricInferenceType._kIncidenceOrientationRectangle; }
unsafe internal static _GeometricInferenceType GetOvalInferenceType(COrientationInferenceOval* a)
    { return _GeometricInferenceType._kIncidenceOrientationOval; }
unsafe internal static _GeometricInferenceType GetCircleInferenceType(COrientationInferenceCircle* a)
    { return _GeometricInferenceType._kIncidenceOrientationCircle; }
unsafe internal static _GeometricInferenceType GetRegularPolygonInferenceType(COrientationInferenceRegularPolygon* a)
    { return _GeometricInferenceType._kIncidenceOrientationRegularPolygon; }
unsafe internal static _GeometricInferenceType GetLineMiddleInferenceType(COrientationInferenceLineMiddle* a)
    { return _GeometricInferenceType._kIncidenceOrientationLineMiddle; }
unsafe internal static _GeometricInferenceType GetPointInferenceType(COrientationInferencePoint* a)
    { return _GeometricInferenceType._kIncidenceOrientationPoint; }
unsafe internal static _GeometricInferenceType GetEllipseInferenceType(COrientationInferenceEllipse* a)
    { return _GeometricInferenceType._kIncidenceOrientationEllipse; }
unsafe internal static _GeometricInferenceType GetPoint3dInferenceType(CPoint3dInference* a)
    { return _GeometricInferenceType._kIncidencePoint3d; }
unsafe internal static _GeometricInferenceType GetPoint3dLineStartInferenceType(CPoint3dInferenceLineStart* a)
    { return _GeometricInferenceType._kIncidencePoint3dLineStart; }
unsafe internal static _GeometricInferenceType GetPoint3dLineMiddleInferenceType(CPoint3dInferenceLineMiddle* a)
    { return _GeometricInferenceType._kIncidencePoint3dLineMiddle; }
unsafe internal static _GeometricInferenceType GetPoint3dLineEndInferenceType(CPoint3dInferenceLineEnd* a)
    { return _GeometricInferenceType._kIncidencePoint3dLineEnd; }
unsafe internal static _GeometricInferenceType GetEdgeLoopsInferenceType(CEdgeLoopsInference* a)
    { return _GeometricInferenceType._kIncidenceEdgeLoops; }
unsafe internal static _GeometricInferenceType GetPlannerEdgeLoopsInferenceType(CPlannerEdgeLoopsInference* a)
    { return _GeometricInferenceType._kIncidencePlannerEdgeLoops; }
unsafe internal static Framework.FwValue* ReturnFirstFwValue(Framework.FwValue* a, Framework.FwValue* other)
    { return a; }
unsafe internal static Framework.FwValue* SelectFirstFwValue(Framework.FwValue* a, Framework.FwValue* other)
    { return a; }
/// <summary>
/// Copies only the inference container part, viewing both managers as std.InferenceContainer, and
/// returns the target for chaining.
/// </summary>
unsafe internal static CGeometricInferencingManager* CopyInferencingManager(CGeometricInferencingManager* a, CGeometricInferencingManager* other)
    { CopyInferenceContainer((std.InferenceContainer*)a, (std.InferenceContainer*)other); return a; }
/// <summary>
/// Moves the inference container part from other into a, in the same way, and returns a.
/// </summary>
unsafe internal static CGeometricInferencingManager* MoveInferencingManager(CGeometricInferencingManager* a, CGeometricInferencingManager* other)
    { MoveInferenceContainer((std.InferenceContainer*)a, (std.InferenceContainer*)other); return a; }
/// <summary>
/// Each of these four getters asks GetFaceEdgeFrame for exactly one of origin, X, Y and Z, passing
/// null for the rest. For example, GetFaceEdgeDirectionY fills only the third out slot. The frame
/// call's result code is returned unchanged.
/// </summary>
unsafe internal static int GetFaceEdgeOrigin(CConnectorFaceEdgeImp* a, Point** ppOrign)
    { return GetFaceEdgeFrame(a, ppOrign, null, null, null); }
unsafe internal static int GetFaceEdgeDirectionX(CConnectorFaceEdgeImp* a, UnitVector** ppDirX)
    { return GetFaceEdgeFrame(a, null, ppDirX, null, null); }
unsafe internal static int GetFaceEdgeDirectionY(CConnectorFaceEdgeImp* a, UnitVector** ppDirY)
    { return GetFaceEdgeFrame(a, null, null, ppDirY, null); }
unsafe internal static int GetFaceEdgeDirectionZ(CConnectorFaceEdgeImp* a, UnitVector** ppDirZ)
    { return GetFaceEdgeFrame(a, null, null, null, ppDirZ); }
unsafe internal static int GetFaceEdgeState(CConnectorFaceEdgeImp* a)
    { return 0; }
/// <summary>
/// A null vector here is raised through ThrowOnHResultFailure with its own code, not through
/// _com_issue_error like the other readers.
/// </summary>
unsafe internal static Vector* GetVectorFromHandle(ATL.VectorHandle* a)
    { Vector* p = (Vector*)*(long*)a; if (p == null) { ThrowOnHResultFailure(-2147467259); } return p; }
unsafe internal static Framework.FwValue* GetFwValue(Framework.FwValue* a)
    { return a; }
unsafe internal static void ResetPointerState(std.NativeBlob24Bytes21* a)
    { ResetPointer(a); }
unsafe internal static void ReleaseNodeBuffer(std.NodeBuffer* a)
    { }
unsafe internal static void ReleaseNodeChain(std.NodeChain* a)
    { }
unsafe internal static void ReleaseIterator(std.EdgeLoopIterator* a)
    { }
/// <summary>
/// Frees the single 16-byte block the holder points to, then zeroes the pointer so the holder no
/// longer refers to freed memory.
/// </summary>
unsafe internal static void DeallocateBuffer(std.BufferHolder* a)
    { DeallocateMemory((void*)*(long*)a, 1UL, 16UL); *(long*)a = 0; }
/// <summary>
/// Frees an array of _Count edge-loop pointers of 8 bytes each; the allocator is not read.
/// </summary>
unsafe internal static void DeallocateEdgeLoops(std.EdgeLoopAllocator* a, EdgeLoop** _Ptr, ulong _Count)
    { DeallocateMemory((void*)_Ptr, _Count, 8UL); }
unsafe internal static std.EdgeLoopAllocator* AsEdgeLoopsPointer(std.NativeRecord24T* a)
    { return (std.EdgeLoopAllocator*)a; }
unsafe internal static void ResetContainerBase(std._Container_base12* a)
    { }
unsafe internal static void ResetIteratorBase(std._Iterator_base12* a)
    { }
unsafe internal static Factory.DataObjectTypeEnum GetConnectorInstanceDataObjectType(CConnectorInstance* a)
    { return ConnectorInstanceDataObjectType; }
unsafe internal static int GetConnectorInstanceTypeCode(CConnectorInstance* a)
    { return ConnectorInstanceTypeCode; }
/// <summary>
/// An invalid XML node returns a negative code before the base client-feature loader runs.
/// Otherwise the base loader's result is passed through.
/// </summary>
unsafe internal static int LoadConnectorInstanceXml(CConnectorInstance* a, ITS.CXMLNode* node, bool isScript)
    { if (!IsValidNode(node)) { return -2147024809; } return LoadClientFeatureInstanceXml((CClientFeatureInstance*)a, node, isScript); }
/// <summary>
/// Same node check as loading, then defers to the base client-feature save.
/// </summary>
unsafe internal static int SaveConnectorInstanceXml(CConnectorInstance* a, ITS.CXMLNode* node, bool isScript)
    { if (!IsValidNode(node)) { return -2147024809; } return SaveClientFeatureInstanceXml((CClientFeatureInstance*)a, node, isScript); }
/// <summary>
/// A null pConnector gives false. Otherwise the result is true when both connectors report the same
/// owning component instance pointer.
/// </summary>
unsafe internal static bool IsConnectedToSameComponent(CConnectorInstance* a, CConnectorInstance* pConnector)
    { if (pConnector != null) { bool bReturn = GetOwnerComponentInstance((CClientFeatureInstance*)pConnector) == GetOwnerComponentInstance((CClientFeatureInstance*)a); return bReturn; } return false; }
/// <summary>
/// Both connectors must be unblocked; otherwise a negative code is returned and neither is touched.
/// </summary>
unsafe internal static int ConnectConnectorInstances(CConnectorInstance* a, CConnectorInstance* other, bool bRunMachineKit, bool bAutoLink)
    { 
        if (!IsConnectorBlocked(a) && !IsConnectorBlocked(other)) 
        { 
            // Preparation gets the machine-kit flag and runs before linking. A negative result
            // returns at once, so a failed preparation never links.
            int hr=PrepareConnection(a, other, bRunMachineKit); 
            if (hr<0) return hr;
            int hr2=LinkConnectors(a, other, false, null); 
            if (hr2<0) return hr2;
            // The owner of a is auto-linked only after both steps succeed, and only when bAutoLink
            // is set.
            if(bAutoLink)AutoLinkComponent(GetOwnerComponentInstance((CClientFeatureInstance*)a));            
        return 0; 
        } 
        return -2147467259; 
    }
unsafe internal static int ConnectConnectorInstancesCascading(CConnectorInstance* a, CConnectorInstance* other, std.NativeBlob24Bytes20* vecSelfComponents, bool bRunMachineKit, bool bCascading)
    { 
        // Blocked connectors are rejected with the same negative code as in
        // ConnectConnectorInstances.
        if (!IsConnectorBlocked(a) && !IsConnectorBlocked(other)) 
        { 
            if(bRunMachineKit)
            {
            if(bCascading)
            {
                ConnectConnectorInstancesWithSelf(a, other);
            }
            else
            {
                ConnectConnectorInstancesWithSelf(a, other);
            }
            } 
            // Calls the three-argument overload with false, not this five-argument method. Any
            // non-negative result collapses to 0; for example, 1 becomes 0 and -5 stays -5.
            int hr=ConnectConnectorInstancesCascading(a, other, false); 
            return hr>=0?0:hr; 
        } 
        return -2147467259; 
    }
unsafe internal static int ConnectConnectorInstancesWithSelf(CConnectorInstance* a, CConnectorInstance* other, std.NativeBlob24Bytes20* vecSelfComponents)
    { return ConnectConnectorInstancesWithSelf(a, other); }
/// <summary>
/// A null target and a target other than GetConnectedTarget(a, false) are rejected with two
/// different negative codes. Only a matching target proceeds to ConnectConnectorInstances, with the
/// machine kit off.
/// </summary>
unsafe internal static int ConnectConnectorInstanceToTarget(CConnectorInstance* a, CConnectorInstance* pTarget, bool bAutoLink)
    { if (pTarget == null) { return -2147024809; } if (GetConnectedTarget(a, false) != pTarget) { return -2147467259; } return ConnectConnectorInstances(a, pTarget, false, bAutoLink); }
/// <summary>
/// False for a null target. Otherwise the result is plain pointer equality with the current
/// connected target.
/// </summary>
unsafe internal static bool IsConnectedToTarget(CConnectorInstance* a, CConnectorInstance* pTarget)
    { if (pTarget == null) { return false; } bool bReturn = GetConnectedTarget(a, false) == pTarget; return bReturn; }
unsafe internal static void SetConnectorInstanceVisible(CConnectorInstance* a, bool bVisible)
    { }
unsafe internal static bool IsConnectorInstanceEnabled(CConnectorInstance* a)
    { return true; }
unsafe internal static void ResetConnectorInstance(CConnectorInstance* a)
    { }
unsafe internal static void FreeStringHandle(std.ObjectIdStringHandle* a)
    { ReleaseString((ATL.AssetFolderPath*)a); }
unsafe internal static std.NativeHandle8Q* CopySelfComponentsIterator(std.NativeBlob24Bytes20* a, std.NativeHandle8Q* b)
    { { *(long*)b = *(long*)a; return b; } }
/// <summary>
/// Same nullValue check and nonzero test as HasHandle.
/// </summary>
unsafe internal static bool HasNonNullValue(NativeBlock043* a, int nullValue)
    { if (nullValue != 0) { _com_issue_error(-2147467261); } bool bReturn = *(long*)a != 0; return bReturn; }
/// <summary>
/// A default input_iterator_tag selects the ComputeDistance overload for that iterator category.
/// </summary>
internal static long GetRangeDistance(std.NativeRecord8_48 _First, std.NativeRecord8_48 _Last)
    { std.input_iterator_tag _Iter_cat = default(std.input_iterator_tag); return ComputeDistance(_First, _Last, _Iter_cat); }
unsafe internal static Factory.DataObjectTypeEnum GetLinkDataObjectType(CConnectorLink* a)
    { return LinkDataObjectType; }
unsafe internal static int GetLinkTypeCode(CConnectorLink* a)
    { return LinkTypeCode; }
/// <summary>
/// Same allocate, construct or free pattern, with a 184-byte block for a link.
/// </summary>
unsafe internal static CDataObject* CreateLinkDataObject(Document* pTargetDocument)
    { CConnectorLink* ptrReturn; CConnectorLink* a = (CConnectorLink*)@new(184UL); bool constructed = false; try { if (a != null) { ptrReturn = ConstructConnectorLink(a, pTargetDocument); constructed = true; } else { ptrReturn = null; constructed = true; } } finally { if (!constructed) delete((void*)a, 184UL); } return (CDataObject*)ptrReturn; }
unsafe internal static int ReleaseLinkFeature(CConnectorLink* a)
    { ReleaseClientFeature((CClientFeatureObject*)a); return 0; }
unsafe internal static int GetLinkCount(CConnectorLink* a)
    { return 0; }
/// <summary>
/// Returns the connector at the opposite end from the one matching strId, and null unless both ends
/// are set. The second end is tested first, so if both ends match, the first connector is returned.
/// </summary>
unsafe internal static CConnectorInstance* FindConnectorInstanceById(CConnectorLink* a, ATL.AssetFolderPath* strId)
    { CConnectorInstance* firstConnector = GetFirstConnector(a); CConnectorInstance* secondConnector = GetSecondConnector(a);if (firstConnector != null && secondConnector != null) { if (HasConnectorId(secondConnector, strId)) return firstConnector; if (HasConnectorId(firstConnector, strId)) return secondConnector; } return null; }
/// <summary>
/// Null when the first end is unset; otherwise the owning component instance of that connector.
/// </summary>
unsafe internal static CComponentInstance* GetFirstConnectedComponent(CConnectorLink* a)
    { CConnectorInstance* p = GetFirstConnector(a); if (p != null) { return GetOwnerComponentInstance((CClientFeatureInstance*)p); } return null; }
unsafe internal static CComponentInstance* GetSecondConnectedComponent(CConnectorLink* a)
    { CConnectorInstance* p = GetSecondConnector(a); if (p != null) { return GetOwnerComponentInstance((CClientFeatureInstance*)p); } return null; }
/// <summary>
/// Because FindConnectorInstanceById returns the opposite end, this yields the component on the
/// other side of the link from strId.
/// </summary>
unsafe internal static CComponentInstance* FindConnectedComponentById(CConnectorLink* a, ATL.AssetFolderPath* strId)
    { CConnectorInstance* p = FindConnectorInstanceById(a, strId); if (p != null) { return GetOwnerComponentInstance((CClientFeatureInstance*)p); } return null; }
/// <summary>
/// Both out pointers must be non-null, or an argument error code is returned. Each end that exists
/// is queried in turn, and any failure becomes one generic negative code. A missing end leaves its
/// out pointer untouched. The result is the last query's code, or 0 when neither end exists.
/// </summary>
unsafe internal static int GetLinkLocations(CConnectorLink* a, Point** ppFirstLocation, Point** ppSecondLocation)
    { if (ppFirstLocation != null && ppSecondLocation != null) { int hr = 0; CConnectorInstance* firstConnector = GetFirstConnector(a); if (firstConnector != null) { hr = GetConnectorLocation(firstConnector, ppFirstLocation); if (hr < 0) { return -2147467259; } } CConnectorInstance* secondConnector = GetSecondConnector(a); if (secondConnector != null) { hr = GetConnectorLocation(secondConnector, ppSecondLocation); if (hr < 0) { return -2147467259; } } return hr; } return -2147024809; }
/// <summary>
/// Same rules as GetLinkLocations, but it also requires a non-null view and fills 2D positions in
/// that view.
/// </summary>
unsafe internal static int GetLinkLocationsInView(CConnectorLink* a, View* pView, Point2d** ppFirstLocation, Point2d** ppSecondLocation)
    { if (pView != null && ppFirstLocation != null && ppSecondLocation != null) { int hr = 0; CConnectorInstance* firstConnector = GetFirstConnector(a); if (firstConnector != null) { hr = GetConnectorLocationInView(firstConnector, pView, ppFirstLocation); if (hr < 0) { return -2147467259; } } CConnectorInstance* secondConnector = GetSecondConnector(a); if (secondConnector != null) { hr = GetConnectorLocationInView(secondConnector, pView, ppSecondLocation); if (hr < 0) { return -2147467259; } } return hr; } return -2147024809; }
}
