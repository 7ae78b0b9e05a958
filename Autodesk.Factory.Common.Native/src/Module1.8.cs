/*
 * Native-interop helpers that connect raw native records to managed code. They cover several
 * areas: connector-link distance queries, data-object creation and registration, handling of the
 * migration event, product-version comparisons, the settings singleton, snap-group toggles, slots
 * that hold managed objects, an external model-creator process, and parsing of derived-component
 * option names. Most methods take raw pointers and either forward to another helper or read and
 * write the first 1, 4 or 8 bytes of the pointed-to record. Errors come back as HRESULT-style
 * ints, where 0 means success and negative means failure, or they are raised through
 * _com_issue_error when a pointer slot is zero. Shared state lives in two statics:
 * globalSettingsInstance, which is created lazily, and the bMeasuring flag.
 */
using System;
using System.Runtime.InteropServices;
using ITS;

internal partial class Module1
{
    /// <summary>
    /// Finds both ends of the link and hands them to GetConnectorInstanceDistance, which fills
    /// dist. If either end is missing, dist is not written and a negative failure code is returned,
    /// so callers must check the result before reading dist.
    /// </summary>
    internal static unsafe int GetConnectorDistance(CConnectorLink* pThis, double* dist)
    {
        CConnectorInstance* pSourceConnectorInst = GetSourceConnectorInstance(pThis);
        CConnectorInstance* pDestConnectorInst = GetDestinationConnectorInstance(pThis);

        if (pSourceConnectorInst != null && pDestConnectorInst != null)
        {
            return GetConnectorInstanceDistance(pSourceConnectorInst, pDestConnectorInst, dist);
        }
        // This is the same failure code that GetConnectorDistanceInView returns for a missing end.
        // IsMissingInstance reports the same condition without computing anything.
        return unchecked((int)0x80004005);
    }

    /// <summary>
    /// View-dependent variant. A null view is rejected before the link ends are looked up, and it
    /// gets a different failure code from the missing-end case, so a caller can tell the two causes
    /// apart.
    /// </summary>
    internal static unsafe int GetConnectorDistanceInView(CConnectorLink* pThis, View* pView, double* dist)
    {
        // A null pThis is not checked here; only the view is checked.
        if (pView == null)
        {
            return unchecked((int)0x80070057);
        }

        CConnectorInstance* pSourceConnectorInst = GetSourceConnectorInstance(pThis);
        CConnectorInstance* pDestConnectorInst = GetDestinationConnectorInstance(pThis);

        if (pSourceConnectorInst != null && pDestConnectorInst != null)
        {
            return GetConnectorInstanceDistanceInView(pSourceConnectorInst, pView, pDestConnectorInst, dist);
        }
        return unchecked((int)0x80004005);
    }

    /// <summary>
    /// Uses the same pair of null checks as the two distance methods. The result is marshalled as a
    /// one-byte bool for native callers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasBothInstances(CConnectorLink* pThis)
    {
        CConnectorInstance* pSourceConnectorInst = GetSourceConnectorInstance(pThis);
        CConnectorInstance* pDestConnectorInst = GetDestinationConnectorInstance(pThis);
        return pSourceConnectorInst != null && pDestConnectorInst != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsMissingInstance(CConnectorLink* pThis)
    {
        // Exact negation of HasBothInstances, so for a given link exactly one of the two is true.
        return !Module1.HasBothInstances(pThis);
    }

    internal static unsafe void SetConnectorVisible(CConnectorLink* pThis, int bVisible)
    {
    }

    internal static unsafe int GetLinkCount2(CConnectorLink* pThis)
    {
        return 1;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetDataObjectType(CConnectorLinks* pThis)
    {
        return ConnectorLinksDataType;
    }

    internal static unsafe int GetLinksKind(CConnectorLinks* pThis)
    {
        return ConnectorLinksVersion;
    }

    /// <summary>
    /// Allocates 224 bytes of native memory and constructs the links object in place for the target
    /// document. If allocation yields null, the result is null and nothing is freed. If the
    /// constructor throws, the finally block frees the raw block before the exception leaves. Once
    /// construction returns, the caller owns the object as a CDataObject pointer.
    /// </summary>
    internal static unsafe CDataObject* CreateConnectorLinksData(Document* pTargetDocument)
    {
        CConnectorLinks* confl = (CConnectorLinks*)AllocateNative(224UL);
        bool constructed = false;
        CConnectorLinks* created;
        try
        {
            if (confl != null)
            {
                created = ConstructConnectorLinks(confl, pTargetDocument);
            }
            else
            {
                created = null;
            }
            // This flag is set only after the constructor returns. The finally block uses it to
            // tell a thrown constructor apart from a normal exit.
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                // The size passed here must match the 224 bytes requested above.
                FreeNative((void*)confl, 224UL);
            }
        }
        return (CDataObject*)created;
    }

    /// <summary>
    /// Both release helpers reinterpret their record as an AssetFolderPath and release it through
    /// ReleasePath, so they rely on both record types starting with that path layout.
    /// </summary>
    internal static unsafe void ReleaseAqHandle(std.PathHandleRecord* a)
    {
        ReleasePath((ATL.AssetFolderPath*)a);
    }

    internal static unsafe void ReleaseAqPointer(PathPointerRecord* a)
    {
        ReleasePath((ATL.AssetFolderPath*)a);
    }

    internal static unsafe void ClearConnectorLinks(CConnectorLinks* pThis, CComponentInstance* pInst)
    {
    }

    /// <summary>
    /// Copies the first 8 bytes of the source into the destination and returns the destination, so
    /// calls can be chained. Every Copy*Value helper in this file follows the same pattern.
    /// </summary>
    internal static unsafe std.NativeRecord8_16* CopyAkpValue(std.NodeIteratorSource* a, std.NativeRecord8_16* b)
    {
        *(long*)(b) = *(long*)(a);
        return b;
    }

    internal static unsafe std.NativeRecord8_23* CopyIhValue(std.MapIteratorSource* a, std.NativeRecord8_23* b)
    {
        *(long*)(b) = *(long*)(a);
        return b;
    }

    /// <summary>
    /// Reads the node pointer stored in the record's first 8 bytes and frees one 40-byte element.
    /// FreeNodeBlock and FreeNodeSingle use the same 40-byte element size, and it has to match the
    /// size used when the nodes were allocated.
    /// </summary>
    internal static unsafe void FreeAkxNode(std.NativeRecord16_10* a)
    {
        DeallocateElements((void*)(*(long*)(a)), 1UL, 40UL);
        return;
    }

    internal static unsafe void FreeNodeBlock(std.NodeAllocator40* a, std.NativeRecord40_74* _Ptr, ulong _Count)
    {
        DeallocateElements((void*)(_Ptr), _Count, 40UL);
        return;
    }

    /// <summary>
    /// A pure pointer reinterpretation: the record and its allocator share an address, and nothing
    /// is copied.
    /// </summary>
    internal static unsafe std.NodeAllocator40* CastToAlb(std.NativeRecord16_10* a)
    {
        return (std.NodeAllocator40*)(a);
    }

    /// <summary>
    /// Passes a default input_iterator_tag to DistanceByTag so the range is measured with
    /// input-iterator semantics.
    /// </summary>
    internal static long CountInputRange(std.NativeRecord8_49 _First, std.NativeRecord8_49 _Last)
    {
        std.input_iterator_tag input_iterator_tag = default(std.input_iterator_tag);
        return DistanceByTag(_First, _Last, input_iterator_tag);
    }

    internal static unsafe void NoOpAkt(std.NodeIteratorSource* a, std.NilTag A_0)
    {
        return;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullLink(NativeBlock027* a, int @null)
    {
        if(@null != 0)
        {
            // Every pointer guard in this file passes this same code to _com_issue_error.
            _com_issue_error(-2147467261);
        }
        return (((*(long*)(a)) == 0L) == false);
    }

    internal static unsafe void FreeNodeSingle(std.NativeRecord16_10* a, std.NativeRecord40_74* _Pnode)
    {
        DeallocateElements((void*)(_Pnode), 1UL, 40UL);
        return;
    }

    /// <summary>
    /// The action data starts with its CComBSTR, so the cast just reinterprets offset 0.
    /// </summary>
    internal static unsafe ATL.CComBSTR* CastToComBstr(CContentBrowserActionData* pThis)
    {
        return (ATL.CComBSTR*)(pThis);
    }

    /// <summary>
    /// Both setters assign into the CComBSTR at the start of the action data through AssignComBstr.
    /// One takes another BSTR wrapper and the other takes a raw character pointer.
    /// </summary>
    internal static unsafe void SetActionBstr(CContentBrowserActionData* pThis, ATL.CComBSTR* LibFileHandle)
    {
        AssignComBstr((ATL.CComBSTR*)(pThis), LibFileHandle);
    }

    internal static unsafe void SetActionChars(CContentBrowserActionData* pThis, char* LibFileHandle)
    {
        AssignComBstr((ATL.CComBSTR*)(pThis), LibFileHandle);
    }

    internal static unsafe int GetDataObjectFileName(CDataObject* pThis, ATL.AssetFolderPath* strFileName)
    {
        return 0;
    }

    /// <summary>
    /// Assigns the path b into the storage at _Ptr. A null _Ptr is a no-op, and it marks the step
    /// as done so the finally block frees nothing. If AssignPath throws, the finally block releases
    /// the target storage through FreeNative before the exception propagates.
    /// </summary>
    internal static unsafe void AssignStringRange(std.StringSlot* a, ATL.AssetFolderPath* _Ptr, ATL.AssetFolderPath* b)
    {
        ATL.AssetFolderPath* target = _Ptr;
        bool assigned = false;
        try
        {
            if (_Ptr == null)
            {
                assigned = true;
                return;
            }

            AssignPath(_Ptr, b);
            assigned = true;
        }
        finally
        {
            if (!assigned)
            {
                FreeNative((void*)target, (void*)_Ptr);
            }
        }
    }

    internal static unsafe CDataObjectFactory* GetFactory(CDataObjectFactory* pThis)
    {
        return pThis;
    }

    internal static unsafe void NoOpFactory(CDataObjectFactory* pThis)
    {
        return;
    }

    /// <summary>
    /// Resolves the data-object type of the dispatch object and asks CreateDataObject to build that
    /// type for the target document. The result is null when either pointer is null or when the
    /// resolved type is 0. Example: a valid dispatch whose type comes back as 0 yields null without
    /// CreateDataObject being called.
    /// </summary>
    internal static unsafe CDataObject* CreateDataObjectFromDispatch(IDispatch* pDispatch, Document* pTargetDocument)
    {
        if (pDispatch != null && pTargetDocument != null)
        {
            Factory.DataObjectTypeEnum dataObjectType = GetDataObjectTypeFromDispatch(pDispatch);
            if (dataObjectType != 0)
            {
                return CreateDataObject(dataObjectType, pTargetDocument);
            }
            return null;
        }
        return null;
    }

    /// <summary>
    /// Registers a creation function for a type code. The int is cast straight to
    /// DataObjectTypeEnum with no range check, and the method returns whatever RegisterDataObject
    /// reports.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AddDataObject(int iDataType, void* pCreateInstanceFunc)
    {
        return RegisterDataObject((Factory.DataObjectTypeEnum)iDataType, pCreateInstanceFunc);
    }

    /// <summary>
    /// The counterpart to AddDataObject. It applies the same unchecked cast and returns
    /// UnregisterDataObject's result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool RemoveDataObject(int iDataType)
    {
        return UnregisterDataObject((Factory.DataObjectTypeEnum)iDataType);
    }

    internal static unsafe std.NativeRecord8_67* CopyAlmValue(std.NodeListSource48* a, std.NativeRecord8_67* b)
    {
        *(long*)(b) = *(long*)(a);
        return b;
    }

    /// <summary>
    /// The 48-byte helpers below mirror the 40-byte ones above for a second node type. Passing one
    /// family's element size to the other family would hand DeallocateElements the wrong size.
    /// </summary>
    internal static unsafe void FreeAlqBlock(std.NodeAllocator48* a, std.NativeRecord48_99* _Ptr, ulong _Count)
    {
        DeallocateElements((void*)(_Ptr), _Count, 48UL);
        return;
    }

    internal static unsafe std.NodeAllocator48* CastToAlr(std.NativeRecord16_03* a)
    {
        return (std.NodeAllocator48*)(a);
    }

    /// <summary>
    /// Frees the single node whose pointer is stored in the record's first 8 bytes.
    /// </summary>
    internal static unsafe void FreeAlsNode(std.NativeRecord16_03* a)
    {
        DeallocateElements((void*)(*(long*)(a)), 1UL, 48UL);
        return;
    }

    internal static unsafe void FreeAlqNode(std.NativeRecord16_03* a, std.NativeRecord48_99* _Pnode)
    {
        DeallocateElements((void*)(_Pnode), 1UL, 48UL);
        return;
    }

    internal static unsafe void FreeAlqNewNode(std.NodeListSource48* a, std.NativeRecord48_99* _Newnode)
    {
        DeallocateElements((void*)(_Newnode), 1UL, 48UL);
        return;
    }

    /// <summary>
    /// Like the connector-links type and kind, the migration type and version come from shared
    /// statics rather than from the object.
    /// </summary>
    internal static unsafe Factory.DataObjectTypeEnum GetMigrationType(CMigrationData* pThis)
    {
        return MigrationDataType;
    }

    internal static unsafe int GetMigrationKind(CMigrationData* pThis)
    {
        return MigrationDataVersion;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CanMigrateNode(CMigrationData* pThis, CXMLNode* node)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CanMigrateNodeAlt(CMigrationData* pThis, CXMLNode* node)
    {
        return false;
    }

    /// <summary>
    /// Converts the running product's version into the integer code form through ToVersionCode, for
    /// comparisons against stored codes.
    /// </summary>
    internal static unsafe int GetCurrentProductVersionCode()
    {
        return ToVersionCode(GetCurrentProductVersion());
    }

    /// <summary>
    /// Treats the migration service as a CCompositeMigrator and destroys it, which relies on the
    /// service starting with that layout.
    /// </summary>
    internal static unsafe void RunCompositeMigration(CMigrationService* pThis)
    {
        DestroyCompositeMigrator((CCompositeMigrator*)(pThis));
    }

    /// <summary>
    /// Document-event handler. It fails on a null document. Otherwise it first marks the event as
    /// handled, and if ShouldRunMigration agrees, it runs the migration and overwrites the handling
    /// code: canceled on a negative result, not-handled otherwise. The return value is the
    /// migration result, or 0 when nothing ran. Example: RunMigration returns 1, so the code
    /// becomes kEventNotHandled and 1 is returned.
    /// </summary>
    internal static unsafe int RunMigrationHandler(CMigrationService* pThis, Document* DocumentObject, EventTimingEnum BeforeOrAfter, NameValueMap* Context, HandlingCodeEnum* HandlingCode)
    {
        if (DocumentObject == null)
        {
            return unchecked((int)0x80004005);
        }
        *HandlingCode = HandlingCodeEnum.kEventHandled;
        int result = 0;
        // When the migration is skipped, the handling code stays kEventHandled and the result
        // stays 0.
        if (ShouldRunMigration(pThis, DocumentObject))
        {
            result = RunMigration(pThis, DocumentObject);
            HandlingCodeEnum handlingCodePassed;
            if (result < 0)
            {
                handlingCodePassed = HandlingCodeEnum.kEventCanceled;
                *HandlingCode = handlingCodePassed;
            }
            else
            {
                handlingCodePassed = HandlingCodeEnum.kEventNotHandled;
                *HandlingCode = handlingCodePassed;
            }
        }
        return result;
    }

    internal static unsafe std.NativeHandle8BI* CopyAlvValue(std.NativeBlob24Bytes29* a, std.NativeHandle8BI* b)
    {
        *(long*)(b) = *(long*)(a);
        return b;
    }

    internal static unsafe IMigrator** GetMigratorPointer(IMigrator** _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void NoOpMigratorList(std.MigratorRange* a, IMigrator** _Ptr)
    {

    }

    /// <summary>
    /// Copies the 8-byte pointer from b into the slot at _Ptr. A null slot is silently ignored, as
    /// in AssignPersistentObject.
    /// </summary>
    internal static unsafe void AssignMigrator(std.MigratorAllocator* a, IMigrator** _Ptr, IMigrator** b)
    {
        if (_Ptr != null)
        {
            *(long*)(_Ptr) = *(long*)(b);
        }
        return;
    }

    /// <summary>
    /// Parses the version text in place and returns pThis so calls can be chained.
    /// </summary>
    internal static unsafe CProductVersion* ParseProductVersion(CProductVersion* pThis, char* szVersion)
    {
        ParseVersionString(pThis, szVersion);
        return pThis;
    }

    /// <summary>
    /// The major number lives in the record's first 4 bytes. GetMajorVersion reads the same slot
    /// back as a uint.
    /// </summary>
    internal static unsafe void SetMajorVersion(CProductVersion* pThis, uint dwMajor)
    {
        *(int*)(pThis) = (int)dwMajor;
        return;
    }

    internal static unsafe uint GetMajorVersion(CProductVersion* pThis)
    {
        return (uint)(*(int*)(pThis));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOlderVersion(CProductVersion* pThis, CProductVersion* ver)
    {
        return CompareVersions(pThis, ver)==-1 ;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNewerVersion(CProductVersion* pThis, CProductVersion* ver)
    {
        return CompareVersions(pThis, ver)==1 ;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotNewerVersion(CProductVersion* pThis, CProductVersion* ver)
    {
        // By operator precedence this is (result == 1) == false, which is the exact negation of
        // IsNewerVersion.
        return CompareVersions(pThis, ver)==1  == false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotOlderVersion(CProductVersion* pThis, CProductVersion* ver)
    {
        // Likewise the negation of IsOlderVersion.
        return CompareVersions(pThis, ver)==-1  == false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSameVersion(CProductVersion* pThis, CProductVersion* ver)
    {
        return CompareVersions(pThis, ver)== 0 ;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotSameVersion(CProductVersion* pThis, CProductVersion* ver)
    {
        // The negation of IsSameVersion.
        return CompareVersions(pThis, ver)== 0  == false;
    }

    internal static void NoOpInitialize()
    {
    }

    internal static unsafe std.NativeHandle8AY* CopyAmbValue(std.NativeBlob24Bytes17* a, std.NativeHandle8AY* b)
    {
        *(long*)(b) = *(long*)(a);
        return b;
    }

    /// <summary>
    /// Forwards to ClearListNodes, which clears the list's nodes.
    /// </summary>
    internal static unsafe void ClearAlzList(std.NativeBlob24Bytes17* a)
    {
        ClearListNodes(a);
    }

    /// <summary>
    /// Each element is one CPersistentDataObject pointer, hence the 8-byte element size.
    /// </summary>
    internal static unsafe void FreePersistentBlock(std.PersistentAllocator* a, CPersistentDataObject** _Ptr, ulong _Count)
    {
        DeallocateElements((void*)(_Ptr), _Count, 8UL);
        return;
    }

    internal static unsafe std.PersistentAllocator* CastToAmd(std.NativeRecord24P* a)
    {
        return (std.PersistentAllocator*)(a);
    }

    internal static unsafe CPersistentDataObject** GetPersistentPointer(CPersistentDataObject** _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void NoOpPersistentList(std.PersistentAllocator* a, CPersistentDataObject** _Ptr)
    {

    }

    /// <summary>
    /// Copies the 8-byte pointer from b into the slot at _Ptr. A null slot is ignored.
    /// </summary>
    internal static unsafe void AssignPersistentObject(std.PersistentSlotAllocator* a, CPersistentDataObject** _Ptr, CPersistentDataObject** b)
    {
        if (_Ptr != null)
        {
            *(long*)(_Ptr) = *(long*)(b);
        }
        return;
    }

    /// <summary>
    /// Forwards to DestroyContentSettings. The settings storage itself is not released by this
    /// method.
    /// </summary>
    internal static unsafe void ResetContentSettings(CContentSettings* pThis)
    {
        DestroyContentSettings(pThis);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreDwgSettingsEqual(CDwgSettings* pThis, CDwgSettings* rSettings)
    {
        bool result = ((((byte*)(pThis)))[0]==((byte*)(rSettings))[0]);
        return result;
    }

    /// <summary>
    /// Lazy singleton. The first call allocates 112 bytes, constructs the settings in place, stores
    /// the result in the static and calls RegisterPreferences; later calls return the cached
    /// pointer. If the constructor throws, the block is freed and the static stays null. If
    /// allocation yields null, RegisterPreferences still runs and null is returned. In both cases
    /// the next call tries again.
    /// </summary>
    internal static unsafe CFactoryGlobalSettings* GetFactoryGlobalSettings()
    {
        if (globalSettingsInstance == null)
        {
            CFactoryGlobalSettings* ptr = (CFactoryGlobalSettings*)AllocateNative(112UL);
            bool constructed = false;
            CFactoryGlobalSettings* created;
            try
            {
                if (ptr != null)
                {
                    created = ConstructGlobalSettings(ptr);
                }
                else
                {
                    created = null;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    FreeNative((void*)ptr, 112UL);
                }
            }
            globalSettingsInstance = created;
            RegisterPreferences();
        }
        return globalSettingsInstance;
    }

    /// <summary>
    /// Destroys the singleton, frees it with the same 112-byte size and clears the static. A later
    /// GetFactoryGlobalSettings then builds a fresh instance and calls RegisterPreferences again.
    /// When no instance exists, this does nothing.
    /// </summary>
    internal static unsafe void ReleaseFactoryGlobalSettings()
    {
        if (globalSettingsInstance != null)
        {
            // The pointer is kept so the memory can be freed after DestroyGlobalSettings has run
            // on it.
            CFactoryGlobalSettings* ptr = globalSettingsInstance;
            DestroyGlobalSettings(globalSettingsInstance);
            FreeNative((void*)ptr, 112UL);
            globalSettingsInstance = null;
        }
        return;
    }

    /// <summary>
    /// Clears the flag byte at the start of the record and returns the record for chaining.
    /// </summary>
    internal static unsafe CGizmoSettings* ResetGizmoSettings(CGizmoSettings* pThis)
    {
        ((sbyte*)(pThis))[0] = ((sbyte)(0));
        return pThis;
    }

    internal static unsafe void NoOpGizmoSettings(CGizmoSettings* pThis)
    {
    }

    /// <summary>
    /// Equality is the first byte alone, the same rule AreDwgSettingsEqual uses.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreGizmoSettingsEqual(CGizmoSettings* pThis, CGizmoSettings* other)
    {
        return ((((byte*)(other))[0] == ((byte*)(pThis))[0])) ==true;
    }

    /// <summary>
    /// Each range setter writes a fixed lower and upper bound through 8-byte stores. Three of them
    /// give 1 to 50, one gives 1 to 100 and one gives 1 to 10.
    /// </summary>
    internal static unsafe void SetRangeOneToFifty(ulong* min, ulong* max)
    {
        (*(long*)(min)) = 1L;
        (*(long*)(max)) = 50L;
        return;
    }

    internal static unsafe void SetRangeOneToFiftyAlt(ulong* min, ulong* max)
    {
        (*(long*)(min)) = 1L;
        (*(long*)(max)) = 50L;
        return;
    }

    internal static unsafe void SetRangeOneToHundred(ulong* min, ulong* max)
    {
        (*(long*)(min)) = 1L;
        (*(long*)(max)) = 100L;
        return;
    }

    internal static unsafe void SetRangeOneToTen(ulong* min, ulong* max)
    {
        (*(long*)(min)) = 1L;
        (*(long*)(max)) = 10L;
        return;
    }

    internal static unsafe void SetRangeOneToFiftyB(ulong* min, ulong* max)
    {
        (*(long*)(min)) = 1L;
        (*(long*)(max)) = 50L;
        return;
    }

    /// <summary>
    /// Each group setter switches a fixed set of snap types together, and the enable and disable
    /// branches name the same types. When a group changes, both branches must be kept in step.
    /// </summary>
    internal static unsafe void SetSnapEnabledBasic(CSnapSettings* pThis, [MarshalAs(UnmanagedType.U1)] bool bEnable)
    {
        if (bEnable)
        {
            EnableSnap(pThis, eSnapType.snapCustomShape);
        }
        else
        {
            DisableSnap(pThis, eSnapType.snapCustomShape);
        }
    }

    internal static unsafe void SetSnapEnabledGroupA(CSnapSettings* pThis, [MarshalAs(UnmanagedType.U1)]bool bEnable)
    {
        if (bEnable)
        {
            EnableSnap(pThis, eSnapType.snapBoltPattern);
        }
        else
        {
            DisableSnap(pThis, eSnapType.snapBoltPattern);
        }
    }

    internal static unsafe void SetSnapEnabledGroupB(CSnapSettings* pThis, [MarshalAs(UnmanagedType.U1)]bool bEnable)
    {
        if (bEnable)
        {
            EnableSnap(pThis, eSnapType.snapHole);
        }
        else
        {
            DisableSnap(pThis, eSnapType.snapHole);
        }
    }

    internal static unsafe void SetSnapEnabledGroupC(CSnapSettings* pThis, [MarshalAs(UnmanagedType.U1)]bool bEnable)
    {
        if (bEnable)
        {
            EnableSnap(pThis, eSnapType.snapPartName);
        }
        else
        {
            DisableSnap(pThis, eSnapType.snapPartName);
        }
    }

    /// <summary>
    /// Horizontal and vertical bend-line snaps are switched as a pair.
    /// </summary>
    internal static unsafe void SetSnapEnabledGroupD(CSnapSettings* pThis, [MarshalAs(UnmanagedType.U1)]bool bEnable)
    {
        if (bEnable)
        {
            EnableSnap(pThis, eSnapType.snapHorizontalBendLine);
            EnableSnap(pThis, eSnapType.snapVerticalBendLine);
        }
        else
        {
            DisableSnap(pThis, eSnapType.snapHorizontalBendLine);
            DisableSnap(pThis, eSnapType.snapVerticalBendLine);
        }
    }

    /// <summary>
    /// The six part-related snap types, including the V2 work-part variants, are switched together.
    /// </summary>
    internal static unsafe void SetSnapEnabledGroupE(CSnapSettings* pThis, [MarshalAs(UnmanagedType.U1)]bool bEnable)
    {
        if (bEnable)
        {
            EnableSnap(pThis, eSnapType.snapExistingPart);
            EnableSnap(pThis, eSnapType.snapWorkPart);
            EnableSnap(pThis, eSnapType.snapExistingParts);
            EnableSnap(pThis, eSnapType.snapWorkParts);
            EnableSnap(pThis, eSnapType.snapV2WorkPart);
            EnableSnap(pThis, eSnapType.snapV2WorkParts);
        }
        else
        {
            DisableSnap(pThis, eSnapType.snapExistingPart);
            DisableSnap(pThis, eSnapType.snapWorkPart);
            DisableSnap(pThis, eSnapType.snapExistingParts);
            DisableSnap(pThis, eSnapType.snapWorkParts);
            DisableSnap(pThis, eSnapType.snapV2WorkPart);
            DisableSnap(pThis, eSnapType.snapV2WorkParts);
        }
    }

    /// <summary>
    /// The six geometric point snaps, from end point to perpendicular, are switched together.
    /// </summary>
    internal static unsafe void SetSnapEnabledGroupF(CSnapSettings* pThis, [MarshalAs(UnmanagedType.U1)]bool bEnable)
    {
        if (bEnable)
        {
            EnableSnap(pThis, eSnapType.snapEndPoint);
            EnableSnap(pThis, eSnapType.snapMidPoint);
            EnableSnap(pThis, eSnapType.snapCenter);
            EnableSnap(pThis, eSnapType.snapQuadrant);
            EnableSnap(pThis, eSnapType.snapIntersection);
            EnableSnap(pThis, eSnapType.snapPerpendicular);
        }
        else
        {
            DisableSnap(pThis, eSnapType.snapEndPoint);
            DisableSnap(pThis, eSnapType.snapMidPoint);
            DisableSnap(pThis, eSnapType.snapCenter);
            DisableSnap(pThis, eSnapType.snapQuadrant);
            DisableSnap(pThis, eSnapType.snapIntersection);
            DisableSnap(pThis, eSnapType.snapPerpendicular);
        }
    }

    internal static unsafe void SetSnapEnabledGroupG(CSnapSettings* pThis, [MarshalAs(UnmanagedType.U1)]bool bEnable)
    {
        if (bEnable)
        {
            EnableSnap(pThis, eSnapType.snapPartOrigin);
        }
        else
        {
            DisableSnap(pThis, eSnapType.snapPartOrigin);
        }
    }

    internal static unsafe void SetSnapEnabledGroupH(CSnapSettings* pThis, [MarshalAs(UnmanagedType.U1)]bool bEnable)
    {
        // Weld and weld-bead snaps are switched as a pair.
        if (bEnable)
        {
            EnableSnap(pThis, eSnapType.snapWeld);
            EnableSnap(pThis, eSnapType.snapWeldBead);
        }
        else
        {
            DisableSnap(pThis, eSnapType.snapWeld);
            DisableSnap(pThis, eSnapType.snapWeldBead);
        }
    }

    internal static unsafe void NoOpWp(std.StdContainer* a, std.NilTag A_0)
    {
        return;
    }

    /// <summary>
    /// Returns its first argument unchanged; the second is ignored. The other ReturnFirst* helpers
    /// behave the same way.
    /// </summary>
    internal static unsafe Framework.ValueRecordH* ReturnFirstAmh(Framework.ValueRecordH* a, Framework.ValueRecordH* A_0)
    {
        return a;
    }

    internal static unsafe Framework.ValueRecordH* ReturnFirstAmhAlt(Framework.ValueRecordH* a, Framework.ValueRecordH* A_0)
    {
        return a;
    }

    internal static unsafe DockingStateEnum GetDockingState(CContentPreviewWnd* pThis)
    {
        return DockingStateEnum.kFloat;
    }

    internal static unsafe void ResetPreviewWindow(CContentPreviewWnd* pThis)
    {
        DestroyPreviewWindow(pThis);
    }

    /// <summary>
    /// Move assignment. It takes the managed Family out of the right-hand slot, clears that slot,
    /// then allocates a new GCHandle to the Family and stores it in the first 8 bytes of a. A
    /// handle is allocated even when the moved value is null, and whoever owns a must free it
    /// later.
    /// </summary>
    internal static unsafe msclr.FamilyHandleSlot* MoveFamilyHandle(msclr.FamilyHandleSlot* a, msclr.FamilyHandleSlot* _right)
    {
        Autodesk.Factory.Core.AssetService.Objects.Family local = GetFamilyTarget((FamilyObjectHandle*)_right);
        SetFamilyTarget((FamilyObjectHandle*)_right, (Autodesk.Factory.Core.AssetService.Objects.Family)null);
        System.IntPtr result = GCHandle.ToIntPtr(GCHandle.Alloc(local));
        *(long*)a = result.ToInt64();
        return a;
    }

    internal static unsafe Framework.ValueRecordH* ReturnAmh(Framework.ValueRecordH* a)
    {
        return a;
    }

    /// <summary>
    /// Replaces the Family held by the slot. Nothing happens when the new object is the same
    /// reference. Otherwise the old object is disposed first if it is non-null and implements
    /// IDisposable, and then the slot is retargeted. Passing null disposes the old object and
    /// leaves the slot pointing at nothing.
    /// </summary>
    internal static unsafe void SetFamilyHandle(msclr.FamilyHandleSlot* a, Autodesk.Factory.Core.AssetService.Objects.Family _new_ptr)
    {
        if ((object)GetFamilyTarget((FamilyObjectHandle*)a) != (object)_new_ptr)
        {
            object target = GetFamilyTarget((FamilyObjectHandle*)a);
            if ((target == null ? 0 : 1) != 0)
            {
                IDisposable disposable = target as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            SetFamilyTarget((FamilyObjectHandle*)a, _new_ptr);
        }
    }

    /// <summary>
    /// The string id lives in the record's first 4 bytes. GetFileStringId reads the same slot back.
    /// </summary>
    internal static unsafe void SetFileStringId(CFileVerifyData* pThis, uint nStringId)
    {
        *(int*)(pThis) = (int)nStringId;
        return;
    }

    internal static unsafe uint GetFileStringId(CFileVerifyData* pThis)
    {
        return (uint)(*(int*)(pThis));
    }

    /// <summary>
    /// Both getters return MFC descriptors for the verify dialog from their dedicated helpers;
    /// pThis is not read.
    /// </summary>
    internal static unsafe CRuntimeClass* GetRuntimeClass()
    {
        return GetVerifyDialogRuntimeClass();
    }

    internal static unsafe AFX_MSGMAP* GetMessageMap(CFileVerifyDlg* pThis)
    {
        return GetVerifyDialogMessageMap();
    }

    internal static unsafe CMeasureFlag* ReturnFirstMeasureFlag(CMeasureFlag* a, CMeasureFlag* A_0)
    {
        return a;
    }

    internal static unsafe CMeasureFlag* ReturnFirstMeasureFlagAlt(CMeasureFlag* a, CMeasureFlag* A_0)
    {
        return a;
    }

    internal static unsafe Framework.ValueRecordM* ReturnFirstAmm(Framework.ValueRecordM* a, Framework.ValueRecordM* A_0)
    {
        return a;
    }

    internal static unsafe Framework.ValueRecordM* ReturnFirstAmmAlt(Framework.ValueRecordM* a, Framework.ValueRecordM* A_0)
    {
        return a;
    }

    /// <summary>
    /// bMeasuring is a single static flag with no counting, so one StopMeasuring call undoes any
    /// number of StartMeasuring calls.
    /// </summary>
    internal static void StartMeasuring()
    {
        bMeasuring = true;
    }

    internal static void StopMeasuring()
    {
        bMeasuring = false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsMeasuring()
    {
        return bMeasuring;
    }

    internal static unsafe Framework.ValueRecordM* ReturnAmm(Framework.ValueRecordM* a)
    {
        return a;
    }

    /// <summary>
    /// Reads the raw interface pointer from the smart-pointer slot and raises a COM error when it
    /// is zero. GetPositionalRepresentation and GetSketchPoint3D use the same guard.
    /// </summary>
    internal static unsafe NameValueMap* GetNameValueMap(NameValueMapPtr* a)
    {
        ulong value = (ulong)(*(long*)(a));
        if (value == 0UL)
        {
            _com_issue_error(-2147467261);
        }
        return (NameValueMap*)value;
    }

    /// <summary>
    /// The slot's first 8 bytes hold a GCHandle stored as an IntPtr. Converting it back and reading
    /// Target yields the managed callbacks object. A zero slot makes the GCHandle conversion throw.
    /// A target of another type makes the cast throw, while a null target returns null.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Autodesk.Factory.Core.Data.Interfaces.ICommandCallbacks GetCommandCallbacks(CommandCallbacksHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)(a));
        GCHandle gcHandle = (GCHandle)value;
        return (Autodesk.Factory.Core.Data.Interfaces.ICommandCallbacks)gcHandle.Target;
    }

    /// <summary>
    /// Frees the handle and then zeroes the slot, so the slot no longer carries a freed handle
    /// value. The managed object itself is not disposed here.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeCommandCallbacks(CommandCallbacksHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)(a));

        GCHandle gcHandle = (GCHandle)value;

        gcHandle.Free();

        (*(long*)a) = 0L;
    }

    /// <summary>
    /// Same replacement rule as SetFamilyHandle: identical references are skipped, and the old
    /// target is disposed if it is IDisposable. The difference is that the existing handle is
    /// retargeted through StoreCommandCallbacks, so the slot must already hold an allocated handle.
    /// </summary>
    internal static unsafe void SetCommandCallbacks(msclr.CommandCallbacksSlot* a,
        Autodesk.Factory.Core.Data.Interfaces.ICommandCallbacks _new_ptr)
    {

        if ((object)GetCommandCallbacks((CommandCallbacksHandle*)(a)) != (object)_new_ptr)
        {
            object target = GetCommandCallbacks((CommandCallbacksHandle*)(a));
            if ((target == null ? 0 : 1) != 0)
            {
                IDisposable disposable = target as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }

            StoreCommandCallbacks((CommandCallbacksHandle*)(a), _new_ptr);

        }

    }

    /// <summary>
    /// Retargets the existing GCHandle in place. No new handle is allocated, and the slot value
    /// stays the same.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe CommandCallbacksHandle* StoreCommandCallbacks(
        CommandCallbacksHandle* a, Autodesk.Factory.Core.Data.Interfaces.ICommandCallbacks t)
    {
        IntPtr value = new IntPtr(*(long*)(a));

        GCHandle gcHandle = (GCHandle)value;

        gcHandle.Target = t;
        return a;
    }

    /// <summary>
    /// Unlike IsNullLink, this returns true when the stored pointer is zero, and it takes its
    /// arguments in the opposite order.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullPointerChecked(int @null, NativeBlock046* p)
    {
        if(@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return ((*(long*)p) == 0L);
    }

    /// <summary>
    /// Runs the model-creator executable from the shared utilities folder without a window, passing
    /// the mode and a quoted parameter plus an optional -force flag, and waits for it to exit. Only
    /// exit code 5 counts as success. Any other code, or any exception such as a failed start,
    /// returns false, and the exception is written to debug output.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool RunNwcModelCreator(string mode, string parameter, [MarshalAs(UnmanagedType.U1)] bool bForceGenerate)
    {
        System.Diagnostics.Process process = null;
        bool result;
        try
        {
            process = new System.Diagnostics.Process();
            process.StartInfo.FileName = Autodesk.Factory.Core.Misc.InventorServerUtil.AssetInstanceNWCModelCreatorExecutable;
            // Escapes embedded quotes and doubles a trailing backslash so the closing quote is not
            // read as escaped when the command line is split. Example: C:\dir\ becomes C:\dir\\
            // inside the quotes. A null parameter becomes an empty quoted string.
            string quotedParameter = (parameter ?? string.Empty).Replace("\"", "\\\"");
            if (quotedParameter.EndsWith("\\", StringComparison.Ordinal))
                quotedParameter += "\\";
            // Example: mode x, parameter a b and force set produce the arguments x "a b" -force.
            string arguments = string.Format(System.Globalization.CultureInfo.CurrentCulture, @"{0} ""{1}""", mode, quotedParameter);
            if (bForceGenerate)
                arguments += " -force";
            process.StartInfo.Arguments = arguments;
            process.StartInfo.WorkingDirectory = Autodesk.Factory.Core.Misc.InventorServerUtil.SharedUtilitiesLocation;
            // The process is started directly rather than through the shell, and its output is not
            // redirected, so there is no pipe that has to be drained before WaitForExit returns.
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardOutput = false;
            process.StartInfo.RedirectStandardError = false;
            process.EnableRaisingEvents = true;

            process.Start();
            process.WaitForExit();

            int exitCode = process.ExitCode;
            // An exit code of 0 is reported as failure here; only 5 succeeds.
            result = (5 == exitCode);
        }
        catch (Exception ex)
        {
            System.Diagnostics.Debug.WriteLine(ex);
            result = false;
        }
        finally
        {
            // The process is disposed on every path, including after an exception.
            if (null != process)
                process.Dispose();
        }
        return result;
    }

    /// <summary>
    /// Copy semantics. It allocates a second, independent GCHandle to the same managed target and
    /// stores it in a, so each copy must be freed separately.
    /// </summary>
    internal static unsafe GcHandleRef* CopyGcHandle(GcHandleRef* a, GcHandleRef* r)
    {
        IntPtr value = new IntPtr(*(long*)(r));
        IntPtr value2;
        GCHandle gcHandle = (GCHandle)value;
        value2 = GCHandle.ToIntPtr(GCHandle.Alloc(gcHandle.Target));
        (*(long*)a) = value2.ToInt64();
        return a;
    }

    internal static unsafe CPointCloudAccessPointVisibilityUtils* ReturnFirstVisibilityUtils(
        CPointCloudAccessPointVisibilityUtils* a, CPointCloudAccessPointVisibilityUtils* A_0)
    {
        return a;
    }

    internal static unsafe CPointCloudAccessPointVisibilityUtils* ReturnFirstVisibilityUtilsAlt(
        CPointCloudAccessPointVisibilityUtils* a, CPointCloudAccessPointVisibilityUtils* A_0)
    {
        return a;
    }

    /// <summary>
    /// Reads the path's characters and compares them case-insensitively against the member names.
    /// On a match it writes the value and returns 0. Otherwise eHP is not written and a failure
    /// code is returned. Example: kderivedpatchall maps to kDerivedPatchAll.
    /// </summary>
    internal static unsafe int ParseDerivedHolePatch(
        ATL.AssetFolderPath* str, DerivedHolePatchEnum* eHP)
    {
        string value = new string(GetPathChars((ATL.AssetFolderHandle*)str));
        if (string.Compare(value, "kDerivedPatchAll", StringComparison.OrdinalIgnoreCase) == 0)
        {
            *eHP = DerivedHolePatchEnum.kDerivedPatchAll;
        }
        else if (string.Compare(value, "kDerivedPatchNone", StringComparison.OrdinalIgnoreCase) == 0)
        {
            *eHP = DerivedHolePatchEnum.kDerivedPatchNone;
        }
        else if (string.Compare(value, "kDerivedPatchRange", StringComparison.OrdinalIgnoreCase) == 0)
        {
            *eHP = DerivedHolePatchEnum.kDerivedPatchRange;
        }
        else
        {
            return unchecked((int)0x80004005);
        }

        return 0;
    }

    /// <summary>
    /// Same name-matching scheme, with three accepted geometry-removal names; an unknown name
    /// leaves eGR untouched.
    /// </summary>
    internal static unsafe int ParseDerivedGeometryRemoval(ATL.AssetFolderPath* str,
        DerivedGeometryRemovalEnum* eGR)
    {
        string value = new string(GetPathChars((ATL.AssetFolderHandle*)str));
        if (string.Compare(value, "kDerivedRemoveNone", StringComparison.OrdinalIgnoreCase) == 0)
        {
            *eGR = DerivedGeometryRemovalEnum.kDerivedRemoveNone;
        }
        else if (string.Compare(value, "kDerivedRemovePartsAndFaces", StringComparison.OrdinalIgnoreCase) == 0)
        {
            *eGR = DerivedGeometryRemovalEnum.kDerivedRemovePartsAndFaces;
        }
        else if (string.Compare(value, "kDerivedRemovePartsOnly", StringComparison.OrdinalIgnoreCase) == 0)
        {
            *eGR = DerivedGeometryRemovalEnum.kDerivedRemovePartsOnly;
        }
        else
        {
            return unchecked((int)0x80004005);
        }
        return 0;
    }

    /// <summary>
    /// Same scheme with four accepted component-style names.
    /// </summary>
    internal static unsafe int ParseDerivedComponentStyle(
        ATL.AssetFolderPath* str, DerivedComponentStyleEnum* eCS)
    {
        string value = new string(GetPathChars((ATL.AssetFolderHandle*)str));
        if (string.Compare(value, "kDeriveAsMultipleBodies", StringComparison.OrdinalIgnoreCase) == 0)
        {
            *eCS = DerivedComponentStyleEnum.kDeriveAsMultipleBodies;
        }
        else if (string.Compare(value, "kDeriveAsSingleBodyNoSeams", StringComparison.OrdinalIgnoreCase) == 0)
        {
            *eCS = DerivedComponentStyleEnum.kDeriveAsSingleBodyNoSeams;
        }
        else if (string.Compare(value, "kDeriveAsSingleBodyWithSeams", StringComparison.OrdinalIgnoreCase) == 0)
        {
            *eCS = DerivedComponentStyleEnum.kDeriveAsSingleBodyWithSeams;
        }
        else if (string.Compare(value, "kDeriveAsWorkSurface", StringComparison.OrdinalIgnoreCase) == 0)
        {
            *eCS = DerivedComponentStyleEnum.kDeriveAsWorkSurface;
        }
        else
        {
            return unchecked((int)0x80004005);
        }

        return 0;
    }

    /// <summary>
    /// Same scheme with six accepted component-option names.
    /// </summary>
    internal static unsafe int ParseDerivedComponentOption(
        ATL.AssetFolderPath* str, DerivedComponentOptionEnum* eCO)
    {
        string value = new string(GetPathChars((ATL.AssetFolderHandle*)str));
        if (string.Compare(value, "kDerivedBoundingBox", StringComparison.OrdinalIgnoreCase) == 0)
        {
            *eCO = DerivedComponentOptionEnum.kDerivedBoundingBox;
        }
        else if (string.Compare(value, "kDerivedExcludeAll", StringComparison.OrdinalIgnoreCase) == 0)
        {
            *eCO = DerivedComponentOptionEnum.kDerivedExcludeAll;
        }
        else if (string.Compare(value, "kDerivedIncludeAll", StringComparison.OrdinalIgnoreCase) == 0)
        {
            *eCO = DerivedComponentOptionEnum.kDerivedIncludeAll;
        }
        else if (string.Compare(value, "kDerivedIndividualDefined", StringComparison.OrdinalIgnoreCase) == 0)
        {
            *eCO = DerivedComponentOptionEnum.kDerivedIndividualDefined;
        }
        else if (string.Compare(value, "kDerivedIntersect", StringComparison.OrdinalIgnoreCase) == 0)
        {
            *eCO = DerivedComponentOptionEnum.kDerivedIntersect;
        }
        else if (string.Compare(value, "kDerivedSubtractAll", StringComparison.OrdinalIgnoreCase) == 0)
        {
            *eCO = DerivedComponentOptionEnum.kDerivedSubtractAll;
        }
        else
        {
            return unchecked((int)0x80004005);
        }

        return 0;
    }

    /// <summary>
    /// Dispatches on the source pivot's type. XYZ copies the pivot through SetXyzPivotToTarget and
    /// passes on its failure. FaceAxis returns 0 without touching the target. FaceVertex and
    /// Undefined fail. Any other type value falls through and returns 0.
    /// </summary>
    internal static unsafe int ApplyPivotToTarget(
        CPivot* pSourcePivot, Document* pTargetDoc, CPivot* pTargetPivot,
        [MarshalAs(UnmanagedType.U1)] bool isShrinkwrapAssembly)
    {
        int iRetval = 0;
        CPivot.PivotType eType = GetPivotType(pSourcePivot);

        switch (eType)
        {
            case CPivot.PivotType.XYZ:
            {
                iRetval = SetXyzPivotToTarget(pSourcePivot, pTargetDoc, pTargetPivot, isShrinkwrapAssembly);
                // A non-negative result, including positive success codes, breaks out and is
                // returned unchanged.
                if (iRetval < 0)
                    return iRetval;

                break;
            }
            case CPivot.PivotType.FaceAxis:
            {
                break;
            }
            case CPivot.PivotType.FaceVertex:
            {
                return unchecked((int)0x80004005);
            }
            case CPivot.PivotType.Undefined:
            {
                return unchecked((int)0x80004005);
            }
        }
        
        return iRetval;
    }

    /// <summary>
    /// Dispatches on the source connector's type. Face connectors are copied through
    /// SetFaceConnectorToTarget and its failures are passed on. Unknown and Undefined fail. Any
    /// other value returns 0 without touching the target.
    /// </summary>
    internal static unsafe int ApplyConnectorToTarget(
        CConnector* pSourceConnector, Document* pTargetDoc,
        CConnector* pTargetConnector, [MarshalAs(UnmanagedType.U1)] bool isShrinkwrapAssembly)
    {
        int iRetVal = 0;
        CConnector.Type eType = GetConnectorType(pSourceConnector);

        switch (eType)
        {
            case CConnector.Type.Face:
            {
                iRetVal = SetFaceConnectorToTarget(pSourceConnector, pTargetDoc, pTargetConnector,
                    isShrinkwrapAssembly);
                if (iRetVal < 0)
                    return iRetVal;
                break;
            }
            case CConnector.Type.Unknown:
            {
                return unchecked((int)0x80004005);
            }
            case CConnector.Type.Undefined:
            {
                return unchecked((int)0x80004005);
            }
        }

        return iRetVal;
    }

    internal static unsafe std.NativeHandle8BH* CopyAmzValue(std.NativeBlob24Bytes28* a, std.NativeHandle8BH* b)
    {
        *(long*)(b) = *(long*)(a);
        return b;
    }

    internal static unsafe void ClearAmxList(std.NativeBlob24Bytes28* a)
    {
        // Forwards to ClearHashMapNodes, which clears the map's nodes.
        ClearHashMapNodes(a);
    }

    internal static unsafe PositionalRepresentation* GetPositionalRepresentation(PositionalRepresentationPtr* a)
    {
        ulong value = (ulong)(*(long*)(a));
        if (value == 0UL)
        {
            _com_issue_error(-2147467261);
        }
        return (PositionalRepresentation*)value;
    }

    internal static unsafe BoolHandleA* ResetPivotValue(BoolHandleA* a, int @null)
    {
        *(long*)(a) = 0L;
        if(@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return a;
    }

    internal static unsafe SketchPoint3D* GetSketchPoint3D(SketchPoint3DPtr* a)
    {
        ulong value = (ulong)(*(long*)(a));
        if (value == 0UL)
        {
            _com_issue_error(-2147467261);
        }
        return (SketchPoint3D*)value;
    }
}
