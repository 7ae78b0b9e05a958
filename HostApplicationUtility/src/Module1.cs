/*
 * Glue routines that native data-object and command code calls into. Factory functions allocate a
 * fixed-size native block, construct a command data object in it and free the block if
 * construction throws. Per-type accessors return shared type and id constants, and load/save hooks
 * either hand the XML node to the persistent base or do nothing. Managed command objects are
 * reached through a GCHandle address kept in the first 8 bytes of a native holder: the holder must
 * already hold an allocated handle before Get, Set or Assign run, and Free zeroes that slot. The
 * rest are bounds-checked byte copies whose error codes feed AfxCrtErrorCheck, plus container
 * helpers that free element buffers by count and element size.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Design.Commands;
using ITS;

internal sealed partial class Module1
{
	/// <summary>
	/// Returns null if the allocation yields null, and otherwise the constructed object viewed as
	/// its CDataObject base; the caller owns the returned block.
	/// </summary>
	internal unsafe static CDataObject* CreateDeleteDataObject(Document* pTargetDocument)
	{
		// The same 88-byte size is passed to delete below, so the allocation and the release must
		// stay in step if the object layout changes.
		CFactoryDeleteData* memory = (CFactoryDeleteData*)@new(88uL);
		bool constructed = false;
		CFactoryDeleteData* result;
		try
		{
			if (memory != null)
			{
				result = ConstructDeleteData(memory, pTargetDocument);
				// Set only after ConstructDeleteData returns, so an exception thrown while
				// constructing leaves it false and the finally block frees the raw memory.
				constructed = true;
				return (CDataObject*)result;
			}
			result = null;
			constructed = true;
		}
		finally
		{
			// Reached with constructed still false only when the constructor threw; the exception
			// then keeps propagating after the block is freed.
			if (!constructed)
			{
				delete(memory, 88uL);
			}
		}

		return (CDataObject*)result;
	}

	internal unsafe static void ReleaseNodeArray(CXMLNodeArray* nodeArray)
	{
		DestroyNodeArrayBase((NodeArrayBase*)nodeArray);
	}

	/// <summary>
	/// Zeroes the first 8 bytes of the result before it checks the flag, so the slot is already
	/// cleared even when a nonzero isNull makes _com_issue_error raise the COM error.
	/// </summary>
	internal unsafe static NativeRecord040* ClearResult(NativeRecord040* result, int isNull)
	{
		*(long*)result = 0L;
		if (isNull != 0)
		{
			_com_issue_error(-2147467261);
		}

		return result;
	}

	/// <summary>
	/// Checks the flag first and raises the COM error when it is nonzero; otherwise reports true
	/// only when the first 8 bytes of the record are zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNullResult(int isNull, NativeRecord040* result)
	{
		if (isNull != 0)
		{
			_com_issue_error(-2147467261);
		}

		return *(long*)result == 0;
	}

	internal unsafe static void ReleaseCObject(CObject* value)
	{
	}

	internal unsafe static void FreeMemory(void* p)
	{
		delete(p);
	}

	/// <summary>
	/// Turns a CRT-style status into an exception: 0 and 80 are passed back unchanged, 12 raises a
	/// memory exception, and every other value, including 22 and 34, raises an invalid-argument
	/// exception. The return after each throw is what the caller gets only if the throw helper
	/// comes back.
	/// </summary>
	internal static int AfxCrtErrorCheck(int error)
	{
		switch (error)
		{
			case 0:
			case 80:
				return error;
			case 12:
				AfxThrowMemoryException();
				return error;
			case 22:
			case 34:
				AfxThrowInvalidArgException();
				return error;
			default:
				AfxThrowInvalidArgException();
				return error;
		}
	}

	/// <summary>
	/// Overlap-safe copy with checked bounds. It returns 0 on success or an errno-style code after
	/// also storing that code in errno and calling the invalid-parameter handler.
	/// </summary>
	internal unsafe static int SafeMoveBytes(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
	{
		// A zero source size succeeds before any pointer is checked, so null pointers are accepted
		// when nothing is to be copied.
		if (_SourceSize == 0L)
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

		// Example: a destination of 8 bytes and a source of 16 bytes stores 34 in errno and
		// returns 34 without touching either buffer.
		if (_DestinationSize < _SourceSize)
		{
			*_errno() = 34;
			_invalid_parameter_noinfo();
			return 34;
		}

		memmove(_Destination, _Source, _SourceSize);
		return 0;
	}

	/// <summary>
	/// Like SafeMoveBytes, but it uses memcpy, so the two ranges must not overlap, and on a failed
	/// copy it wipes the destination.
	/// </summary>
	internal unsafe static int SafeCopyBytes(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
	{
		if (_SourceSize == 0L)
		{
			return 0;
		}

		if (_Destination == null)
		{
			*_errno() = 22;
			_invalid_parameter_noinfo();
			return 22;
		}

		// The only successful path is a non-null source that fits; every other case with a
		// non-null destination falls through to the wipe below.
		if (_Source != null && _DestinationSize >= _SourceSize)
		{
			memcpy(_Destination, _Source, _SourceSize);
			return 0;
		}

		// The whole destination is zeroed before the cause is reported. For example, with a
		// destination of 4 bytes and a source of 10 bytes, all 4 bytes become zero and 34 is
		// returned.
		memset(_Destination, 0, _DestinationSize);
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

		return 22;
	}

	/// <summary>
	/// The data pointer is ignored, so every CFactoryConnectData reports the same shared type
	/// constant; the matching id accessor works the same way.
	/// </summary>
	internal unsafe static Factory.DataObjectTypeEnum GetConnectDataType(CFactoryConnectData* data)
	{
		return ConnectDataObjectType;
	}

	internal unsafe static int GetConnectDataId(CFactoryConnectData* data)
	{
		return ConnectDataObjectId;
	}

	/// <summary>
	/// Same allocate, construct and free-on-throw pattern as CreateDeleteDataObject, with an
	/// 88-byte block for the connect data object.
	/// </summary>
	internal unsafe static CDataObject* CreateConnectDataObject(Document* pTargetDocument)
	{
		CFactoryConnectData* memory = (CFactoryConnectData*)@new(88uL);
		bool constructed = false;
		CFactoryConnectData* result;
		try
		{
			if (memory != null)
			{
				result = ConstructConnectData(memory, pTargetDocument);
				constructed = true;
				return (CDataObject*)result;
			}
			result = null;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(memory, 88uL);
			}
		}

		return (CDataObject*)result;
	}

	internal unsafe static int LoadConnectNode(CFactoryConnectData* data, CXMLNode* node)
	{
		return 0;
	}

	internal unsafe static int SaveConnectNode(CFactoryConnectData* data, CXMLNode* node)
	{
		return 0;
	}

	internal unsafe static void DestroyAtlArray(ATL.AtlArray* array)
	{
		DestroyAtlArrayBase((ATL.AtlArrayBase*)array);
	}

	internal unsafe static void DestroyVector(std.Block112Size24* vector)
	{
		TidyVector(vector);
	}

	/// <summary>
	/// Copies only the first 8 bytes of the 24-byte iterator block into the 8-byte target, then
	/// returns the target so calls can be chained.
	/// </summary>
	internal unsafe static std.Block14Size8* CopyIteratorValue(std.Block96Size24* iterator, std.Block14Size8* target)
	{
		*(long*)target = *(long*)iterator;
		return target;
	}

	internal unsafe static void ReleaseIterator(std.Block96Size24* iterator)
	{
		TidyIterator(iterator);
	}

	/// <summary>
	/// The allocator argument is unused. The buffer is released as count elements of 16 bytes, so a
	/// count of 4 frees a 64-byte element range.
	/// </summary>
	internal unsafe static void DeallocateBuffer(std.ItemAllocator* allocator, std.Block82Size16* pointer, ulong count)
	{
		DeallocateElements(pointer, count, 16uL);
	}

	internal unsafe static std.ItemAllocator* CastToAllocator(std.ItemAllocatorWrapper* allocator)
	{
		return (std.ItemAllocator*)allocator;
	}

	/// <summary>
	/// The vector block is reinterpreted as the item allocator that DestroyItems uses to destroy
	/// each element from first up to last.
	/// </summary>
	internal unsafe static void DestroyRange(std.Block112Size24* vector, std.Block82Size16* first, std.Block82Size16* last)
	{
		DestroyItems(first, last, (std.ItemAllocator*)vector);
	}

	/// <summary>
	/// Frees an array of CComponentInstance pointers, count entries of 8 bytes each.
	/// </summary>
	internal unsafe static void DeallocatePointers(std.ComponentAllocator* allocator, CComponentInstance** pointer, ulong count)
	{
		DeallocateElements(pointer, count, 8uL);
	}

	internal unsafe static std.ComponentAllocator* CastPointerAllocator(std.ComponentAllocatorWrapper* allocator)
	{
		return (std.ComponentAllocator*)allocator;
	}

	internal unsafe static void DestroyPointerRange(std.Block96Size24* iterator, CComponentInstance** first, CComponentInstance** last)
	{
	}

	internal unsafe static CComponentInstance** GetPointer(CComponentInstance** pointer)
	{
		return pointer;
	}

	internal unsafe static void DestroyPointer(std.ComponentAllocator* allocator, CComponentInstance** pointer)
	{
	}

	internal unsafe static std.Block82Size16* IdentityItemPointer(std.Block82Size16* pointer)
	{
		return pointer;
	}

	/// <summary>
	/// Copies the 8-byte value from source into pointer only when pointer is non-null; the source
	/// slot is left as it is, unlike MoveAssignPointer.
	/// </summary>
	internal unsafe static void AssignPointer(std.ComponentPointerPair* pair, CComponentInstance** pointer, CComponentInstance** source)
	{
		if (pointer != null)
		{
			*(long*)pointer = *(long*)source;
		}
	}

	/// <summary>
	/// Ignores its argument and returns the shared type constant for CImportAssetPropertiesData.
	/// </summary>
	internal unsafe static Factory.DataObjectTypeEnum GetAssetPropertiesType(CImportAssetPropertiesData* data)
	{
		return ImportAssetPropertiesDataType;
	}

	internal unsafe static int GetAssetPropertiesId(CImportAssetPropertiesData* data)
	{
		return ImportAssetPropertiesDataId;
	}

	/// <summary>
	/// The first 8 bytes of the holder are read as a GCHandle address and the target is cast to the
	/// command type. A zero address, as left by the free method, cannot be turned back into a
	/// GCHandle, and the conversion throws InvalidOperationException.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static ImportAssetPropertiesCommand GetImportAssetPropertiesCommand(ImportAssetPropertiesHandle* handle)
	{
		nint address = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)address;
		return (ImportAssetPropertiesCommand)gcHandle.Target;
	}

	/// <summary>
	/// Releases the GCHandle and writes zero into the holder slot, so the managed command can be
	/// collected; afterwards the holder must not be passed to the get, set or assign methods.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeImportAssetPropertiesHandle(ImportAssetPropertiesHandle* handle)
	{
		nint address = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)address;
		gcHandle.Free();
		*(long*)handle = 0L;
	}

	/// <summary>
	/// Replaces the managed command kept behind the holder. It does nothing when the new reference
	/// is the same object as the current one, so a command is never disposed while it is being
	/// reassigned to itself.
	/// </summary>
	internal unsafe static void SetImportAssetPropertiesCommand(msclr.ImportAssetPropertiesAutoRoot* root, ImportAssetPropertiesCommand _new_ptr)
	{
		if ((object)GetImportAssetPropertiesCommand((ImportAssetPropertiesHandle*)root) != (object)_new_ptr)
		{
			int hasCommand;
			if (GetImportAssetPropertiesCommand((ImportAssetPropertiesHandle*)root) != null)
			{
				hasCommand = 1;
			}
			else
			{
				hasCommand = 0;
			}

			// The previous command is disposed only if it is non-null and implements IDisposable;
			// other objects are just dropped from the handle.
			if ((byte)hasCommand != 0)
			{
				IDisposable disposable = GetImportAssetPropertiesCommand((ImportAssetPropertiesHandle*)root) as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}

			// Reuses the existing GCHandle by changing its target instead of allocating a new
			// handle, so the holder slot keeps the same address.
			AssignImportAssetPropertiesCommand((ImportAssetPropertiesHandle*)root, _new_ptr);
		}
	}

	/// <summary>
	/// Points the already allocated GCHandle at the new command, which may be null, and returns the
	/// same holder pointer.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static ImportAssetPropertiesHandle* AssignImportAssetPropertiesCommand(ImportAssetPropertiesHandle* handle, ImportAssetPropertiesCommand command)
	{
		nint address = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)address;
		gcHandle.Target = command;
		return handle;
	}

	internal unsafe static Factory.DataObjectTypeEnum GetImportLayoutType(CImportLayoutData* data)
	{
		return ImportLayoutDataType;
	}

	internal unsafe static int GetImportLayoutId(CImportLayoutData* data)
	{
		return ImportLayoutDataId;
	}

	internal unsafe static Factory.DataObjectTypeEnum GetExportLayoutType(CExportLayoutData* data)
	{
		return ExportLayoutDataType;
	}

	internal unsafe static int GetExportLayoutId(CExportLayoutData* data)
	{
		return ExportLayoutDataId;
	}

	/// <summary>
	/// Same handle lookup as the import-asset-properties accessor, cast to ExportLayoutCommand.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static ExportLayoutCommand GetExportLayoutCommand(ExportLayoutHandle* handle)
	{
		nint address = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)address;
		return (ExportLayoutCommand)gcHandle.Target;
	}

	/// <summary>
	/// Same release as the other free methods: free the handle, then zero the slot.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeExportLayoutHandle(ExportLayoutHandle* handle)
	{
		nint address = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)address;
		gcHandle.Free();
		*(long*)handle = 0L;
	}

	[SecuritySafeCritical]
	internal unsafe static ImportLayoutCommand GetImportLayoutCommand(ImportLayoutHandle* handle)
	{
		nint address = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)address;
		return (ImportLayoutCommand)gcHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeImportLayoutHandle(ImportLayoutHandle* handle)
	{
		nint address = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)address;
		gcHandle.Free();
		*(long*)handle = 0L;
	}

	/// <summary>
	/// Same dispose-then-retarget sequence as SetImportAssetPropertiesCommand, for export layout
	/// commands.
	/// </summary>
	internal unsafe static void SetExportLayoutCommand(msclr.ExportLayoutAutoRoot* root, ExportLayoutCommand _new_ptr)
	{
		if ((object)GetExportLayoutCommand((ExportLayoutHandle*)root) != (object)_new_ptr)
		{
			int hasCommand;
			if (GetExportLayoutCommand((ExportLayoutHandle*)root) != null)
			{
				hasCommand = 1;
			}
			else
			{
				hasCommand = 0;
			}

			if ((byte)hasCommand != 0)
			{
				IDisposable disposable = GetExportLayoutCommand((ExportLayoutHandle*)root) as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}

			AssignExportLayoutCommand((ExportLayoutHandle*)root, _new_ptr);
		}
	}

	/// <summary>
	/// Same dispose-then-retarget sequence, for import layout commands; an identical reference
	/// makes it do nothing.
	/// </summary>
	internal unsafe static void SetImportLayoutCommand(msclr.ImportLayoutAutoRoot* root, ImportLayoutCommand _new_ptr)
	{
		if ((object)GetImportLayoutCommand((ImportLayoutHandle*)root) != (object)_new_ptr)
		{
			int hasCommand;
			if (GetImportLayoutCommand((ImportLayoutHandle*)root) != null)
			{
				hasCommand = 1;
			}
			else
			{
				hasCommand = 0;
			}

			if ((byte)hasCommand != 0)
			{
				IDisposable disposable = GetImportLayoutCommand((ImportLayoutHandle*)root) as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}

			AssignImportLayoutCommand((ImportLayoutHandle*)root, _new_ptr);
		}
	}

	/// <summary>
	/// Retargets the existing handle without allocating, then returns the holder.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ExportLayoutHandle* AssignExportLayoutCommand(ExportLayoutHandle* handle, ExportLayoutCommand command)
	{
		nint address = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)address;
		gcHandle.Target = command;
		return handle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ImportLayoutHandle* AssignImportLayoutCommand(ImportLayoutHandle* handle, ImportLayoutCommand command)
	{
		nint address = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)address;
		gcHandle.Target = command;
		return handle;
	}

	internal unsafe static Factory.DataObjectTypeEnum GetInferConnectionsType(CInferConnectionsData* data)
	{
		return InferConnectionsDataType;
	}

	internal unsafe static int GetInferConnectionsId(CInferConnectionsData* data)
	{
		return InferConnectionsDataId;
	}

	/// <summary>
	/// Hands the node to the persistent base loader and reports success no matter what the base
	/// does.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LoadInferConnections(CInferConnectionsData* data, CXMLNode* node)
	{
		LoadPersistentData((CPersistentDataObject*)data, node);
		return true;
	}

	/// <summary>
	/// Writes the base persistent data into the node and always returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SaveInferConnections(CInferConnectionsData* data, CXMLNode* node)
	{
		SavePersistentData((CPersistentDataObject*)data, node);
		return true;
	}

	internal unsafe static Factory.DataObjectTypeEnum GetManageLinksType(CManageConnectorLinksData* data)
	{
		return ManageConnectorLinksDataType;
	}

	internal unsafe static int GetManageLinksId(CManageConnectorLinksData* data)
	{
		return ManageConnectorLinksDataId;
	}

	/// <summary>
	/// Same guarded construction as the other factories, but with a 72-byte block; delete must be
	/// given the same size.
	/// </summary>
	internal unsafe static CDataObject* CreateManageConnectorLinksData(Document* pTargetDocument)
	{
		CManageConnectorLinksData* memory = (CManageConnectorLinksData*)@new(72uL);
		bool constructed = false;
		CManageConnectorLinksData* result;
		try
		{
			if (memory != null)
			{
				result = ConstructManageConnectorLinksData(memory, pTargetDocument);
				constructed = true;
				return (CDataObject*)result;
			}
			result = null;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(memory, 72uL);
			}
		}

		return (CDataObject*)result;
	}

	internal unsafe static int LoadManageConnectorLinks(CManageConnectorLinksData* data, CXMLNode* node)
	{
		return 0;
	}

	internal unsafe static int SaveManageConnectorLinks(CManageConnectorLinksData* data, CXMLNode* node)
	{
		return 0;
	}

	/// <summary>
	/// Copies the list's first 8 bytes, which serve as the iterator position, into the iterator
	/// target.
	/// </summary>
	internal unsafe static std.LinkListIterator* CopyNodeIterator(std.LinkList* list, std.LinkListIterator* target)
	{
		*(long*)target = *(long*)list;
		return target;
	}

	internal unsafe static std.LinkListConstIterator* CopyNodeIteratorRef(std.LinkList* list, std.LinkListConstIterator* target)
	{
		*(long*)target = *(long*)list;
		return target;
	}

	/// <summary>
	/// Reads the node address kept in the wrapper's first 8 bytes and frees that single 48-byte
	/// node.
	/// </summary>
	internal unsafe static void DeallocateNodes(std.LinkNodeAllocatorWrapper* allocator)
	{
		DeallocateElements((void*)*(long*)allocator, 1uL, 48uL);
	}

	/// <summary>
	/// Frees count list nodes of 48 bytes each; for example, count 2 releases 96 bytes of node
	/// storage.
	/// </summary>
	internal unsafe static void DeallocateNodeBuffer(std.LinkNodeAllocator* allocator, std.LinkListNode* pointer, ulong count)
	{
		DeallocateElements(pointer, count, 48uL);
	}

	internal unsafe static std.LinkNodeAllocator* CastNodeAllocator(std.LinkNodeAllocatorWrapper* allocator)
	{
		return (std.LinkNodeAllocator*)allocator;
	}

	/// <summary>
	/// Stores the address of the link-pointer slot itself, not the CConnectorLink it points to, by
	/// way of SetLinkPointer.
	/// </summary>
	internal unsafe static std.Block86Size8* InitLinkPointerHolder(std.Block86Size8* holder, CConnectorLink** link)
	{
		SetLinkPointer(holder, link);
		return holder;
	}

	internal unsafe static std.Block87Size8* InitLinkRef(std.Block87Size8* holder, CConnectorLink** link)
	{
		SetLinkRef(holder, link);
		return holder;
	}

	/// <summary>
	/// Writes the slot address into the holder's 8 bytes and returns the holder.
	/// </summary>
	internal unsafe static std.Block86Size8* SetLinkPointer(std.Block86Size8* holder, CConnectorLink** link)
	{
		*(long*)holder = (long)link;
		return holder;
	}

	internal unsafe static std.Block87Size8* SetLinkRef(std.Block87Size8* holder, CConnectorLink** link)
	{
		*(long*)holder = (long)link;
		return holder;
	}

	internal unsafe static void DeallocateNode(std.LinkNodeAllocatorWrapper* allocator, std.LinkListNode* node)
	{
		DeallocateElements(node, 1uL, 48uL);
	}

	/// <summary>
	/// The list argument is unused; one 48-byte node is released, matching DeallocateNode.
	/// </summary>
	internal unsafe static void ReleaseNewNode(std.LinkList* list, std.LinkListNode* node)
	{
		DeallocateElements(node, 1uL, 48uL);
	}

	internal unsafe static int LoadOpenNoDirtyNode(COpenNoDirtyData* data, CXMLNode* node)
	{
		return 0;
	}

	internal unsafe static int SaveOpenNoDirtyNode(COpenNoDirtyData* data, CXMLNode* node)
	{
		return 0;
	}

	internal unsafe static Factory.DataObjectTypeEnum GetOpenNoDirtyType(COpenNoDirtyData* data)
	{
		return OpenNoDirtyDataType;
	}

	internal unsafe static int GetOpenNoDirtyId(COpenNoDirtyData* data)
	{
		return OpenNoDirtyDataId;
	}

	/// <summary>
	/// Reads through the persistent base, as LoadInferConnections does, and always reports success.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ReadOpenNoDirty(COpenNoDirtyData* data, CXMLNode* node)
	{
		LoadPersistentData((CPersistentDataObject*)data, node);
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WriteOpenNoDirty(COpenNoDirtyData* data, CXMLNode* node)
	{
		SavePersistentData((CPersistentDataObject*)data, node);
		return true;
	}

	internal unsafe static int LoadPlaceAssetChain(CPlaceAssetChainData* data, CXMLNode* node)
	{
		return 0;
	}

	internal unsafe static int SavePlaceAssetChain(CPlaceAssetChainData* data, CXMLNode* node)
	{
		return 0;
	}

	internal unsafe static Factory.DataObjectTypeEnum GetPlaceAssetChainType(CPlaceAssetChainData* data)
	{
		return PlaceAssetChainDataType;
	}

	internal unsafe static int GetPlaceAssetChainId(CPlaceAssetChainData* data)
	{
		return PlaceAssetChainDataId;
	}

	/// <summary>
	/// Always true, and it reads nothing from the node, so loading never rejects place-asset-chain
	/// data.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ShouldLoadPlaceAssetChain(CPlaceAssetChainData* data, CXMLNode* node)
	{
		return true;
	}

	/// <summary>
	/// Only the base persistent fields are written; the integer-returning save hook above does
	/// nothing.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WritePlaceAssetChain(CPlaceAssetChainData* data, CXMLNode* node)
	{
		SavePersistentData((CPersistentDataObject*)data, node);
		return true;
	}

	/// <summary>
	/// Copies the first 8 bytes of the 24-byte iterator block into the 8-byte target.
	/// </summary>
	internal unsafe static std.Block30Size8* CopyIteratorValue2(std.Block113Size24* iterator, std.Block30Size8* target)
	{
		*(long*)target = *(long*)iterator;
		return target;
	}

	internal unsafe static void DestroyIteratorValue(std.Block113Size24* iterator)
	{
		DestroyIteratorStorage(iterator);
	}

	internal unsafe static std.Block05Size8* CopyItemIterator(std.Block110Size24* list, std.Block05Size8* target)
	{
		*(long*)target = *(long*)list;
		return target;
	}

	internal unsafe static std.Block27Size8* CopyItemPointer(std.Block110Size24* list, std.Block27Size8* target)
	{
		*(long*)target = *(long*)list;
		return target;
	}

	internal unsafe static void DestroyItemList(std.Block110Size24* list)
	{
		DestroyItemStorage(list);
	}

	internal unsafe static std.RecordAllocator* CastItemAllocator(std.RecordAllocatorWrapper* allocator)
	{
		return (std.RecordAllocator*)allocator;
	}

	internal unsafe static std.ItemListAllocator* CastItemVector(std.ItemListAllocatorWrapper* allocator)
	{
		return (std.ItemListAllocator*)allocator;
	}

	/// <summary>
	/// Frees count record pointers of 8 bytes each.
	/// </summary>
	internal unsafe static void DeallocateItemPointers(std.RecordAllocator* allocator, NativeRecord120* pointer, ulong count)
	{
		DeallocateElements(pointer, count, 8uL);
	}

	/// <summary>
	/// Frees count 24-byte item lists; for example, count 3 covers 72 bytes.
	/// </summary>
	internal unsafe static void DeallocateItemBuffer(std.ItemListAllocator* allocator, std.Block110Size24* pointer, ulong count)
	{
		DeallocateElements(pointer, count, 24uL);
	}

	internal unsafe static std.Block110Size24* IdentityItemIterator(std.Block110Size24* pointer)
	{
		return pointer;
	}

	internal unsafe static void DestroyItemRange(std.ItemListAllocator* allocator, std.Block110Size24* pointer)
	{
		DestroyItemStorage(pointer);
	}

	/// <summary>
	/// Same check as IsNullResult with the arguments in the other order and the result inverted:
	/// true when the first 8 bytes are nonzero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNonNullResult(NativeRecord120* record, int isNull)
	{
		if (isNull != 0)
		{
			_com_issue_error(-2147467261);
		}

		return *(long*)record != 0;
	}

	internal unsafe static NativeRecord120* PassItemPointer(NativeRecord120* pointer)
	{
		return pointer;
	}

	/// <summary>
	/// Destroys the record through DestroyNativeRecord with a flag of zero; the allocator argument
	/// is unused.
	/// </summary>
	internal unsafe static void ReleaseItemPointer(std.RecordAllocator* allocator, NativeRecord120* pointer)
	{
		DestroyNativeRecord(pointer, 0u);
	}

	/// <summary>
	/// Builds one item in place from source. A null target is treated as done without constructing
	/// anything.
	/// </summary>
	internal unsafe static void ConstructItemRange(std.ItemListConstructor* constructor, std.Block110Size24* pointer, std.Block110Size24* source)
	{
		std.Block110Size24* memory = pointer;
		bool constructed = false;
		try
		{
			if (pointer == null)
			{
				constructed = true;
			}
			else
			{
				ConstructItem(pointer, source);
				constructed = true;
			}
		}
		finally
		{
			// Runs only when ConstructItem threw; it then calls the two-pointer delete on the
			// target before the exception continues.
			if (!constructed)
			{
				delete((void*)memory, (void*)pointer);
			}
		}
	}

	internal unsafe static int LoadRefreshAssets(CRefreshAssetsData* data, CXMLNode* node)
	{
		return 0;
	}

	internal unsafe static int SaveRefreshAssets(CRefreshAssetsData* data, CXMLNode* node)
	{
		return 0;
	}

	internal unsafe static Factory.DataObjectTypeEnum GetRefreshAssetsType(CRefreshAssetsData* data)
	{
		return RefreshAssetsDataType;
	}

	internal unsafe static int GetRefreshAssetsId(CRefreshAssetsData* data)
	{
		return RefreshAssetsDataId;
	}

	internal unsafe static void DestroyAtlMap(ATL.AtlMap* map)
	{
		DestroyAtlMapBase((ATL.AtlMapBase*)map);
	}

	/// <summary>
	/// Always accepts the node without reading it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ShouldLoadRefreshAssets(CRefreshAssetsData* data, CXMLNode* node)
	{
		return true;
	}

	/// <summary>
	/// Persists only the base data and always returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WriteRefreshAssets(CRefreshAssetsData* data, CXMLNode* node)
	{
		SavePersistentData((CPersistentDataObject*)data, node);
		return true;
	}

	/// <summary>
	/// Copies the first 8 bytes of the 24-byte wrap-iterator block into the target.
	/// </summary>
	internal unsafe static std.Block24Size8* CopyWrapIterator(std.Block107Size24* iterator, std.Block24Size8* target)
	{
		*(long*)target = *(long*)iterator;
		return target;
	}

	internal unsafe static void DestroyWrapIterator(std.Block107Size24* iterator)
	{
		DestroyWrapIteratorStorage(iterator);
	}

	/// <summary>
	/// Handle lookup for RefreshAssetsCommand; the holder must hold a live GCHandle address.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static RefreshAssetsCommand GetRefreshAssetsCommand(RefreshAssetsHandle* handle)
	{
		nint address = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)address;
		return (RefreshAssetsCommand)gcHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeRefreshAssetsHandle(RefreshAssetsHandle* handle)
	{
		nint address = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)address;
		gcHandle.Free();
		*(long*)handle = 0L;
	}

	/// <summary>
	/// Same identity check, dispose of the previous command and retarget of the existing handle as
	/// the other Set methods.
	/// </summary>
	internal unsafe static void SetRefreshAssetsCommand(msclr.RefreshAssetsAutoRoot* root, RefreshAssetsCommand _new_ptr)
	{
		if ((object)GetRefreshAssetsCommand((RefreshAssetsHandle*)root) != (object)_new_ptr)
		{
			int hasCommand;
			if (GetRefreshAssetsCommand((RefreshAssetsHandle*)root) != null)
			{
				hasCommand = 1;
			}
			else
			{
				hasCommand = 0;
			}

			if ((byte)hasCommand != 0)
			{
				IDisposable disposable = GetRefreshAssetsCommand((RefreshAssetsHandle*)root) as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}

			AssignRefreshAssetsCommand((RefreshAssetsHandle*)root, _new_ptr);
		}
	}

	/// <summary>
	/// Frees count 8-byte refresh record pointers.
	/// </summary>
	internal unsafe static void DeallocateRefreshPointers(std.RefreshAllocator* allocator, NativeRecord057* pointer, ulong count)
	{
		DeallocateElements(pointer, count, 8uL);
	}

	internal unsafe static std.RefreshAllocator* CastRefreshAllocator(std.RefreshAllocatorWrapper* allocator)
	{
		return (std.RefreshAllocator*)allocator;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static RefreshAssetsHandle* AssignRefreshAssetsCommand(RefreshAssetsHandle* handle, RefreshAssetsCommand command)
	{
		nint address = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)address;
		gcHandle.Target = command;
		return handle;
	}

	internal unsafe static NativeRecord057* IdentityRefreshPointer(NativeRecord057* pointer)
	{
		return pointer;
	}

	internal unsafe static void ReleaseRefreshPointer(std.RefreshAllocator* allocator, NativeRecord057* pointer)
	{
		// Destroys the record with a flag of zero; the allocator argument is unused.
		DestroyRefreshRecord(pointer, 0u);
	}

	/// <summary>
	/// Moves the 8-byte value: the destination takes it and the source slot is zeroed, so only one
	/// slot holds the value afterwards. Nothing happens when the destination is null.
	/// </summary>
	internal unsafe static void MoveAssignPointer(std.RefreshPointerPair* pair, NativeRecord057* pointer, NativeRecord057* source)
	{
		if (pointer != null)
		{
			*(long*)pointer = *(long*)source;
			*(long*)source = 0L;
		}
	}

	internal unsafe static int LoadReplaceWithAsset(CReplaceWithAssetData* data, CXMLNode* node)
	{
		return 0;
	}

	internal unsafe static int SaveReplaceWithAsset(CReplaceWithAssetData* data, CXMLNode* node)
	{
		return 0;
	}

	internal unsafe static Factory.DataObjectTypeEnum GetReplaceWithAssetType(CReplaceWithAssetData* data)
	{
		return ReplaceWithAssetDataType;
	}

	internal unsafe static int GetReplaceWithAssetId(CReplaceWithAssetData* data)
	{
		return ReplaceWithAssetDataId;
	}

	/// <summary>
	/// Always accepts the node without reading it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ShouldLoadReplaceWithAsset(CReplaceWithAssetData* data, CXMLNode* node)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WriteReplaceWithAsset(CReplaceWithAssetData* data, CXMLNode* node)
	{
		SavePersistentData((CPersistentDataObject*)data, node);
		return true;
	}

	/// <summary>
	/// Resolves the holder's GCHandle to its Family target; a zero slot cannot be converted back
	/// into a handle.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Family GetFamilyObject(FamilyHandle* handle)
	{
		nint address = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)address;
		return (Family)((Family)gcHandle.Target);
	}

	/// <summary>
	/// Frees the Family handle and clears the slot.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeFamilyHandle(FamilyHandle* handle)
	{
		nint address = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)address;
		gcHandle.Free();
		*(long*)handle = 0L;
	}

	[SecuritySafeCritical]
	internal unsafe static ReplaceWithAssetCommand GetReplaceWithAssetCommand(ReplaceWithAssetHandle* handle)
	{
		nint address = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)address;
		return (ReplaceWithAssetCommand)gcHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeReplaceWithAssetHandle(ReplaceWithAssetHandle* handle)
	{
		nint address = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)address;
		gcHandle.Free();
		*(long*)handle = 0L;
	}

	/// <summary>
	/// Disposes the current command when it is a different, non-null IDisposable, then retargets
	/// the existing handle to the new command.
	/// </summary>
	internal unsafe static void SetReplaceWithAssetCommand(msclr.ReplaceWithAssetAutoRoot* root, ReplaceWithAssetCommand _new_ptr)
	{
		if ((object)GetReplaceWithAssetCommand((ReplaceWithAssetHandle*)root) != (object)_new_ptr)
		{
			int hasCommand;
			if (GetReplaceWithAssetCommand((ReplaceWithAssetHandle*)root) != null)
			{
				hasCommand = 1;
			}
			else
			{
				hasCommand = 0;
			}

			if ((byte)hasCommand != 0)
			{
				IDisposable disposable = GetReplaceWithAssetCommand((ReplaceWithAssetHandle*)root) as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}

			AssignReplaceWithAssetCommand((ReplaceWithAssetHandle*)root, _new_ptr);
		}
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static ReplaceWithAssetHandle* AssignReplaceWithAssetCommand(ReplaceWithAssetHandle* handle, ReplaceWithAssetCommand command)
	{
		nint address = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)address;
		gcHandle.Target = command;
		return handle;
	}

	/// <summary>
	/// Raises the COM error on a nonzero flag, otherwise reports whether the 8-byte handle value is
	/// zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNullHandle(int isNull, NativeRecord094* handle)
	{
		if (isNull != 0)
		{
			_com_issue_error(-2147467261);
		}

		return *(long*)handle == 0L;
	}

	/// <summary>
	/// The inverse test with the arguments swapped; it also raises the COM error first when the
	/// flag is nonzero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNonNullHandle(NativeRecord094* handle, int isNull)
	{
		if (isNull != 0)
		{
			_com_issue_error(-2147467261);
		}

		return *(long*)handle != 0;
	}

	/// <summary>
	/// Raises the COM error when the stored address is zero, so callers only get a pointer back
	/// when the slot is set.
	/// </summary>
	internal unsafe static ObjectCollection* GetObjectCollectionPointer(NativeRecord094* handle)
	{
		ulong address = (ulong)(*(long*)handle);
		if (address == 0L)
		{
			_com_issue_error(-2147467261);
		}

		return (ObjectCollection*)address;
	}

	internal unsafe static int LoadReposition(CRepositionData* data, CXMLNode* node)
	{
		return 0;
	}

	internal unsafe static int SaveReposition(CRepositionData* data, CXMLNode* node)
	{
		return 0;
	}

	internal unsafe static Factory.DataObjectTypeEnum GetRepositionType(CRepositionData* data)
	{
		return RepositionDataType;
	}

	internal unsafe static int GetRepositionId(CRepositionData* data)
	{
		return RepositionDataId;
	}

	/// <summary>
	/// Guarded construction of a 72-byte reposition data object, freed on a throw and null if the
	/// allocation yields null.
	/// </summary>
	internal unsafe static CDataObject* CreateRepositionData(Document* pTargetDocument)
	{
		CRepositionData* memory = (CRepositionData*)@new(72uL);
		bool constructed = false;
		CRepositionData* result;
		try
		{
			if (memory != null)
			{
				result = ConstructRepositionData(memory, pTargetDocument);
				constructed = true;
				return (CDataObject*)result;
			}
			result = null;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(memory, 72uL);
			}
		}

		return (CDataObject*)result;
	}

	internal unsafe static void DestroyNoOpRange(std.Block112Size24* vector, std.Block82Size16* first, std.Block82Size16* last)
	{
	}

	/// <summary>
	/// Moves the items from first up to last into destination using the vector as allocator, and
	/// returns what MoveItems returns.
	/// </summary>
	internal unsafe static std.Block82Size16* MoveRange(std.Block112Size24* vector, std.Block82Size16* first, std.Block82Size16* last, std.Block82Size16* destination)
	{
		return MoveItems(first, last, destination, (std.ItemAllocator*)vector);
	}

	/// <summary>
	/// Copies nElements entries of 8 bytes each; for example, 3 elements are 24 bytes. Both sizes
	/// passed are equal, so only a null pointer with a nonzero count yields an error, which
	/// AfxCrtErrorCheck turns into an exception.
	/// </summary>
	internal unsafe static void CopyElementsChecked(ATL.ArrayElement* pDest, ATL.ArrayElement* pSrc, ulong nElements)
	{
		ulong byteCount = nElements * 8;
		AfxCrtErrorCheck(SafeMoveBytesChecked(pDest, byteCount, pSrc, byteCount));
	}

	/// <summary>
	/// Tests the headroom before adding so the sum never wraps. If ThrowOnFailedHresult returns,
	/// the result stays 0.
	/// </summary>
	internal static ulong AddWithOverflowCheck(ulong tLeft, ulong tRight)
	{
		ulong result = default(ulong);
		// Example: with tLeft = MaxValue - 5, a tRight of 5 fits and gives MaxValue, while a
		// tRight of 6 fails the test.
		if (ulong.MaxValue - tLeft >= tRight)
		{
			result = tLeft + tRight;
		}
		else
		{
			ThrowOnFailedHresult(-2147024362);
		}

		return result;
	}

	/// <summary>
	/// Same checks and codes as SafeMoveBytes: zero size succeeds first, then null pointers give 22
	/// and a destination that is too small gives 34.
	/// </summary>
	internal unsafe static int SafeMoveBytesChecked(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
	{
		if (_SourceSize == 0L)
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

		memmove(_Destination, _Source, _SourceSize);
		return 0;
	}

	/// <summary>
	/// Returns the shared type constant for CResetBOMData, ignoring the pointer.
	/// </summary>
	internal unsafe static Factory.DataObjectTypeEnum GetResetBomType(CResetBOMData* data)
	{
		return ResetBomDataType;
	}

	internal unsafe static int GetResetBomId(CResetBOMData* data)
	{
		return ResetBomDataId;
	}

	/// <summary>
	/// Loads through the persistent base and always reports success.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LoadResetBom(CResetBOMData* data, CXMLNode* node)
	{
		LoadPersistentData((CPersistentDataObject*)data, node);
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SaveResetBom(CResetBOMData* data, CXMLNode* node)
	{
		SavePersistentData((CPersistentDataObject*)data, node);
		return true;
	}

	/// <summary>
	/// Returns the shared type constant for CSendToAutoCADData, ignoring the pointer.
	/// </summary>
	internal unsafe static Factory.DataObjectTypeEnum GetSendToAutoCadType(CSendToAutoCADData* data)
	{
		return SendToAutoCadDataType;
	}

	internal unsafe static int GetSendToAutoCadId(CSendToAutoCADData* data)
	{
		return SendToAutoCadDataId;
	}

	/// <summary>
	/// Loads through the persistent base and always returns true; the save below follows the same
	/// pattern.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LoadSendToAutoCad(CSendToAutoCADData* data, CXMLNode* node)
	{
		LoadPersistentData((CPersistentDataObject*)data, node);
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SaveSendToAutoCad(CSendToAutoCADData* data, CXMLNode* node)
	{
		SavePersistentData((CPersistentDataObject*)data, node);
		return true;
	}
}
