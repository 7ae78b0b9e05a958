/*
 * Connects native wrapper structs to managed asset-service objects through GCHandles stored as raw
 * 64-bit values. CFamily and CVariant each hold a pointer to an 8-byte block from @new, and that
 * block holds the handle value at offset zero. CFamiliesDownloader is read the same way. The
 * Alloc, Set, Get and Free helpers create, retarget, read and release a handle slot. The Create
 * and Dispose pairs build and tear down the block. Family and variant queries resolve the handle
 * and answer from the managed object, giving false or null when it has no target. Other helpers
 * pass node and array memory to ono with element sizes, and wrap COM VARIANT, BSTR and HRESULT
 * handling.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.AssetService.Utility;

internal partial class Module1 {
    internal static unsafe void ReleaseAllocatorBase(std.AllocatorBase* a) {
        ond(a);
    }
    /// <summary>
    /// Only the pointer and count reach ono, with an element size of 8; the allocator argument is
    /// not read.
    /// </summary>
    internal static unsafe void DeallocateVariantPointers(std.AllocatorPointer* a, ATL.AssetFolderPath* _Ptr, ulong _Count) {
        ono(_Ptr, _Count, 8ul);
    }
    /// <summary>
    /// Reinterprets the record pointer as an allocator pointer; the address itself is unchanged.
    /// </summary>
    internal static unsafe std.AllocatorPointer* CastToAllocatorPointer(std.NativeRecord24A* a) => (std.AllocatorPointer*)a;
    internal static unsafe ATL.AssetFolderPath* PassThroughVariantPointer(ATL.AssetFolderPath* _Ptr) => _Ptr;
    internal static unsafe void AcquireVariantPointer(std.AllocatorPointer* a, ATL.AssetFolderPath* _Ptr) {
        acqw(_Ptr);
    }
    internal static unsafe void delete(void* A_0, void* A_1) {
    }
    /// <summary>
    /// Returns the destination as is and never reads A_0; the other Assign and Copy pairs for the
    /// utility types below behave the same way.
    /// </summary>
    internal static unsafe CAssetServiceUtils* AssignAssetServiceUtils(CAssetServiceUtils* a, CAssetServiceUtils* A_0) => a;
    internal static unsafe CAssetServiceUtils* CopyAssetServiceUtils(CAssetServiceUtils* a, CAssetServiceUtils* A_0) => a;
    internal static void WaitForAssetDataSources() {
        FactoryCore.AssetDataService.WaitForDataSourcesLoaded();
    }
    /// <summary>
    /// The three Refresh helpers differ only in the DataSourceType value cast from an integer
    /// literal (2, 4 or 247), which is passed straight to Refresh.
    /// </summary>
    internal static void RefreshSourceTypeTwo() {
        FactoryCore.AssetDataService.Refresh((Autodesk.Factory.Core.AssetService.Objects.DataSourceType)(2));
    }
    internal static void RefreshSourceTypeFour() {
        FactoryCore.AssetDataService.Refresh((Autodesk.Factory.Core.AssetService.Objects.DataSourceType)(4));
    }
    internal static void RefreshSourceTypeMax() {
        FactoryCore.AssetDataService.Refresh((Autodesk.Factory.Core.AssetService.Objects.DataSourceType)(247));
    }
    /// <summary>
    /// Copies the first 8 bytes of the node handle into b and returns b, so both share one pointer
    /// value rather than duplicating what it points to.
    /// </summary>
    internal static unsafe std.NativeRecord8_14* CopyPointerValue(std.NodeHandle* a, std.NativeRecord8_14* b) {
        *(long*)b = *(long*)a;
        return b;
    }
    internal static unsafe void DiscardNodeAllocator(std.NodeAllocator* a, std.NilTag A_0) {
    }
    internal static unsafe void DiscardNodeHandle(std.NodeHandle* a, std.NilTag A_0) {
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareFamilies(std.FamilyComparer* a, CFamily* _Left, CFamily* _Right) {
        return osa(_Left, _Right);
    }
    internal static unsafe std.FamilyNodeArray* CastToFamilyNodeArray(std.NativeRecord16_11* a) => (std.FamilyNodeArray*)a;
    /// <summary>
    /// Frees a single node: the count is fixed at 1 and the element size is 40 bytes.
    /// DeallocateFamilyNodes below uses the same size with a count supplied by the caller.
    /// </summary>
    internal static unsafe void DeallocateFamilyNode(std.NativeRecord16_11* a, std.NativeRecord40_75* _Pnode) {
        ono(_Pnode, 1ul, 40ul);
    }
    internal static unsafe std.FamilyNodeList* CastToFamilyNodeList(std.NativeRecord16_08* a) => (std.FamilyNodeList*)a;
    internal static unsafe void DeallocateFamilyTreeNode(std.NativeRecord16_08* a, std.NativeRecord40_72* _Pnode) {
        ono(_Pnode, 1ul, 40ul);
    }
    /// <summary>
    /// Same 40-byte element size as the single-node helpers, so arrays and single nodes of these
    /// records agree on size.
    /// </summary>
    internal static unsafe void DeallocateFamilyNodes(std.FamilyNodeArray* a, std.NativeRecord40_75* _Ptr, ulong _Count) {
        ono(_Ptr, _Count, 40ul);
    }
    internal static unsafe void DeallocateFamilyTreeNodes(std.FamilyNodeList* a, std.NativeRecord40_72* _Ptr, ulong _Count) {
        ono(_Ptr, _Count, 40ul);
    }
    /// <summary>
    /// Shallow copy: only the implementation pointer in the first 8 bytes moves, so afterwards both
    /// downloaders share one implementation block and one GCHandle.
    /// </summary>
    internal static unsafe CFamiliesDownloader* AssignDownloaderHandle(CFamiliesDownloader* a, CFamiliesDownloader* A_0) {
        *(long*)a = *(long*)A_0;
        return a;
    }
    internal static unsafe void DownloadFamilies(CFamiliesDownloader* a) {
        // The downloader's first 8 bytes are the implementation pointer, and that block's first 8
        // bytes are the GCHandle value. That is why the pointer can be reinterpreted as a
        // DownloaderGcHandle and resolved to the managed downloader.
        GetFamiliesDownloader(*(DownloaderGcHandle**)a).Download();
    }
    internal static unsafe void DownloadFamiliesAsync(CFamiliesDownloader* a) {
        GetFamiliesDownloader(*(DownloaderGcHandle**)a).DownloadAsync();
    }
    internal static unsafe void CancelFamiliesDownload(CFamiliesDownloader* a) {
        // The implementation pointer is kept in b because it is used twice: once to reach the
        // managed downloader and again for opa after CancelDownloadAsync returns.
        CFamiliesDownloaderImpl* b = *(CFamiliesDownloaderImpl**)a;
        GetFamiliesDownloader((DownloaderGcHandle*)b).CancelDownloadAsync();
        opa(b);
    }
    internal static unsafe void WaitForFamiliesDownload(CFamiliesDownloader* a) {
        CFamiliesDownloaderImpl* b = *(CFamiliesDownloaderImpl**)a;
        // Same two-step sequence as the cancel path: resolve and wait first, then pass the same
        // implementation pointer to opa.
        GetFamiliesDownloader((DownloaderGcHandle*)b).WaitDownloadAsyncComplete();
        opa(b);
    }
    internal static unsafe std.NativeRecord8_17* CopyDownloadHandle(std.NodeAllocator* a, std.NativeRecord8_17* b) {
        *(long*)b = *(long*)a;
        return b;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe EventHandler GetEventHandlerTarget(EventHandlerGcHandle* a) {
        // Rebuilds the GCHandle from the slot's 64-bit value. A zero slot (never allocated or
        // already freed) makes FromIntPtr throw InvalidOperationException. A target of another
        // type makes the cast throw InvalidCastException, and a null target yields null.
        nint targetHandle = new IntPtr(*(long*)a);
        GCHandle target = GCHandle.FromIntPtr(targetHandle);
        return (EventHandler)target.Target;
    }
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static unsafe EventHandlerGcHandle* SetEventHandlerTarget(EventHandlerGcHandle* a, EventHandler t) {
        // Retargets the existing handle in place. The value in the slot does not change, so every
        // struct holding a copy of that value sees the new target.
        nint targetHandle = new IntPtr(*(long*)a);
        GCHandle target = GCHandle.FromIntPtr(targetHandle);
        target.Target = (object)t;
        return a;
    }
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static unsafe void FreeEventHandlerHandle(EventHandlerGcHandle* a) {
        {
            nint targetHandle = new IntPtr(*(long*)a);
            GCHandle target = GCHandle.FromIntPtr(targetHandle);
            // After Free the slot is set to zero, so a second Free or a later Get on this slot
            // fails in FromIntPtr rather than reaching a released handle.
            target.Free();
            *(long*)a = 0;
        }
    }
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecuritySafeCritical()]
    internal static unsafe EventHandlerGcHandle* AllocEventHandlerHandle(EventHandlerGcHandle* a) {
        {
            // GCHandle.Alloc without a type argument makes a strong (Normal) handle. It starts
            // with a null target, so Get returns null until Set is called. The handle lives until
            // the matching Free, so each Alloc needs exactly one Free.
            IntPtr handle = (IntPtr)GCHandle.Alloc((object)null);
            *(long*)a = (long)handle.ToPointer();
        }
        return a;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe EventHandler<DownloadProgressArgs> GetDownloadProgressHandler(ProgressHandlerGcHandle* a) {
        // Same slot rules as the EventHandler helpers above, with the target cast to the generic
        // progress handler type.
        nint targetHandle = new IntPtr(*(long*)a);
        GCHandle target = GCHandle.FromIntPtr(targetHandle);
        return (EventHandler<DownloadProgressArgs>)target.Target;
    }
    [System.Security.SecurityCritical()]
    [System.Diagnostics.DebuggerStepThrough()]
    internal static unsafe ProgressHandlerGcHandle* SetDownloadProgressHandler(ProgressHandlerGcHandle* a, EventHandler<DownloadProgressArgs> t) {
        nint targetHandle = new IntPtr(*(long*)a);
        GCHandle target = GCHandle.FromIntPtr(targetHandle);
        target.Target = (object)t;
        return a;
    }
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static unsafe void FreeDownloadProgressHandle(ProgressHandlerGcHandle* a) {
        {
            nint targetHandle = new IntPtr(*(long*)a);
            GCHandle target = GCHandle.FromIntPtr(targetHandle);
            target.Free();
            *(long*)a = 0;
        }
    }
    [System.Security.SecuritySafeCritical()]
    [System.Diagnostics.DebuggerStepThrough()]
    internal static unsafe ProgressHandlerGcHandle* AllocDownloadProgressHandle(ProgressHandlerGcHandle* a) {
        {
            // Allocates an empty strong handle, as AllocEventHandlerHandle does; the progress
            // handler is attached later through SetDownloadProgressHandler.
            IntPtr handle = (IntPtr)GCHandle.Alloc((object)null);
            *(long*)a = (long)handle.ToPointer();
        }
        return a;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe FamiliesDownloaderHandler GetDownloaderHandler(DownloaderHandlerGcHandle* a) {
        nint targetHandle = new IntPtr(*(long*)a);
        GCHandle target = GCHandle.FromIntPtr(targetHandle);
        // A FamiliesDownloaderHandler target is read the same way; a zero slot or a wrong target
        // type throws.
        return (FamiliesDownloaderHandler)target.Target;
    }
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static unsafe DownloaderHandlerGcHandle* SetDownloaderHandler(DownloaderHandlerGcHandle* a, FamiliesDownloaderHandler t) {
        nint targetHandle = new IntPtr(*(long*)a);
        GCHandle target = GCHandle.FromIntPtr(targetHandle);
        target.Target = (object)t;
        return a;
    }
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static unsafe void FreeDownloaderHandle(DownloaderHandlerGcHandle* a) {
        {
            nint targetHandle = new IntPtr(*(long*)a);
            GCHandle target = GCHandle.FromIntPtr(targetHandle);
            // Frees the handler's handle and zeroes the slot, so the handler is no longer kept
            // alive through this struct.
            target.Free();
            *(long*)a = 0;
        }
    }
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecuritySafeCritical()]
    internal static unsafe DownloaderHandlerGcHandle* AllocDownloaderHandle(DownloaderHandlerGcHandle* a) {
        {
            IntPtr handle = (IntPtr)GCHandle.Alloc((object)null);
            *(long*)a = (long)handle.ToPointer();
        }
        return a;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe Autodesk.Factory.Core.AssetService.Utility.FamiliesDownloader GetFamiliesDownloader(DownloaderGcHandle* a) {
        nint targetHandle = new IntPtr(*(long*)a);
        GCHandle target = GCHandle.FromIntPtr(targetHandle);
        // This is the lookup that DownloadFamilies, DownloadFamiliesAsync, CancelFamiliesDownload
        // and WaitForFamiliesDownload go through.
        return (Autodesk.Factory.Core.AssetService.Utility.FamiliesDownloader)target.Target;
    }
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static unsafe DownloaderGcHandle* SetFamiliesDownloader(DownloaderGcHandle* a, Autodesk.Factory.Core.AssetService.Utility.FamiliesDownloader t) {
        nint targetHandle = new IntPtr(*(long*)a);
        GCHandle target = GCHandle.FromIntPtr(targetHandle);
        target.Target = (object)t;
        return a;
    }
    [System.Security.SecurityCritical()]
    [System.Diagnostics.DebuggerStepThrough()]
    internal static unsafe void FreeFamiliesDownloaderHandle(DownloaderGcHandle* a) {
        {
            nint targetHandle = new IntPtr(*(long*)a);
            GCHandle target = GCHandle.FromIntPtr(targetHandle);
            // Once this runs, the downloader operations above can no longer resolve this slot,
            // because FromIntPtr fails on zero.
            target.Free();
            *(long*)a = 0;
        }
    }
    [System.Security.SecuritySafeCritical()]
    [System.Diagnostics.DebuggerStepThrough()]
    internal static unsafe DownloaderGcHandle* AllocFamiliesDownloaderHandle(DownloaderGcHandle* a) {
        {
            IntPtr handle = (IntPtr)GCHandle.Alloc((object)null);
            *(long*)a = (long)handle.ToPointer();
        }
        return a;
    }
    internal static unsafe void InitNewVariant(CVariant* a) {
        // Passing true makes CreateVariant build a fresh Variant, so the wrapper starts with a
        // live target instead of a null one.
        CreateVariant(a, true);
    }
    internal static unsafe CComponentUtils* PassThroughComponentUtils(CComponentUtils* a) => a;
    internal static unsafe CComponentUtils* AssignComponentUtils(CComponentUtils* a, CComponentUtils* A_0) => a;
    internal static unsafe CComponentUtils* CopyComponentUtils(CComponentUtils* a, CComponentUtils* A_0) => a;
    internal static unsafe CComponentFactory* AssignComponentFactory(CComponentFactory* a, CComponentFactory* A_0) => a;
    internal static unsafe CComponentFactory* CopyComponentFactory(CComponentFactory* a, CComponentFactory* A_0) => a;
    internal static unsafe CInvFileNameUtilsNative* AssignInvFileNameUtils(CInvFileNameUtilsNative* a, CInvFileNameUtilsNative* A_0) => a;
    internal static unsafe CInvFileNameUtilsNative* CopyInvFileNameUtils(CInvFileNameUtilsNative* a, CInvFileNameUtilsNative* A_0) => a;
    internal static unsafe IDictionary<string, string> GetFamilyKeyParameters(CFamilyImpl* a) {
        // Returns null, not an empty dictionary, when the handle has no target, so callers can
        // tell a missing family from a family without key parameters.
        if (GetFamilyTarget((FamilyObjectHandle*)a) == null) {
            return null;
        }
        IDictionary<string, string> parameters = new Dictionary<string, string>();
        foreach (InventorParameter parameter in GetFamilyObjectFromHandle((FamilyObjectHandle*)a).FamilyParameters) {
            if (parameter.IsKey) {
                // Uses indexer assignment rather than Add, so when two key parameters share a name
                // the later one wins instead of throwing. For example, key A=1 followed by key A=2
                // leaves A=2.
                parameters[parameter.ParameterName] = parameter.ParameterValue;
            }
        }
        return parameters;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsServerFamily(CFamilyImpl* a) {
        // The is test is false for a null target, so an empty handle counts as not being a server
        // family.
        return GetFamilyTarget((FamilyObjectHandle*)a) is ServerFamily;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFamilyLive(CFamilyImpl* a) {
        ServerFamily family = GetFamilyTarget((FamilyObjectHandle*)a) as ServerFamily;
        if (family == null) {
            return false;
        }
        // Only LiveState values 1 and 3 count as live. Any other state, a non-server family or a
        // null target gives false.
        if (family.LiveState != (Autodesk.Factory.Core.AssetService.Objects.LiveState)1 && family.LiveState != (Autodesk.Factory.Core.AssetService.Objects.LiveState)3) {
            return false;
        }
        return true;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool FamilyHasVariants(CFamilyImpl* a) {
        // The target is checked before it is dereferenced, so an empty handle answers false
        // instead of throwing a NullReferenceException on HasVariants.
        if (GetFamilyTarget((FamilyObjectHandle*)a) == null) {
            return false;
        }
        return GetFamilyObjectFromHandle((FamilyObjectHandle*)a).HasVariants;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool FamilyHasLayerProperty(CFamilyImpl* a) {
        if (GetFamilyTarget((FamilyObjectHandle*)a) == null) {
            return false;
        }
        return GetFamilyObjectFromHandle((FamilyObjectHandle*)a).HasLayerProperty;
    }
    internal static unsafe Autodesk.Factory.Core.Data.AssetService.Objects.FactoryLayer GetFamilyLayer(CFamilyImpl* a) {
        // An empty handle gives a null layer, matching the false that FamilyHasLayerProperty
        // returns in the same case.
        if (GetFamilyTarget((FamilyObjectHandle*)a) == null) {
            return null;
        }
        return GetFamilyObjectFromHandle((FamilyObjectHandle*)a).LayerProperty;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MatchesFamilyParameters(CFamilyImpl* a, Parameters* parameters) {
        IDictionary<string, string> defaultParameters = null;
        if (GetFamilyTarget((FamilyObjectHandle*)a) == null) {
            return false;
        } else {
            // orv fills defaultParameters through ref, and its bool result is ignored here. orr
            // then receives the caller's parameters, null in the variant position and those
            // defaults, unlike MatchesAnyVariant, which supplies each variant's values.
            orv(a, ref defaultParameters);
            return orr(parameters, null, defaultParameters);
        }
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MatchesAnyVariant(CFamilyImpl* a, Parameters* parameters) {
        IDictionary<string, string> defaultParameters = null;
        if (GetFamilyTarget((FamilyObjectHandle*)a) == null) {
            return false;
        }
        defaultParameters = null;
        // defaultParameters is reset to null just before orv, so the ref call starts from an empty
        // reference.
        orv(a, ref defaultParameters);
        bool found = false;
        // Each variant's parameters are flattened to name-to-value strings and tested with the
        // same defaults, and the loop stops at the first match. With no variants the result is
        // false. For example, if only the second of two variants matches, both dictionaries are
        // built, found becomes true and the loop breaks.
        foreach (Variant variant in GetFamilyObjectFromHandle((FamilyObjectHandle*)a).Variants) {
            IDictionary<string, string> variantParameters = new Dictionary<string, string>();
            foreach (KeyValuePair<string, VariantParameterInfo> v in variant.Parameters) {
                variantParameters.Add(v.Key, v.Value.Value);
            }
            if (orr(parameters, variantParameters, defaultParameters)) {
                found = true;
                break;
            }
        }
        return found;
    }
    internal static unsafe CFamily* CreateFamilyFromId(CFamily* a, char* familyId) {
        // @new(8) reserves one 64-bit slot. If it returns null, the CFamily pointer is set to zero
        // and orn is not called.
        CFamilyImpl* implementation = (CFamilyImpl*)@new(8ul);
        bool constructed = false;
        try {
            if (implementation != null) {
                *(CFamilyImpl**)a = orn(implementation, familyId);
            } else {
                *(long*)a = 0;
            }
            // constructed is set only after the pointer is stored. If orn throws, the finally
            // block hands the block to delete before the exception propagates.
            constructed = true;
        } finally {
            if (!constructed) {
                delete(implementation, (void*)8);
            }
        }
        return a;
    }
    internal static unsafe CFamily* CreateFamilyFromCore(CFamily* a, Autodesk.Factory.Core.AssetService.Objects.Family coreFamily) {
        CFamilyImpl* implementation = (CFamilyImpl*)@new(8ul);
        bool constructed = false;
        try {
            if (implementation != null) {
                IntPtr test;
                // A new strong handle to coreFamily goes into the block, so the managed family
                // stays reachable until DisposeFamily frees that handle.
                test = (IntPtr)GCHandle.Alloc(coreFamily);
                *(long*)implementation = (long)test.ToPointer();
                *(CFamilyImpl**)a = implementation;
            } else {
                *(long*)a = 0;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete(implementation, (void*)8);
            }
        }
        return a;
    }
    internal static unsafe CFamily* AssignFamily(CFamily* a, CFamily* right) {
        // Copies the target, not the handle: the left handle is retargeted to the right one's
        // object. Both wrappers then hold separate handles to one family, so disposing either one
        // leaves the other's handle intact.
        AssignFamilyHandle(*(FamilyObjectHandle**)a, *(FamilyObjectHandle**)right);
        return a;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NotEqualFamilies(CFamily* a, CFamily* right) {
        // Inequality is simply the negation of ory on the same two wrappers.
        return ory(a, right) == false;
    }
    internal static unsafe void DisposeFamily(CFamily* a) {
        CFamilyImpl* implementation = *(CFamilyImpl**)a;
        // A null implementation pointer is skipped, so disposing a wrapper whose allocation failed
        // does nothing. Otherwise the handle is freed before the block is passed to delete.
        if (implementation != null) {
            FreeFamilyHandle((FamilyObjectHandle*)implementation);
            delete(implementation, (void*)8);
        }
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasFamilyObject(CFamily* a) {
        // The CFamily's first 8 bytes are the implementation pointer, and that block starts with
        // the handle slot, so one dereference yields the FamilyObjectHandle.
        return GetFamilyTarget(*(FamilyObjectHandle**)a) != null;
    }
    internal static unsafe Autodesk.Factory.Core.AssetService.Objects.Family GetFamilyObject(CFamily* a) {
        return GetFamilyTarget(*(FamilyObjectHandle**)a);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFamilyEmpty(CFamily* a) {
        return orh(*(CFamilyImpl**)a);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckIsServerFamily(CFamily* a) {
        // These Check wrappers dereference the CFamily once and delegate to the
        // implementation-level query, so the null-target rules above apply unchanged.
        return IsServerFamily(*(CFamilyImpl**)a);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckIsFamilyLive(CFamily* a) {
        return IsFamilyLive(*(CFamilyImpl**)a);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckFamilyHasVariants(CFamily* a) {
        return FamilyHasVariants(*(CFamilyImpl**)a);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckFamilyHasLayerProperty(CFamily* a) {
        return FamilyHasLayerProperty(*(CFamilyImpl**)a);
    }
    internal static unsafe Autodesk.Factory.Core.Data.AssetService.Objects.FactoryLayer GetFamilyLayerProperty(CFamily* a) {
        return GetFamilyLayer(*(CFamilyImpl**)a);
    }
    internal static unsafe void GetFamilyVariants(CFamily* a, std.NativeBlob24Bytes19* variants) {
        // The variants are written into the caller's native container through orp; nothing is
        // returned.
        orp(*(CFamilyImpl**)a, variants);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckFamilyParameters(CFamily* a, Parameters* parameters) {
        return MatchesFamilyParameters(*(CFamilyImpl**)a, parameters);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckFamilyVariants(CFamily* a, Parameters* parameters) {
        return MatchesAnyVariant(*(CFamilyImpl**)a, parameters);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetFamilyDefaultParameters(CFamily* a, ref IDictionary<string, string> defaultParameters) {
        // Forwards the caller's ref dictionary, so whatever orv stores there is visible to the
        // caller along with its bool result.
        return orv(*(CFamilyImpl**)a, ref defaultParameters);
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe Autodesk.Factory.Core.AssetService.Objects.Family GetFamilyObjectFromHandle(FamilyObjectHandle* a) {
        // Same lookup as GetFamilyTarget. The queries above use GetFamilyTarget for the null test
        // and this method to read members.
        nint targetHandle = new IntPtr(*(long*)a);
        GCHandle target = GCHandle.FromIntPtr(targetHandle);
        return (Autodesk.Factory.Core.AssetService.Objects.Family)target.Target;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe Autodesk.Factory.Core.AssetService.Objects.Family GetFamilyTarget(FamilyObjectHandle* a) {
        nint targetHandle = new IntPtr(*(long*)a);
        GCHandle target = GCHandle.FromIntPtr(targetHandle);
        return (Autodesk.Factory.Core.AssetService.Objects.Family)target.Target;
    }
    internal static unsafe FamilyObjectHandle* AssignFamilyHandle(FamilyObjectHandle* a, FamilyObjectHandle* r) {
        // The right-hand target is read first and then stored, so assigning a handle to itself
        // just re-sets the same object.
        Autodesk.Factory.Core.AssetService.Objects.Family right = GetFamilyTarget(r);
        nint targetHandle = new IntPtr(*(long*)a);
        GCHandle target = GCHandle.FromIntPtr(targetHandle);
        target.Target = (object)right;
        return a;
    }
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static unsafe FamilyObjectHandle* SetFamilyTarget(FamilyObjectHandle* a, Autodesk.Factory.Core.AssetService.Objects.Family t) {
        nint targetHandle = new IntPtr(*(long*)a);
        GCHandle target = GCHandle.FromIntPtr(targetHandle);
        target.Target = (object)t;
        return a;
    }
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static unsafe void FreeFamilyHandle(FamilyObjectHandle* a) {
        {
            // Frees the family's handle and zeroes the slot; DisposeFamily relies on this before
            // deleting the block.
            nint targetHandle = new IntPtr(*(long*)a);
            GCHandle target = GCHandle.FromIntPtr(targetHandle);
            target.Free();
            *(long*)a = 0;
        }
    }
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecuritySafeCritical()]
    internal static unsafe FamilyObjectHandle* AllocFamilyHandle(FamilyObjectHandle* a) {
        {
            // Starts the family slot with a strong handle to null, so HasFamilyObject is false
            // until a target is assigned.
            IntPtr handle = (IntPtr)GCHandle.Alloc((object)null);
            *(long*)a = (long)handle.ToPointer();
        }
        return a;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullComPointer(ComResultHandle* a, int @null) {
        // A nonzero @null is reported through _com_issue_error before any comparison. With zero,
        // the result says whether the stored interface pointer is zero.
        if (@null != 0) {
            _com_issue_error((-2147467261));
        }
        return *(long*)a == 0;
    }
    internal static unsafe Parameter* GetComParameter(ComResultHandle* a) {
        // A zero stored pointer is passed to _com_issue_error with a fixed negative HRESULT before
        // s is returned; GetComParameterOrThrow below has the same body.
        Parameter* s = *(Parameter**)a;
        if (s == null) {
            _com_issue_error((-2147467261));
        }
        return s;
    }
    internal static unsafe Parameter* GetComParameterOrThrow(ComResultHandle* a) {
        Parameter* s = *(Parameter**)a;
        if (s == null) {
            _com_issue_error((-2147467261));
        }
        return s;
    }
    internal static unsafe void DeallocateVariantArray(std.VariantArrayAllocator* a, CVariant* _Ptr, ulong _Count) {
        // Variant wrappers are one pointer each, hence the 8-byte element size passed with the
        // count.
        ono(_Ptr, _Count, 8ul);
    }
    internal static unsafe std.VariantArrayAllocator* CastToVariantAllocatorBase(std.NativeRecord24R* a) => (std.VariantArrayAllocator*)a;
    internal static unsafe CVariant* PassThroughVariant(CVariant* _Ptr) => _Ptr;
    internal static unsafe void DestroyVariantPointer(std.VariantArrayAllocator* a, CVariant* _Ptr) {
        // Releases the variant's managed handle and implementation block; the allocator argument
        // is not used.
        DisposeVariant(_Ptr);
    }
    internal static unsafe void ConstructVariantCopy(std.VariantPairAllocator* a, CVariant* _Ptr, CVariant* b) {
        CVariant* cleanup_pointer = _Ptr;
        bool constructed = false;
        try {
            if (_Ptr == null) {
                constructed = true;
                return;
            }
            // b's implementation pointer is dereferenced to get its raw GCHandle value.
            // CreateVariantFromPointer resolves that value and wraps the Variant in a second,
            // independent handle. A null _Ptr constructs nothing, and an exception hands
            // cleanup_pointer to delete.
            CreateVariantFromPointer(_Ptr, (void*)*(long*)*(CVariantImpl**)b);
            constructed = true;
        } finally {
            if (!constructed) {
                delete(cleanup_pointer, _Ptr);
            }
        }
    }
    internal static unsafe void ReleaseBstr(_bstr_t* a) {
        // Zeroing the slot after otv makes a second ReleaseBstr on the same wrapper skip the call
        // through the zero check.
        ulong s = (ulong)*(long*)a;
        if (s != 0ul) {
            otv(s);
            *(long*)a = 0;
        }
    }
    internal static unsafe void ClearVariant(_variant_t* a) {
        // The cast relies on _variant_t and CComVariant both starting with a VARIANT layout, so
        // both can be cleared by VariantClear.
        VariantClear((tagVARIANT*)a);
    }
    internal static unsafe void ClearComVariant(ATL.CComVariant* a) {
        VariantClear((tagVARIANT*)a);
    }
    internal static unsafe _variant_t* CopyVariant(_variant_t* a, tagVARIANT* varSrc) {
        // VariantInit must come first because VariantCopy clears the destination before copying.
        // On uninitialized memory, that clear would act on whatever type tag and pointer happened
        // to be there.
        VariantInit((tagVARIANT*)a);
        int hr = VariantCopy((tagVARIANT*)a, varSrc);
        // Any negative HRESULT is a failure and goes to _com_issue_error; zero and positive
        // success codes return a.
        if (hr < 0) {
            _com_issue_error(hr);
        }
        return a;
    }
    internal static void ThrowOnHResultFailure(int hr) {
        // One specific HRESULT is turned into a memory exception; every other value is passed to
        // AfxThrowOleException.
        if (hr == (-2147024882)) {
            AfxThrowMemoryException();
        }
        AfxThrowOleException(hr);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotNullComPointer(ComResultHandle* a, int @null) {
        if (@null != 0) {
            _com_issue_error((-2147467261));
        }
        return *(long*)a != 0;
    }
    internal static unsafe void FreeBstrString(ATL.CComBSTR* a) {
        // The BSTR pointer is read from the wrapper's first 8 bytes and handed to SysFreeString.
        SysFreeString((ushort*)*(long*)a);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDefaultVariant(CVariantImpl* a) {
        // An empty handle counts as not default rather than throwing on IsDefault;
        // IsVerifiedVariant follows the same rule.
        if (GetVariantObject((VariantObjectHandle*)a) == null) {
            return false;
        }
        return GetVariantTarget((VariantObjectHandle*)a).IsDefault;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsVerifiedVariant(CVariantImpl* a) {
        if (GetVariantObject((VariantObjectHandle*)a) == null) {
            return false;
        }
        return GetVariantTarget((VariantObjectHandle*)a).IsVerified;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VariantsEqual(CVariantImpl* a, CVariantImpl* right) {
        // Checks run cheapest first: same block, then same managed object (which also covers two
        // null targets), then Variant.Equals when both exist. For example, two blocks wrapping
        // distinct Variants that Equals accepts return true at the third step, while null against
        // a Variant returns false.
        if ((nint)a == (nint)right) {
            return true;
        }
        if (object.ReferenceEquals(GetVariantObject((VariantObjectHandle*)a), GetVariantObject((VariantObjectHandle*)right))) {
            return true;
        }
        if (GetVariantObject((VariantObjectHandle*)a) != null && GetVariantObject((VariantObjectHandle*)right) != null) {
            return GetVariantTarget((VariantObjectHandle*)a).Equals(GetVariantObject((VariantObjectHandle*)right));
        }
        return false;
    }
    internal static unsafe CVariant* CreateVariant(CVariant* a, [MarshalAs(UnmanagedType.U1)] bool bCreateNew) {
        Variant newVariant = null;
        // With false the handle targets null, so HasVariantObject reports false for the new
        // wrapper.
        if (bCreateNew) {
            newVariant = new Variant();
        }
        CVariantImpl* implementation = (CVariantImpl*)@new(8ul);
        bool constructed = false;
        try {
            if (implementation != null) {
                IntPtr test;
                test = (IntPtr)GCHandle.Alloc(newVariant);
                *(long*)implementation = (long)test.ToPointer();
                *(CVariantImpl**)a = implementation;
            } else {
                *(long*)a = 0;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete(implementation, (void*)8);
            }
        }
        return a;
    }
    internal static unsafe CVariant* CreateVariantFromPointer(CVariant* a, void* variantPointer) {
        // variantPointer must be a raw GCHandle value whose target is a Variant. Zero makes
        // FromIntPtr throw, and another target type makes the cast throw, in both cases before
        // anything is allocated.
        nint variantHandle = new IntPtr(variantPointer);
        GCHandle handle = GCHandle.FromIntPtr(variantHandle);
        Variant variant = (Variant)handle.Target;
        CVariantImpl* implementation = (CVariantImpl*)@new(8ul);
        bool constructed = false;
        try {
            if (implementation != null) {
                IntPtr test;
                // A new handle is taken rather than reusing the source's, so each wrapper frees
                // only its own handle while both keep the same Variant alive.
                test = (IntPtr)GCHandle.Alloc(variant);
                *(long*)implementation = (long)test.ToPointer();
                *(CVariantImpl**)a = implementation;
            } else {
                *(long*)a = 0;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete(implementation, (void*)8);
            }
        }
        return a;
    }
    internal static unsafe CVariant* AssignVariant(CVariant* a, CVariant* right) {
        // Retargets the left handle to the right one's Variant, as AssignFamily does for families;
        // no new handle is created.
        AssignVariantHandle(*(VariantObjectHandle**)a, *(VariantObjectHandle**)right);
        return a;
    }
    internal static unsafe void DisposeVariant(CVariant* a) {
        CVariantImpl* implementation = *(CVariantImpl**)a;
        // Mirrors DisposeFamily: a null implementation pointer is skipped, otherwise the handle is
        // freed and then the block is deleted.
        if (implementation != null) {
            FreeVariantHandle((VariantObjectHandle*)implementation);
            delete(implementation, (void*)8);
        }
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasVariantObject(CVariant* a) {
        return GetVariantObject(*(VariantObjectHandle**)a) != null;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckVariantIsDefault(CVariant* a) {
        return IsDefaultVariant(*(CVariantImpl**)a);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckVariantIsVerified(CVariant* a) {
        return IsVerifiedVariant(*(CVariantImpl**)a);
    }
    internal static unsafe void GetVariantParameters(CVariant* a, std.VariantParameterList* parameters) {
        // The parameters are written into the caller's native list through ouu.
        ouu(*(CVariantImpl**)a, parameters);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckVariantsEqual(CVariant* a, CVariant* right) {
        return VariantsEqual(*(CVariantImpl**)a, *(CVariantImpl**)right);
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe Autodesk.Factory.Core.AssetService.Objects.Variant GetVariantTarget(VariantObjectHandle* a) {
        nint targetHandle = new IntPtr(*(long*)a);
        GCHandle target = GCHandle.FromIntPtr(targetHandle);
        return (Autodesk.Factory.Core.AssetService.Objects.Variant)target.Target;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe Autodesk.Factory.Core.AssetService.Objects.Variant GetVariantObject(VariantObjectHandle* a) {
        // Same lookup as GetVariantTarget; VariantsEqual uses this one for identity and null
        // checks.
        nint targetHandle = new IntPtr(*(long*)a);
        GCHandle target = GCHandle.FromIntPtr(targetHandle);
        return (Autodesk.Factory.Core.AssetService.Objects.Variant)target.Target;
    }
    internal static unsafe VariantObjectHandle* AssignVariantHandle(VariantObjectHandle* a, VariantObjectHandle* r) {
        Autodesk.Factory.Core.AssetService.Objects.Variant right = GetVariantObject(r);
        nint targetHandle = new IntPtr(*(long*)a);
        GCHandle target = GCHandle.FromIntPtr(targetHandle);
        target.Target = (object)right;
        return a;
    }
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static unsafe void FreeVariantHandle(VariantObjectHandle* a) {
        {
            nint targetHandle = new IntPtr(*(long*)a);
            GCHandle target = GCHandle.FromIntPtr(targetHandle);
            // Frees the variant's handle and zeroes the slot, so later lookups through this slot
            // fail in FromIntPtr.
            target.Free();
            *(long*)a = 0;
        }
    }
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecuritySafeCritical()]
    internal static unsafe VariantObjectHandle* AllocVariantHandle(VariantObjectHandle* a) {
        {
            // Starts the variant slot with a strong handle to null; GetVariantObject returns null
            // until a target is assigned.
            IntPtr handle = (IntPtr)GCHandle.Alloc((object)null);
            *(long*)a = (long)handle.ToPointer();
        }
        return a;
    }
    internal static unsafe std.VariantNodeList* CastToVariantNodeList(std.VariantNodeAllocator* a) => (std.VariantNodeList*)a;
    internal static unsafe void DeallocateVariantNode(std.VariantNodeAllocator* a, std.NativeRecord48_79* _Pnode) {
        // Variant list nodes are 48 bytes each, both for a single node and for arrays of count
        // nodes.
        ono(_Pnode, 1ul, 48ul);
    }
    internal static unsafe void DeallocateVariantNodes(std.VariantNodeList* a, std.NativeRecord48_79* _Ptr, ulong _Count) {
        ono(_Ptr, _Count, 48ul);
    }
    /// <summary>
    /// Returns a fixed failure HRESULT without reading either argument.
    /// </summary>
    internal static unsafe int ReturnNotImplemented(IUtilMiniToolbarEventsHandler* a, MiniToolbarValueEditorObject* A_0) => -2147467263;
}
