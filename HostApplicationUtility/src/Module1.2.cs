/*
 * Collects small unsafe helpers that sit between managed code and native command, snap and
 * container structures. Command types share one pattern. An id getter returns a stored key. A
 * factory allocates a fixed-size block with @new, runs the type's constructor in place, and frees
 * the block with the same size if construction throws. A handling method marks the event not
 * handled before raising a numbered command event. Holder accessors read a pointer from the first
 * eight bytes of a native wrapper and report a null through _com_issue_error, while the paired
 * checks report any nonzero comparand the same way. Container helpers copy a block's leading eight
 * bytes, cast storage to allocator views and pass element counts and sizes to DeallocateBlock.
 */
using System.Runtime.InteropServices;

using Autodesk.Factory.Common.Exception;
using Autodesk.Factory.Core.Wpf.Dialogs;
using Autodesk.Factory.FileManagementSystem.Common;

internal partial class Module1
{
	/// <summary>
	/// Makes the drawing's linked files editable, then saves. It returns a negative code without
	/// saving when the links can't be made editable or GenerateDWGException is raised. Otherwise it
	/// returns SaveDrawing's result, and rolls the save back first when that result is negative.
	/// </summary>
	internal static unsafe int SaveDrawingWithEditableLinks(Document* pTargetDoc, ATL.StringHandle* strInvDwgPath)
	{
		var flag = 0;
		try
		{
			// The filter leaves out the primary file and asset instance files, so neither kind is
			// part of what MakeLinkedFileWithRefsEditable is asked to make editable.
			var factoryFileFilterSetting = new FactoryFileFilterSetting
			{
				IncludePrimaryFile = false,
				IncludeAssetInstanceFile = false
			};
			// The path is copied out of the native string handle into a managed string. A false
			// result returns the fixed failure code before any save is attempted.
			if (!FactoryFileManagementSystem.MakeLinkedFileWithRefsEditable(new string(GetStringData((ATL.SimpleStringBase*)strInvDwgPath)), factoryFileFilterSetting, true, false))
				return unchecked((int)0x80004005u);
			// A negative result counts as failure. The save is rolled back, but the failure code
			// is still passed on to the caller rather than being replaced.
			flag = SaveDrawing(pTargetDoc, strInvDwgPath);
			if (flag < 0)
				RollBackDrawingSave(pTargetDoc, strInvDwgPath);
		}
		catch (GenerateDWGException)
		{
			return unchecked((int)0x80004005u);
		}
		return flag;
	}

	/// <summary>
	/// Copies only the leading eight bytes of the source block into target. The other bytes of the
	/// source are not copied. Target is returned so the call can be used inline.
	/// </summary>
	internal static unsafe std.Block11Size8* CopyHandleValue(std.Block92Size24* source, std.Block11Size8* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	/// <summary>
	/// Constructs value into the slot at _Ptr when _Ptr is non-null; a null _Ptr skips construction
	/// and counts as success. If ConstructStringHandle throws, constructed is still false, so the
	/// finally block calls delete on _Ptr while the exception propagates.
	/// </summary>
	internal static unsafe void AssignGuardedPointer(std.StringHandleAllocator* allocator, ATL.StringHandle* _Ptr, ATL.StringHandle* value)
	{
		var constructed = false;
		try
		{
			if (_Ptr != null)
			{
				ConstructStringHandle(_Ptr, value);
			}
			// Set only after construction returns, so the finally block can tell a normal exit
			// from an exception.
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(_Ptr, _Ptr);
			}
		}
	}

	/// <summary>
	/// Runs DestroyStringHandle on the element but frees no memory; buffers are released
	/// separately, for example through DeallocatePointerBuffer.
	/// </summary>
	internal static unsafe void ReleasePointer(std.StringHandleAllocatorBase* allocator, ATL.StringHandle* _Ptr)
	{
		DestroyStringHandle(_Ptr);
	}

	internal static unsafe ATL.StringHandle* ReturnSamePointer(ATL.StringHandle* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Passes _Count with an element size of eight bytes, so a buffer of 4 handles is described as
	/// 32 bytes.
	/// </summary>
	internal static unsafe void DeallocatePointerBuffer(std.StringHandleAllocatorBase* allocator, ATL.StringHandle* _Ptr, ulong _Count)
	{
		DeallocateBlock(_Ptr, _Count, 8ul);
	}

	/// <summary>
	/// Reinterprets the vector storage as its allocator view; this relies on that view starting at
	/// offset zero of the storage.
	/// </summary>
	internal static unsafe std.StringHandleAllocatorBase* CastToPointerBuffer(std.StringHandleVectorStorage* storage)
	{
		return (std.StringHandleAllocatorBase*)storage;
	}

	internal static unsafe void DestroyHandleValue(std.Block92Size24* handle)
	{
		DestroyHandleStorage(handle);
	}

	/// <summary>
	/// The id comes from a stored key rather than from pThis, which this getter does not read.
	/// </summary>
	internal static unsafe int GetAddDwgUnderlayCommandId(CAddDWGUnderlayCmd* pThis)
	{
		return AddDwgUnderlayCommandKey;
	}

	internal static unsafe FW.CBaseCommand* CreateAddDwgUnderlayCommand()
	{
		var memory = (CAddDWGUnderlayCmd*)@new(272ul);
		var constructed = false;
		try
		{
			CAddDWGUnderlayCmd* command = null;
			if (memory != null)
			{
				command = ConstructAddDwgUnderlayCommand(memory);
			}
			// Reached only when construction returned normally; this keeps the finally block from
			// freeing a live command.
			constructed = true;
			return (FW.CBaseCommand*)command;
		}
		finally
		{
			if (!constructed)
			{
				delete(memory, 272ul);
			}
		}
	}

	internal static unsafe int GetAddDwgUnderlayFromVaultCommandId(CAddDWGUnderlayFromVaultCmd* pThis)
	{
		return AddDwgUnderlayFromVaultCommandKey;
	}

	internal static unsafe FW.CBaseCommand* CreateAddDwgUnderlayFromVaultCommand()
	{
		var memory = (CAddDWGUnderlayFromVaultCmd*)@new(272ul);
		var constructed = false;
		try
		{
			CAddDWGUnderlayFromVaultCmd* command = null;
			if (memory != null)
			{
				command = ConstructAddDwgUnderlayFromVaultCommand(memory);
			}
			constructed = true;
			return (FW.CBaseCommand*)command;
		}
		finally
		{
			if (!constructed)
			{
				delete(memory, 272ul);
			}
		}
	}

	/// <summary>
	/// Returns true when the holder's leading pointer is zero. A nonzero nullValue is reported
	/// through _com_issue_error before the holder is read, so only zero is an accepted comparand.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNullPointerChecked(NativeRecord007* holder, int nullValue)
	{
		if (nullValue != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)holder == 0L;
	}

	/// <summary>
	/// Reads the application pointer stored at the start of the holder. A null is reported through
	/// _com_issue_error with the same code the null checks use.
	/// </summary>
	internal static unsafe Application* GetApplicationOrThrow(NativeRecord007* holder)
	{
		var application = *(Application**)holder;
		if (application == null)
		{
			_com_issue_error(-2147467261);
		}
		return application;
	}

	internal static unsafe int GetAssetChainBuilderCommandId(CAssetChainBuilderCmd* pThis)
	{
		return AssetChainBuilderCommandKey;
	}

	internal static unsafe void DisposeAssetChainBuilderCommand(CAssetChainBuilderCmd* pThis)
	{
		DisposeBaseCommand((FW.CBaseCommand*)pThis);
	}

	/// <summary>
	/// Always sets the handling code to not handled, ignoring the timing and context. It then
	/// returns whatever raising command event 4482 returns.
	/// </summary>
	internal static unsafe int GetAssetChainBuilderHandling(CAssetChainBuilderCmd* pThis, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
	{
		*pHandlingCode = HandlingCodeEnum.kEventNotHandled;
		return RaiseCommandEvent(4482);
	}

	/// <summary>
	/// GetManageFactory is called for its effect before the base command executes, and the base
	/// command's result is returned unchanged.
	/// </summary>
	internal static unsafe int ExecuteAssetChainBuilder(CAssetChainBuilderCmd* pThis)
	{
		GetManageFactory();
		return ExecuteBaseCommand((FW.CBaseCommand*)pThis);
	}

	internal static unsafe CommandManager* GetCommandManagerOrThrow(NativeRecord038* holder)
	{
		var commandManager = *(CommandManager**)holder;
		if (commandManager == null)
		{
			_com_issue_error(-2147467261);
		}
		return commandManager;
	}

	internal static unsafe int GetBomAssetControlCommandId(CBomAssetControlCmd* pThis)
	{
		return BomAssetControlCommandKey;
	}

	internal static unsafe FW.CBaseCommand* CreateBomAssetControlCommand()
	{
		var memory = (CBomAssetControlCmd*)@new(112ul);
		var constructed = false;
		try
		{
			CBomAssetControlCmd* command = null;
			if (memory != null)
			{
				command = ConstructBomAssetControlCommand(memory);
			}
			constructed = true;
			return (FW.CBaseCommand*)command;
		}
		finally
		{
			if (!constructed)
			{
				delete(memory, 112ul);
			}
		}
	}

	/// <summary>
	/// Same handling shape as the other commands: the code is forced to not handled and only the
	/// raised event number differs, here 4150.
	/// </summary>
	internal static unsafe int GetBomAssetControlHandling(CBomAssetControlCmd* pThis, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
	{
		*pHandlingCode = HandlingCodeEnum.kEventNotHandled;
		return RaiseCommandEvent(4150);
	}

	internal static unsafe int GetChangeAssetMemberCommandId(CChangeIAssetMemberCmd* pThis)
	{
		return ChangeAssetMemberCommandKey;
	}

	/// <summary>
	/// Factory pattern with a 160-byte block, used for both allocation and release.
	/// </summary>
	internal static unsafe FW.CBaseCommand* CreateChangeAssetMemberCommand()
	{
		var memory = (CChangeIAssetMemberCmd*)@new(160ul);
		var constructed = false;
		try
		{
			CChangeIAssetMemberCmd* command = null;
			if (memory != null)
			{
				command = ConstructChangeAssetMemberCommand(memory);
			}
			constructed = true;
			return (FW.CBaseCommand*)command;
		}
		finally
		{
			if (!constructed)
			{
				delete(memory, 160ul);
			}
		}
	}

	/// <summary>
	/// Same zero test as IsNullPointerChecked, but nullValue comes first in the parameter list
	/// here.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEmptyHandle(int nullValue, NativeRecord078* holder)
	{
		if (nullValue != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)holder == 0L;
	}

	/// <summary>
	/// Ignores both arguments and returns a fixed negative code for every call.
	/// </summary>
	internal static unsafe int GetSnapFailureCode(CCommandSnap* pThis, SnapInfo* A_0)
	{
		return unchecked((int)0x80004001u);
	}

	internal static unsafe int HandleWindowMessage(CCommandSnap* pThis, tagMSG* A_0)
	{
		return 0;
	}

	internal static unsafe void DisposeCenterMarker(CCenterMarkerNode* pThis)
	{
		DisposeSharedNode((ITS.CG.CGiSharedNode*)pThis);
	}

	/// <summary>
	/// Clears the preview before the selection, and returns zero whatever those calls do.
	/// </summary>
	internal static unsafe int ResetSnapState(CCommandSnap* pThis)
	{
		ClearSnapPreview(pThis);
		ClearSnapSelection(pThis);
		return 0;
	}

	/// <summary>
	/// Picks between SetDllDoSnap and SetDllNoSnap from the key state, whether the current snap
	/// mode includes locators, and whether custom connector entry is active. On key down, locators
	/// with entry give DoSnap and neither gives NoSnap. On key up, locators without entry give
	/// NoSnap and entry without locators gives DoSnap. Every other mix leaves result at zero and
	/// calls neither. For example, releasing the key in locator mode with no entry calls
	/// SetDllNoSnap.
	/// </summary>
	internal static unsafe int HandleSnapKeyChange(CCommandSnap* pThis, [MarshalAs(UnmanagedType.U1)] bool bKeyDown)
	{
		var result = 0;
		// Read once, so every branch tests the same entry state; by contrast, the snap mode is
		// fetched again by each test.
		var flag = IsCustomConnectorEnterMode(pThis);
		if (bKeyDown)
		{
			if (IsSetToSnapType(GetCurrentSnapMode(), eSnapType.kSnapModeLocators) && flag)
				result = SetDllDoSnap(pThis);
			else if (!IsSetToSnapType(GetCurrentSnapMode(), eSnapType.kSnapModeLocators) && !flag)
				result = SetDllNoSnap(pThis);
		}
		else if (IsSetToSnapType(GetCurrentSnapMode(), eSnapType.kSnapModeLocators) && !flag)
			result = SetDllNoSnap(pThis);
		else if (!IsSetToSnapType(GetCurrentSnapMode(), eSnapType.kSnapModeLocators) && flag)
			result = SetDllDoSnap(pThis);
		return result;
	}

	internal static unsafe int OnSnapPreview(CCommandSnap* pThis, IDispatch* pPreSelectEntity, Point* pModelPosition, Point2d* pViewPosition, View* pView)
	{
		return 0;
	}

	internal static unsafe int OnSnapLocated(CCommandSnap* pThis, IDispatch* pPreSelectEntity, Point* pOriginModelPosition, Point2d* pViewPosition, SnapInfo* snapInfo, View* pView)
	{
		return 0;
	}

	internal static unsafe int OnSnapPreSelectChanged(CCommandSnap* pThis, IDispatch* pPreSelectEntity, Point* pOriginModelPosition, Point2d* pViewPosition, View* pView)
	{
		return 0;
	}

	/// <summary>
	/// Forwards to ComputeConnectorMatrix with its last flag set to true only when source, target
	/// and output slot are all non-null. Otherwise it returns a fixed failure code and leaves
	/// *ppMatrix unwritten.
	/// </summary>
	internal static unsafe int ComputeConnectorTransform(CCommandSnap* pThis, CConnectorInstance* pSourceConnector, CConnectorInstance* pTargetConnector, Matrix** ppMatrix)
	{
		if (pSourceConnector != null && pTargetConnector != null && ppMatrix != null)
		{
			return ComputeConnectorMatrix(pSourceConnector, pTargetConnector, ppMatrix, true);
		}
		return unchecked((int)0x80070057u);
	}

	/// <summary>
	/// Returns a fixed failure code without reading either vector.
	/// </summary>
	internal static unsafe int ValidateCompositeInstances(CCommandSnap* pThis, std.Block96Size24* vecSourceCompInsts, std.Block104Size24* excluededOccs)
	{
		return unchecked((int)0x80004005u);
	}

	internal static unsafe int OnSnapSelected(CCommandSnap* pThis, CSnap* pSuitableSnap, IDispatch* pPreSelectEntity, Point* pModelPosition, Point2d* pViewPosition, View* pView)
	{
		return 0;
	}

	/// <summary>
	/// Like CopyHandleValue, this and the copy helpers below move only the leading eight bytes of
	/// the source into target and return target.
	/// </summary>
	internal static unsafe std.ListIteratorValue* CopyIteratorValue(std.ListIteratorHolder* source, std.ListIteratorValue* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal static unsafe std.NodeReference* CopyNodeRef(std.Block35Size16* source, std.NodeReference* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal static unsafe std.LinkReference* CopyLinkRef(std.Block102Size24* source, std.LinkReference* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal static unsafe std.Block20Size8* CopyLinkHandle(std.Block102Size24* source, std.Block20Size8* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal static unsafe void DestroyLinkStorage(std.Block102Size24* storage)
	{
		DestroyLinkStorageCore(storage);
	}

	internal static unsafe std.TreeReference* CopyTreeRef(std.SetTree* source, std.TreeReference* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	/// <summary>
	/// The body is identical to CopyTreeRef: the same eight-byte copy between the same types.
	/// </summary>
	internal static unsafe std.TreeReference* CopyTreeHandle(std.SetTree* source, std.TreeReference* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal static unsafe void DestroyTreeStorage(std.Block104Size24* storage)
	{
		DestroyTreeStorageCore(storage);
	}

	/// <summary>
	/// Unlike IsNullPointerChecked, this returns true when the stored pointer is set; the
	/// nonzero-comparand rule is the same.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSetOptionsChecked(NativeRecord073* holder, int nullValue)
	{
		if (nullValue != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)holder != 0L;
	}

	/// <summary>
	/// Accessor pattern shared by the geometry getters below: read the leading pointer and report a
	/// null through _com_issue_error before returning it.
	/// </summary>
	internal static unsafe GeneralOptions* GetGeneralOptions(NativeRecord073* holder)
	{
		var options = *(GeneralOptions**)holder;
		if (options == null)
		{
			_com_issue_error(-2147467261);
		}
		return options;
	}

	internal static unsafe Circle* GetCircle(NativeRecord029* holder)
	{
		var circle = *(Circle**)holder;
		if (circle == null)
		{
			_com_issue_error(-2147467261);
		}
		return circle;
	}

	internal static unsafe EllipticalArc* GetEllipticalArc(NativeRecord063* holder)
	{
		var arc = *(EllipticalArc**)holder;
		if (arc == null)
		{
			_com_issue_error(-2147467261);
		}
		return arc;
	}

	internal static unsafe EllipseFull* GetFullEllipse(NativeRecord061* holder)
	{
		var ellipse = *(EllipseFull**)holder;
		if (ellipse == null)
		{
			_com_issue_error(-2147467261);
		}
		return ellipse;
	}

	internal static unsafe Arc3d* GetArc3d(NativeRecord011* holder)
	{
		var arc = *(Arc3d**)holder;
		if (arc == null)
		{
			_com_issue_error(-2147467261);
		}
		return arc;
	}

	/// <summary>
	/// This and IsPointNullChecked test the same holder type and differ only in whether a set or a
	/// zero pointer yields true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsPointNotNullChecked(NativeRecord102* holder, int nullValue)
	{
		if (nullValue != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)holder != 0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsPointNullChecked(NativeRecord102* holder, int nullValue)
	{
		if (nullValue != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)holder == 0L;
	}

	internal static unsafe Point* GetPoint(NativeRecord102* holder)
	{
		var point = *(Point**)holder;
		if (point == null)
		{
			_com_issue_error(-2147467261);
		}
		return point;
	}

	/// <summary>
	/// Frees the single 24-byte block whose address is stored in the holder's first eight bytes.
	/// The holder itself is not cleared.
	/// </summary>
	internal static unsafe void FreeSnapBuffer24(std.Buffer24Holder* holder)
	{
		DeallocateBlock(*(void**)holder, 1ul, 24ul);
	}

	/// <summary>
	/// Same as FreeSnapBuffer24, with one 48-byte block.
	/// </summary>
	internal static unsafe void FreeSnapBuffer48(std.Buffer48Holder* holder)
	{
		DeallocateBlock(*(void**)holder, 1ul, 48ul);
	}

	internal static unsafe std.SnapPointerAllocator* CastToSnapVector(std.SnapVectorStorage* storage)
	{
		return (std.SnapPointerAllocator*)storage;
	}

	internal static unsafe void DestroyNodeIterator(std.Block35Size16* iterator)
	{
		DestroyNodeIteratorCore(iterator);
	}

	internal static unsafe std.NodeReferenceAlt* CopyNodeRef(std.Block35Size16* source, std.NodeReferenceAlt* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal static unsafe void InitSnapRange(std.Block102Size24* storage, CSnap** _First, CSnap** _Last)
	{
	}

	/// <summary>
	/// Same single-block release, with 32 bytes.
	/// </summary>
	internal static unsafe void FreeSnapBuffer32(std.Buffer32Holder* holder)
	{
		DeallocateBlock(*(void**)holder, 1ul, 32ul);
	}

	/// <summary>
	/// Element size 24 matches FreeSnapBuffer24, so a buffer of 3 nodes is described as 72 bytes.
	/// </summary>
	internal static unsafe void FreeBuffer24Elements(std.Buffer24Allocator* allocator, std.Buffer24Node* _Ptr, ulong _Count)
	{
		DeallocateBlock(_Ptr, _Count, 24ul);
	}

	internal static unsafe std.Buffer24Allocator* CastToNodeVector(std.NodeVectorStorage* storage)
	{
		return (std.Buffer24Allocator*)storage;
	}

	/// <summary>
	/// Occurrence pointers are counted as eight bytes each, like the other pointer buffers.
	/// </summary>
	internal static unsafe void FreeOccurrenceBuffer(std.OccurrencePointerAllocator* allocator, ComponentOccurrence** _Ptr, ulong _Count)
	{
		DeallocateBlock(_Ptr, _Count, 8ul);
	}

	internal static unsafe std.OccurrencePointerAllocator* CastToOccurrenceVector(std.OccurrenceVectorStorage* storage)
	{
		return (std.OccurrencePointerAllocator*)storage;
	}

	/// <summary>
	/// Buffer of 48-byte elements: _Count of 2 describes 96 bytes.
	/// </summary>
	internal static unsafe void FreeBuffer48Elements(std.Buffer48Allocator* allocator, std.Buffer48Node* _Ptr, ulong _Count)
	{
		DeallocateBlock(_Ptr, _Count, 48ul);
	}

	internal static unsafe std.Buffer48Allocator* CastToBufferView(std.Buffer48Holder* holder)
	{
		return (std.Buffer48Allocator*)holder;
	}

	internal static unsafe void FreeSnapPointers(std.SnapPointerAllocator* allocator, CSnap** _Ptr, ulong _Count)
	{
		DeallocateBlock(_Ptr, _Count, 8ul);
	}

	internal static unsafe void FreeBuffer32Elements(std.Buffer32Allocator* allocator, std.Buffer32Node* _Ptr, ulong _Count)
	{
		DeallocateBlock(_Ptr, _Count, 32ul);
	}

	internal static unsafe std.Buffer32Allocator* CastToBuffer32(std.Buffer32Holder* holder)
	{
		return (std.Buffer32Allocator*)holder;
	}

	/// <summary>
	/// Destroys the finder and frees it with a 216-byte size. The caller's pointer is then set to
	/// null even if it already was, so a second call does nothing.
	/// </summary>
	internal static unsafe void DeleteConnectorFinder(CNearestConnectorFinder** pObject)
	{
		var finder = *pObject;
		if (finder != null)
		{
			DestroyConnectorFinder(finder);
			delete(finder, 216ul);
		}
		*pObject = null;
	}

	internal static unsafe CSnap** GetSnapPointerRef(CSnap** _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void NoOpSnapRelease(std.SnapPointerAllocator* allocator, CSnap** _Ptr)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLockNotNullChecked(NativeRecord054* holder, int nullValue)
	{
		if (nullValue != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)holder != 0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLinkNotNullChecked(NativeRecord051* holder, int nullValue)
	{
		if (nullValue != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)holder != 0L;
	}

	internal static unsafe void FreeBuffer48Node(std.Buffer48Holder* holder, std.Buffer48Node* _Pnode)
	{
		// Releases one 48-byte node; the holder argument is not read.
		DeallocateBlock(_Pnode, 1ul, 48ul);
	}

	internal static unsafe void FreeBuffer32Node(std.Buffer32Holder* holder, std.Buffer32Node* _Pnode)
	{
		DeallocateBlock(_Pnode, 1ul, 32ul);
	}

	internal static unsafe void FreeNewNode(std.SetTree* tree, std.Buffer32Node* _Newnode)
	{
		// Releases a single 32-byte tree node, the same size used by FreeBuffer32Node.
		DeallocateBlock(_Newnode, 1ul, 32ul);
	}

	/// <summary>
	/// Copies the pointer stored at value into the slot. A null slot skips the write, and value is
	/// then not read.
	/// </summary>
	internal static unsafe void AssignSnapPointer(std.SnapPointerConstructor* constructor, CSnap** _Ptr, CSnap** value)
	{
		if (_Ptr != null)
		{
			*_Ptr = *value;
		}
	}

	/// <summary>
	/// Overload that fixes the timer id argument at 1343 and forwards the elapse time and the
	/// output slot for the new event id.
	/// </summary>
	internal static unsafe int SetCommandTimer(CCommandTimer* pThis, uint uElapse, ulong* newIDEvent)
	{
		return SetCommandTimer(pThis, 1343ul, uElapse, newIDEvent);
	}

	internal static unsafe std.Block31Size8* CopyIteratorValueAlt(std.Block114Size24* source, std.Block31Size8* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal static unsafe void DestroyIterator(std.Block114Size24* iterator)
	{
		DestroyIteratorCore(iterator);
	}

	internal static unsafe std.IndexAllocator* CastToIndexVector(std.IndexVectorStorage* storage)
	{
		return (std.IndexAllocator*)storage;
	}

	internal static unsafe void FreeIndexBuffer(std.IndexAllocator* allocator, ulong* _Ptr, ulong _Count)
	{
		// Indices are released as eight-byte elements, so a buffer of 10 indices is described as
		// 80 bytes.
		DeallocateBlock(_Ptr, _Count, 8ul);
	}

	internal static unsafe ulong* GetIndexPointer(ulong* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void NoOpIndexRelease(std.IndexAllocator* allocator, ulong* _Ptr)
	{
	}

	/// <summary>
	/// Same null-slot rule as AssignSnapPointer, applied to index values.
	/// </summary>
	internal static unsafe void AssignIndexPointer(std.IndexConstructor* constructor, ulong* _Ptr, ulong* value)
	{
		if (_Ptr != null)
		{
			*_Ptr = *value;
		}
	}

	internal static unsafe int GetConnectorLinkCommandId(CConnectorLinkCmd* pThis)
	{
		return ConnectorLinkCommandKey;
	}

	internal static unsafe FW.CBaseCommand* CreateConnectorLinkCommand()
	{
		var memory = (CConnectorLinkCmd*)@new(320ul);
		var constructed = false;
		try
		{
			CConnectorLinkCmd* command = null;
			if (memory != null)
			{
				command = ConstructConnectorLinkCommand(memory);
			}
			constructed = true;
			return (FW.CBaseCommand*)command;
		}
		finally
		{
			if (!constructed)
			{
				delete(memory, 320ul);
			}
		}
	}

	internal static unsafe int GetConnectorLinkHandling(CConnectorLinkCmd* pThis, EventTimingEnum BeforeOrAfter, NameValueMap* Context, HandlingCodeEnum* HandlingCode)
	{
		*HandlingCode = HandlingCodeEnum.kEventNotHandled;
		return RaiseCommandEvent(4129);
	}

	internal static unsafe std.StringReference* CopyStringRef(std.Block34Size16* source, std.StringReference* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	/// <summary>
	/// True when the control pointer is set; a nonzero comparand is reported first.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCommandBarNotNullChecked(NativeRecord036* holder, int nullValue)
	{
		if (nullValue != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)holder != 0L;
	}

	internal static unsafe CommandBarControl* GetCommandBarControl(NativeRecord036* holder)
	{
		var control = *(CommandBarControl**)holder;
		if (control == null)
		{
			_com_issue_error(-2147467261);
		}
		return control;
	}

	internal static unsafe CommandBarControls* GetCommandBarControls(NativeRecord037* holder)
	{
		var controls = *(CommandBarControls**)holder;
		if (controls == null)
		{
			_com_issue_error(-2147467261);
		}
		return controls;
	}

	/// <summary>
	/// Returns null whatever type is asked for; neither argument is read.
	/// </summary>
	internal static unsafe void* ResolveRefCountPointer(std._Ref_count_base* refCount, type_info* A_0)
	{
		return null;
	}

	internal static unsafe int GetContextMenuHelpCommandId(CContextMenuHelpCmd* pThis)
	{
		return ContextMenuHelpCommandKey;
	}

	internal static unsafe int GetConvertFactoryCommandId(CConvertFactoryCmd* pThis)
	{
		return ConvertFactoryCommandKey;
	}

	/// <summary>
	/// Factory pattern with a 232-byte block.
	/// </summary>
	internal static unsafe FW.CBaseCommand* CreateConvertFactoryCommand()
	{
		var memory = (CConvertFactoryCmd*)@new(232ul);
		var constructed = false;
		try
		{
			CConvertFactoryCmd* command = null;
			if (memory != null)
			{
				command = ConstructConvertFactoryCommand(memory);
			}
			constructed = true;
			return (FW.CBaseCommand*)command;
		}
		finally
		{
			if (!constructed)
			{
				delete(memory, 232ul);
			}
		}
	}

	/// <summary>
	/// Same sequence as ExecuteAssetChainBuilder: GetManageFactory first, then the base command's
	/// result.
	/// </summary>
	internal static unsafe int ExecuteConvertFactory(CConvertFactoryCmd* pThis)
	{
		GetManageFactory();
		return ExecuteBaseCommand((FW.CBaseCommand*)pThis);
	}

	internal static unsafe int GetConvertFactoryHandling(CConvertFactoryCmd* pThis, EventTimingEnum eBeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
	{
		*pHandlingCode = HandlingCodeEnum.kEventNotHandled;
		return RaiseCommandEvent(4441);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsObjectNotNullChecked(ResultHandle* holder, int nullValue)
	{
		if (nullValue != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)holder != 0L;
	}

	/// <summary>
	/// Takes nullValue first and returns true for a zero pointer, like IsEmptyHandle.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEmptyObject(int nullValue, NativeRecord024* holder)
	{
		if (nullValue != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)holder == 0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCursorNotNullChecked(NativeRecord131* holder, int nullValue)
	{
		if (nullValue != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)holder != 0L;
	}

	/// <summary>
	/// This and IsCursorNotNullChecked share a holder type and differ only in which pointer state
	/// yields true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCursorNull(NativeRecord131* holder, int nullValue)
	{
		if (nullValue != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)holder == 0L;
	}

	internal static unsafe int GetCreateSolidFloorCommandId(CCreateSolidFloorCmd* pThis)
	{
		return CreateSolidFloorCommandKey;
	}

	internal static unsafe int GetCreateSolidFloorHandling(CCreateSolidFloorCmd* pThis, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
	{
		*pHandlingCode = HandlingCodeEnum.kEventNotHandled;
		return RaiseCommandEvent(4359);
	}

	internal static unsafe int GetCreateSubLayoutCommandId(CCreateSubLayoutCmd* pThis)
	{
		return CreateSubLayoutCommandKey;
	}

	/// <summary>
	/// Factory pattern with a 448-byte block.
	/// </summary>
	internal static unsafe FW.CBaseCommand* CreateSubLayoutCommand()
	{
		var memory = (CCreateSubLayoutCmd*)@new(448ul);
		var constructed = false;
		try
		{
			CCreateSubLayoutCmd* command = null;
			if (memory != null)
			{
				command = ConstructSubLayoutCommand(memory);
			}
			constructed = true;
			return (FW.CBaseCommand*)command;
		}
		finally
		{
			if (!constructed)
			{
				delete(memory, 448ul);
			}
		}
	}

	internal static unsafe int GetCreateSubLayoutHandling(CCreateSubLayoutCmd* pThis, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
	{
		*pHandlingCode = HandlingCodeEnum.kEventNotHandled;
		return RaiseCommandEvent(4361);
	}

	/// <summary>
	/// Zero test on the command bar controls holder, with nullValue first.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEmptyCommandBarControls(int nullValue, NativeRecord037* holder)
	{
		if (nullValue != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)holder == 0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsControlDefinitionNotNullChecked(NativeRecord044* holder, int nullValue)
	{
		if (nullValue != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)holder != 0L;
	}

	/// <summary>
	/// Three-way comparison of two _bstr_t values that starts from their stored data pointers. It
	/// returns 0 for equal, -1 when left sorts first and 1 when right does.
	/// </summary>
	internal static unsafe int CompareBstrValues(_bstr_t* left, _bstr_t* right)
	{
		var leftData = *(ulong*)left;
		var rightData = *(ulong*)right;
		// Identical pointers, including two nulls, are equal without reading any characters.
		if (leftData == rightData)
		{
			return 0;
		}
		// A null left equals an empty right and sorts before a non-empty one. For example, null
		// against a 3-character value gives -1.
		if (leftData == 0ul)
		{
			return GetBstrLength(right) != 0u ? -1 : 0;
		}
		// Mirror case: a 3-character left against a null right gives 1, and an empty left gives 0.
		if (rightData == 0ul)
		{
			return GetBstrLength(left) != 0u ? 1 : 0;
		}
		// Reached only when both pointers are non-null and differ; CompareBstrData decides the
		// order.
		return CompareBstrData(leftData, rightData);
	}

	internal static unsafe int GetExposeConnectorCommandId(CExposeConnectorCmd* pThis)
	{
		return ExposeConnectorCommandKey;
	}

	/// <summary>
	/// Factory pattern with a 464-byte block.
	/// </summary>
	internal static unsafe FW.CBaseCommand* CreateExposeConnectorCommand()
	{
		var memory = (CExposeConnectorCmd*)@new(464ul);
		var constructed = false;
		try
		{
			CExposeConnectorCmd* command = null;
			if (memory != null)
			{
				command = ConstructExposeConnectorCommand(memory);
			}
			constructed = true;
			return (FW.CBaseCommand*)command;
		}
		finally
		{
			if (!constructed)
			{
				delete(memory, 464ul);
			}
		}
	}

	/// <summary>
	/// Resolves the document through the command's host and exposes its connectors. It then
	/// refreshes graphics and returns zero when those calls return normally.
	/// </summary>
	internal static unsafe int ExecuteExposeConnector(CExposeConnectorCmd* pThis)
	{
		ExposeConnectorsOf(GetDocument(GetCommandHost((FW.CBaseCommand*)pThis)));
		RefreshGraphics();
		return 0;
	}

	internal static unsafe int GetExposeConnectorHandling(CExposeConnectorCmd* pThis, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
	{
		*pHandlingCode = HandlingCodeEnum.kEventNotHandled;
		return RaiseCommandEvent(4372);
	}

	internal static unsafe std.Block07Size8* CopyNodeLink(std.Block111Size24* source, std.Block07Size8* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	/// <summary>
	/// Unlike the other accessors, this reports a null document through ThrowOnFailedHresult. It
	/// uses the fixed failure code that SaveDrawingWithEditableLinks returns.
	/// </summary>
	internal static unsafe Document* GetDocumentOrThrow(ATL.DocumentHandle* holder)
	{
		var document = *(Document**)holder;
		if (document == null)
		{
			ThrowOnFailedHresult(unchecked((int)0x80004005u));
		}
		return document;
	}

	internal static unsafe Transaction* GetTransactionOrThrow(NativeRecord125* holder)
	{
		var transaction = *(Transaction**)holder;
		if (transaction == null)
		{
			_com_issue_error(-2147467261);
		}
		return transaction;
	}

	internal static unsafe TransactionManager* GetTransactionManagerOrThrow(NativeRecord126* holder)
	{
		var transactionManager = *(TransactionManager**)holder;
		if (transactionManager == null)
		{
			_com_issue_error(-2147467261);
		}
		return transactionManager;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsGraphicsNodeNotNullChecked(NativeRecord075* holder, int nullValue)
	{
		if (nullValue != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)holder != 0L;
	}

	internal static unsafe GraphicsNode* GetGraphicsNode(NativeRecord075* holder)
	{
		var node = *(GraphicsNode**)holder;
		if (node == null)
		{
			_com_issue_error(-2147467261);
		}
		return node;
	}

	internal static unsafe int GetAnnotationsSearchCommandId(CAnnotationsSearchCmd* pThis)
	{
		return AnnotationsSearchCommandKey;
	}

	internal static unsafe void DisposeAnnotationsSearchCommand(CAnnotationsSearchCmd* pThis)
	{
		DisposeBaseCommand((FW.CBaseCommand*)pThis);
	}

	internal static unsafe int GetFactoryAboutCommandId(CFactoryAboutCmd* pThis)
	{
		return FactoryAboutCommandKey;
	}

	/// <summary>
	/// Ignores the context map and control definition, shows the about box through ShowModal and
	/// returns zero.
	/// </summary>
	internal static unsafe int ShowFactoryAboutBox(CFactoryAboutCmd* pThis, NameValueMap* A_0, ControlDefinition* A_1)
	{
		FactoryAboutBox.ShowModal();
		return 0;
	}

	internal static unsafe int GetFactoryBomCommandId(CFactoryBOMCmd* pThis)
	{
		return FactoryBomCommandKey;
	}

	internal static unsafe int GetFactoryBomHandling(CFactoryBOMCmd* pThis, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
	{
		*pHandlingCode = HandlingCodeEnum.kEventNotHandled;
		return RaiseCommandEvent(4148);
	}

	internal static unsafe ControlDefinitions* GetControlDefinitionsOrThrow(NativeRecord045* holder)
	{
		var definitions = *(ControlDefinitions**)holder;
		if (definitions == null)
		{
			_com_issue_error(-2147467261);
		}
		return definitions;
	}

	internal static unsafe ControlDefinition* GetControlDefinitionOrThrow(NativeRecord044* holder)
	{
		var definition = *(ControlDefinition**)holder;
		if (definition == null)
		{
			_com_issue_error(-2147467261);
		}
		return definition;
	}

	/// <summary>
	/// Zeroes the holder before checking nullValue, so the holder is already cleared when a nonzero
	/// value is reported. The same holder is returned for chaining.
	/// </summary>
	internal static unsafe NativeRecord044* ClearPointerHandle(NativeRecord044* holder, int nullValue)
	{
		*(long*)holder = 0L;
		if (nullValue != 0)
		{
			_com_issue_error(-2147467261);
		}
		return holder;
	}

	internal static unsafe int GetFactoryDeleteCommandId(CFactoryDeleteCmd* pThis)
	{
		return FactoryDeleteCommandKey;
	}

	/// <summary>
	/// Factory pattern with a 144-byte block.
	/// </summary>
	internal static unsafe FW.CBaseCommand* CreateFactoryDeleteCommand()
	{
		var memory = (CFactoryDeleteCmd*)@new(144ul);
		var constructed = false;
		try
		{
			CFactoryDeleteCmd* command = null;
			if (memory != null)
			{
				command = ConstructFactoryDeleteCommand(memory);
			}
			constructed = true;
			return (FW.CBaseCommand*)command;
		}
		finally
		{
			if (!constructed)
			{
				delete(memory, 144ul);
			}
		}
	}

	internal static unsafe int GetFactoryDeleteHandling(CFactoryDeleteCmd* pThis, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
	{
		*pHandlingCode = HandlingCodeEnum.kEventNotHandled;
		return RaiseCommandEvent(4358);
	}

	internal static unsafe int GetFactoryOptionsCommandId(CFactoryOptionsCmd* pThis)
	{
		return FactoryOptionsCommandKey;
	}

	internal static unsafe void DisposeFactoryOptionsCommand(CFactoryOptionsCmd* pThis)
	{
		DisposeBaseCommand((FW.CBaseCommand*)pThis);
	}

	internal static unsafe int GetFactoryOptionsHandling(CFactoryOptionsCmd* pThis, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
	{
		*pHandlingCode = HandlingCodeEnum.kEventNotHandled;
		return RaiseCommandEvent(4120);
	}

	/// <summary>
	/// Shared by the select commands through their common base type, so both raise event 4472.
	/// </summary>
	internal static unsafe int GetFactorySelectHandling(CFactorySelectCmdBase* pThis, EventTimingEnum eBeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
	{
		*pHandlingCode = HandlingCodeEnum.kEventNotHandled;
		return RaiseCommandEvent(4472);
	}

	internal static unsafe int GetSelectSameConfigurationCommandId(CFactorySelectSameConfigurationCmd* pThis)
	{
		return SelectSameConfigurationCommandKey;
	}

	/// <summary>
	/// The two select commands differ only in the flag they pass to FactorySelectHelper: true here,
	/// false in ExecuteSelectSameAsset.
	/// </summary>
	internal static unsafe int ExecuteSelectSameConfiguration(CFactorySelectSameConfigurationCmd* pThis)
	{
		return FactorySelectHelper((CFactorySelectCmdBase*)pThis, true);
	}

	internal static unsafe int GetSelectSameAssetCommandId(CFactorySelectSameAssetCmd* pThis)
	{
		return SelectSameAssetCommandKey;
	}

	internal static unsafe int ExecuteSelectSameAsset(CFactorySelectSameAssetCmd* pThis)
	{
		return FactorySelectHelper((CFactorySelectCmdBase*)pThis, false);
	}

	internal static unsafe int GetFindInLibraryCommandId(CFindInLibraryCmd* pThis)
	{
		return FindInLibraryCommandKey;
	}

	internal static unsafe int GetFindInLibraryHandling(CFindInLibraryCmd* pThis, EventTimingEnum eBeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
	{
		*pHandlingCode = HandlingCodeEnum.kEventNotHandled;
		return RaiseCommandEvent(4470);
	}

	/// <summary>
	/// Zero test on the binding holder, with nullValue first.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEmptyBinding(int nullValue, NativeRecord016* holder)
	{
		if (nullValue != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)holder == 0L;
	}

	internal static unsafe int GetImportAssetPropertiesCommandId(CImportAssetPropertiesCmd* pThis)
	{
		return ImportAssetPropertiesCommandKey;
	}

	internal static unsafe int GetImportAssetPropertiesHandling(CImportAssetPropertiesCmd* pThis, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
	{
		*pHandlingCode = HandlingCodeEnum.kEventNotHandled;
		return RaiseCommandEvent(4488);
	}

	internal static unsafe int GetImportLayoutCommandId(CImportLayoutCmd* pThis)
	{
		return ImportLayoutCommandKey;
	}

	internal static unsafe int GetExportLayoutCommandId(CExportLayoutCmd* pThis)
	{
		return ExportLayoutCommandKey;
	}

	/// <summary>
	/// Import and export layout raise the same event number, 4469, so a change to one should be
	/// checked against the other.
	/// </summary>
	internal static unsafe int GetImportLayoutHandling(CImportLayoutCmd* pThis, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
	{
		*pHandlingCode = HandlingCodeEnum.kEventNotHandled;
		return RaiseCommandEvent(4469);
	}

	internal static unsafe int GetExportLayoutHandling(CExportLayoutCmd* pThis, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
	{
		*pHandlingCode = HandlingCodeEnum.kEventNotHandled;
		return RaiseCommandEvent(4469);
	}

	internal static unsafe int GetInferConnectionsCommandId(CInferConnectionsCmd* pThis)
	{
		return InferConnectionsCommandKey;
	}

	internal static unsafe int GetInferConnectionsHandling(CInferConnectionsCmd* pThis, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode)
	{
		*pHandlingCode = HandlingCodeEnum.kEventNotHandled;
		return RaiseCommandEvent(4473);
	}

	/// <summary>
	/// Id getter following the same stored-key pattern as the other commands.
	/// </summary>
	internal static unsafe int GetLayerManagerCommandId(CLayerManagerCmd* pThis)
	{
		return LayerManagerCommandKey;
	}
}
