/*
 * Thin bridges between managed code and native records whose first 8 bytes hold a pointer-sized
 * handle: most helpers copy that value, zero it, test it against zero, or cast it to an interface
 * pointer after reporting a zero value through _com_issue_error. Other groups free element arrays
 * through ono with a fixed element size, pack and unpack browser folder ids into one 32-bit int,
 * parse single digits, and bounds-check memory copies in the C runtime style. The GCHandle helpers
 * keep an asset instance property model and a string dictionary reachable from native memory.
 * Their handle must already be allocated before any getter or setter runs, and
 * FreeDictionaryHandle zeroes it once freed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using FactoryDataModel = Autodesk.Factory.Core.Data.FactoryDataModel;

internal unsafe partial class Module1
{
	/// <summary>
	/// Returns the first pointer unchanged; the second argument is accepted only to fit the
	/// expected signature and is never read.
	/// </summary>
	internal static CBOMUtils* PassThroughPointer(CBOMUtils* a, CBOMUtils* A_0)
	{
		return a;
	}

	/// <summary>
	/// Copies the 8-byte value at the start of a into the start of b and returns b, so calls can be
	/// chained; the other Copy* helpers below follow the same pattern for other record types.
	/// </summary>
	internal static std.NativeRecord8_30* CopyLongValue(std.aqp* a, std.NativeRecord8_30* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	internal static std.NativeRecord8_57* CopyLongValue(std.aqp* a, std.NativeRecord8_57* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	/// <summary>
	/// Frees one 48-byte node whose address is stored in the first 8 bytes of a, unlike
	/// DeallocateSingleNode, which is given the node pointer directly.
	/// </summary>
	internal static void DeallocateNode(std.aqx* a)
	{
		ono((void*)*(long*)a, 1uL, 48uL);
	}

	/// <summary>
	/// Passes the element count and the fixed 48-byte element size to ono, so _Count must match the
	/// count the array was allocated with.
	/// </summary>
	internal static void DeallocateNodes(std.aqw* a, std.NativeRecord48_88* _Ptr, ulong _Count)
	{
		ono(_Ptr, _Count, 48uL);
	}

	/// <summary>
	/// Reinterprets the same address as the other wrapper type; nothing is read or copied.
	/// </summary>
	internal static std.aqw* CastToNodeWrapper(std.aqx* a)
	{
		return (std.aqw*)a;
	}

	internal static void DeallocateSingleNode(std.aqx* a, std.NativeRecord48_88* _Pnode)
	{
		ono(_Pnode, 1uL, 48uL);
	}

	/// <summary>
	/// Forwards to the Win32 DeleteFileW, which returns nonzero on success and zero on failure.
	/// </summary>
	internal static int DeleteFile(char* lpFileName)
	{
		return DeleteFileW(lpFileName);
	}

	/// <summary>
	/// Overwrites the stored folder pointer with zero without releasing it; after this the
	/// SetFolderAllow* helpers see zero and do nothing.
	/// </summary>
	internal static CBrowserFolder* ClearFolderHandle(CBrowserFolder* a)
	{
		*(long*)a = 0L;
		return a;
	}

	/// <summary>
	/// Returns the stored pointer with no zero check, unlike the Require* helpers further down.
	/// </summary>
	internal static BrowserFolder* GetFolderPointer(CBrowserFolder* a)
	{
		return (BrowserFolder*)*(long*)a;
	}

	/// <summary>
	/// Skips the call when no folder pointer is stored.
	/// </summary>
	internal static void SetFolderAllowAddRemove(CBrowserFolder* a, [MarshalAs(UnmanagedType.U1)] bool bAllowAddRemove)
	{
		if (*(long*)a != 0L)
		{
			// Builds a COM-style boolean: true stays -1, while false becomes ~(-1) = 0 before
			// being narrowed to short.
			int num = -1;
			if (!bAllowAddRemove)
			{
				num = ~num;
			}
			int iCmd = num;
			aetg(*(long*)a, (short)iCmd);
		}
	}

	/// <summary>
	/// Same -1/0 encoding and zero-pointer guard as SetFolderAllowAddRemove, forwarded to aete.
	/// </summary>
	internal static void SetFolderAllowDelete(CBrowserFolder* a, [MarshalAs(UnmanagedType.U1)] bool bAllowDelete)
	{
		if (*(long*)a != 0L)
		{
			int num = -1;
			if (!bAllowDelete)
			{
				num = ~num;
			}
			int iCmd = num;
			aete(*(long*)a, (short)iCmd);
		}
	}

	/// <summary>
	/// Same -1/0 encoding and zero-pointer guard, forwarded to aetc.
	/// </summary>
	internal static void SetFolderAllowRename(CBrowserFolder* a, [MarshalAs(UnmanagedType.U1)] bool bAllowRename)
	{
		if (*(long*)a != 0L)
		{
			int num = -1;
			if (!bAllowRename)
			{
				num = ~num;
			}
			int iCmd = num;
			aetc(*(long*)a, (short)iCmd);
		}
	}

	/// <summary>
	/// Same -1/0 encoding and zero-pointer guard, forwarded to aetg.
	/// </summary>
	internal static void SetFolderAllowReorder(CBrowserFolder* a, [MarshalAs(UnmanagedType.U1)] bool bAllowReorder)
	{
		if (*(long*)a != 0L)
		{
			int num = -1;
			if (!bAllowReorder)
			{
				num = ~num;
			}
			int iCmd = num;
			aetg(*(long*)a, (short)iCmd);
		}
	}

	/// <summary>
	/// Ignores its arguments and always returns the same negative HRESULT.
	/// </summary>
	internal static int ReservedNotImplemented(CBrowserFolder* a, [MarshalAs(UnmanagedType.U1)] bool bReserved)
	{
		return -2147467263;
	}

	/// <summary>
	/// Ignores all arguments and always returns the same negative HRESULT as
	/// ReservedNotImplemented.
	/// </summary>
	internal static int InsertNodeNotImplemented(CBrowserFolder* a, BrowserNode* browserNode, BrowserNode* pTargetNode, [MarshalAs(UnmanagedType.U1)] bool bAfter)
	{
		return -2147467263;
	}

	/// <summary>
	/// Packs a folder type into the high 16 bits and the index into the low 16 bits, with type
	/// values 1 to 4 mapped to 0 to 3. For example, index 5 with type 3 gives (2 &lt;&lt; 16) | 5 =
	/// 131077. The index is truncated to 16 bits, so 70000 is stored as 4464. Type 0 and any
	/// unlisted value return -1.
	/// </summary>
	internal static int EncodeFolderId(int iIndex, _BrowserFolderType eType)
	{
		if (eType != 0)
		{
			if (eType == (_BrowserFolderType)1)
			{
				return (0 << 16) | (ushort)iIndex;
			}
			if (eType == (_BrowserFolderType)2)
			{
				return (1 << 16) | (ushort)iIndex;
			}
			if (eType == (_BrowserFolderType)3)
			{
				return (2 << 16) | (ushort)iIndex;
			}
			if (eType == (_BrowserFolderType)4)
			{
				return (3 << 16) | (ushort)iIndex;
			}
		}
		return -1;
	}

	/// <summary>
	/// Inverse of EncodeFolderId: the high 16 bits select the type (0 to 3 maps back to 1 to 4) and
	/// the low 16 bits become the index. For example, 131077 gives type 3 and index 5. An input of
	/// -1 has high bits 0xFFFF, which read as short -1, so no branch matches and the method yields
	/// type 0 with index -1.
	/// </summary>
	internal static _BrowserFolderType DecodeFolderId(int iId, int* iIndex)
	{
		ushort num = (ushort)((long)((ulong)iId >> 16) & 0xFFFFL);
		*iIndex = (ushort)iId;
		short num2 = (short)num;
		if (num2 == 3)
		{
			return (_BrowserFolderType)4;
		}
		if (num2 == 2)
		{
			return (_BrowserFolderType)3;
		}
		if (num2 == 1)
		{
			return (_BrowserFolderType)2;
		}
		if (num2 == 0)
		{
			return (_BrowserFolderType)1;
		}
		*iIndex = -1;
		return (_BrowserFolderType)0;
	}

	internal static void ReleaseContainerContents(std.NativeBlob24Bytes02* a)
	{
		zks(a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsHandleSet(NativeBlock019* a, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		if (*(long*)a != 0L)
		{
			return true;
		}
		return false;
	}

	internal static std.NativeHandle8A* CopyContainerHandle(std.NativeBlob24Bytes02* a, std.NativeHandle8A* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasHandle(NativeBlock018* a, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		if (*(long*)a != 0L)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Converts one UTF-16 character to its digit value in _Base, or returns -1. Base 8 accepts
	/// only '0' to '7', so '8' falls through and yields -1. Every other base accepts '0' to '9'.
	/// Base 16 also maps 'a' to 'f' via _Ch - 87 and 'A' to 'F' via _Ch - 55, so 'a' (97) and 'A'
	/// (65) both become 10.
	/// </summary>
	internal static int ParseDigitValue(std.asl* a, [MarshalAs(UnmanagedType.U2)] char _Ch, int _Base)
	{
		if (_Base != 8)
		{
			if (48 <= _Ch && _Ch <= 57)
			{
				return _Ch - 48;
			}
		}
		else if ((ushort)(_Ch - 48) <= 7u)
		{
			return _Ch - 48;
		}
		if (_Base == 16 && ((ushort)(_Ch - 97) <= 5u || (ushort)(_Ch - 65) <= 5u))
		{
			if ((ushort)(_Ch - 97) <= 5u)
			{
				return _Ch - 87;
			}
			return _Ch - 55;
		}
		return -1;
	}

	internal static void ResetAtlBuffer(ATL.asm* a)
	{
		ztw((ATL.atn*)a);
	}

	/// <summary>
	/// Runs two steps in order. If the first call returns a negative result, that code is returned
	/// unchanged and the variant parameters are never applied. Otherwise the result of the second
	/// call is returned.
	/// </summary>
	internal static int LoadAssetModel(ATL.AssetFolderPath* assetModelFileName, std.VariantParameterList* variantParameters, NativeBlock079* spModelDocument)
	{
		int num = zov(assetModelFileName, true, spModelDocument);
		if (num < 0)
		{
			return num;
		}
		return zpe(spModelDocument, variantParameters);
	}

	/// <summary>
	/// True only when acut reports a positive value for the string and the character at position 0
	/// equals seperatorChar. The acut check comes first, so an empty string is never indexed.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool StartsWithSeparator(ATL.AssetFolderPath* str, [MarshalAs(UnmanagedType.U2)] char seperatorChar)
	{
		int num;
		if (acut((ATL.AssetFolderHandle*)str) > 0 && acyi((ATL.AssetFolderHandle*)str, 0) == seperatorChar)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return (byte)num != 0;
	}

	/// <summary>
	/// Returns the same acut value that StartsWithSeparator requires to be positive, or -1 when the
	/// string does not start with seperatorChar.
	/// </summary>
	internal static int GetLeadingSeparatorLength(ATL.AssetFolderPath* str, [MarshalAs(UnmanagedType.U2)] char seperatorChar)
	{
		int result;
		if (StartsWithSeparator(str, seperatorChar))
		{
			result = acut((ATL.AssetFolderHandle*)str);
		}
		else
		{
			result = -1;
		}
		return result;
	}

	internal static std.NativeRecord8_21* CopyDataValue(std.ds* a, std.NativeRecord8_21* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	internal static std.NativeRecord8_47* CopyDataValue(std.ds* a, std.NativeRecord8_47* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	/// <summary>
	/// Passes the stored 8-byte value to acrg but leaves the field itself unchanged.
	/// </summary>
	internal static void FreeNativeHandle(msclr.interop.details.asq* a)
	{
		acrg(*(long*)a);
	}

	/// <summary>
	/// Treats the stored 8 bytes as a GCHandle and returns its target cast to the property model
	/// type. GCHandle.FromIntPtr throws when the stored value is zero, so the handle must be
	/// allocated first.
	/// </summary>
	[SecuritySafeCritical]
	internal static FactoryDataModel.FactoryAssetInstancePropertyModel GetAssetInstanceModel(GcHandleRef* a)
	{
		return (FactoryDataModel.FactoryAssetInstancePropertyModel)GCHandle.FromIntPtr(new IntPtr(*(long*)a)).Target;
	}

	[SecuritySafeCritical]
	internal static IDictionary<string, string> GetPropertyDictionary(df* a)
	{
		return (IDictionary<string, string>)GCHandle.FromIntPtr(new IntPtr(*(long*)a)).Target;
	}

	/// <summary>
	/// Frees the GCHandle and then zeroes the field, so a later FreeDictionaryHandle or getter call
	/// fails at GCHandle.FromIntPtr instead of reaching a freed handle.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void FreeDictionaryHandle(df* a)
	{
		GCHandle.FromIntPtr(new IntPtr(*(long*)a)).Free();
		*(long*)a = 0L;
	}

	/// <summary>
	/// Allocates a new normal GCHandle to the same target as r and stores it in a. The two handles
	/// are independent, and each must be freed on its own.
	/// </summary>
	[SpecialName]
	internal static df* CloneDictionaryHandle(df* a, df* r)
	{
		IntPtr value = new IntPtr(*(long*)r);
		*(long*)a = GCHandle.ToIntPtr(GCHandle.Alloc(((GCHandle)value).Target)).ToInt64();
		return a;
	}

	/// <summary>
	/// When the stored pointer is zero, the failure is reported through _com_issue_error before the
	/// cast. Every Require* helper below follows this same pattern for its own interface type.
	/// </summary>
	internal static TranslatorAddIn* RequireTranslatorAddIn(asr* a)
	{
		if (*(long*)a == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (TranslatorAddIn*)*(long*)a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsHandleValid(gv* a, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		if (*(long*)a != 0L)
		{
			return true;
		}
		return false;
	}

	internal static ImportedGenericComponent* RequireGenericComponent(NativeBlock138* a)
	{
		if (*(long*)a == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (ImportedGenericComponent*)*(long*)a;
	}

	internal static ColorAssetValue* RequireColorValue(NativeBlock035* a)
	{
		if (*(long*)a == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (ColorAssetValue*)*(long*)a;
	}

	internal static DataMedium* RequireDataMedium(NativeBlock067* a)
	{
		if (*(long*)a == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (DataMedium*)*(long*)a;
	}

	internal static TranslationContext* RequireTranslationContext(asw* a)
	{
		if (*(long*)a == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (TranslationContext*)*(long*)a;
	}

	internal static TransientHandle* ResetHandle(TransientHandle* a, int @null)
	{
		*(long*)a = 0L;
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return a;
	}

	internal static ApplicationAddIns* RequireAddIns(asx* a)
	{
		if (*(long*)a == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (ApplicationAddIns*)*(long*)a;
	}

	internal static Assets* RequireAssets(NativeBlock006* a)
	{
		if (*(long*)a == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (Assets*)*(long*)a;
	}

	internal static Asset* RequireAsset(NativeBlock004* a)
	{
		if (*(long*)a == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (Asset*)*(long*)a;
	}

	/// <summary>
	/// Opposite polarity to IsHandleSet: true when the stored handle is zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsHandleEmpty(atc* a, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		if (*(long*)a == 0L)
		{
			return true;
		}
		return false;
	}

	internal static ReferencedOLEFileDescriptor* RequireOleFileDescriptor(atc* a)
	{
		if (*(long*)a == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (ReferencedOLEFileDescriptor*)*(long*)a;
	}

	internal static DocumentDescriptor* RequireDocumentDescriptor(NativeBlock080* a)
	{
		if (*(long*)a == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (DocumentDescriptor*)*(long*)a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasFileHandle(NativeBlock108* a, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		if (*(long*)a != 0L)
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsFileHandleEmpty(NativeBlock108* a, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		if (*(long*)a == 0L)
		{
			return true;
		}
		return false;
	}

	internal static FileDescriptor* RequireFileDescriptor(NativeBlock108* a)
	{
		if (*(long*)a == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (FileDescriptor*)*(long*)a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDescriptorsEmpty(NativeBlock109* a, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		if (*(long*)a == 0L)
		{
			return true;
		}
		return false;
	}

	internal static FileDescriptorsEnumerator* RequireDescriptorsEnumerator(NativeBlock109* a)
	{
		if (*(long*)a == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (FileDescriptorsEnumerator*)*(long*)a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasFileValue(NativeBlock107* a, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		if (*(long*)a != 0L)
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsFileValueEmpty(NativeBlock107* a, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		if (*(long*)a == 0L)
		{
			return true;
		}
		return false;
	}

	internal static File* RequireFile(NativeBlock107* a)
	{
		if (*(long*)a == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (File*)*(long*)a;
	}

	internal static AttributeSets* RequireAttributeSets(NativeBlock010* a)
	{
		if (*(long*)a == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (AttributeSets*)*(long*)a;
	}

	internal static SurfaceBody* RequireSurfaceBody(atk* a)
	{
		if (*(long*)a == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (SurfaceBody*)*(long*)a;
	}

	internal static SurfaceBodies* RequireSurfaceBodies(atl* a)
	{
		if (*(long*)a == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (SurfaceBodies*)*(long*)a;
	}

	internal static void DisposeWcState(std.wc* a)
	{
	}

	internal static void DeallocateDt(std.VariantNodeAllocator* a)
	{
		ono((void*)*(long*)a, 1uL, 48uL);
	}

	internal static void ReleaseBxtyState(std.wd._Bxty* a)
	{
	}

	/// <summary>
	/// Does nothing when the new object is the same reference as the current target. This keeps an
	/// object from being disposed while it is being kept. Otherwise the old target is disposed if
	/// it is non-null and implements IDisposable, and the existing GCHandle is then retargeted
	/// rather than a new one being allocated.
	/// </summary>
	internal static void SetAssetInstanceModel(msclr.da* a, FactoryDataModel.FactoryAssetInstancePropertyModel _new_ptr)
	{
		if ((object)smc((GcHandleRef*)a) != (object)_new_ptr)
		{
			int num;
			if (smc((GcHandleRef*)a) == null)
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			if ((byte)num != 0 && (object)smc((GcHandleRef*)a) is IDisposable)
			{
				((IDisposable)smc((GcHandleRef*)a)).Dispose();
			}
			SetAssetInstanceTarget((GcHandleRef*)a, _new_ptr);
		}
	}

	/// <summary>
	/// Same replace-and-dispose sequence as SetAssetInstanceModel, using GetPropertyDictionary to
	/// read the current target. The getter is re-read for each test, so the handle must stay
	/// allocated throughout.
	/// </summary>
	internal static void SetPropertyDictionary(msclr.db* a, IDictionary<string, string> _new_ptr)
	{
		if ((object)GetPropertyDictionary((df*)a) != (object)_new_ptr)
		{
			int num;
			if (GetPropertyDictionary((df*)a) == null)
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			if ((byte)num != 0 && GetPropertyDictionary((df*)a) is IDisposable)
			{
				((IDisposable)GetPropertyDictionary((df*)a)).Dispose();
			}
			SetDictionaryTarget((df*)a, _new_ptr);
		}
	}

	/// <summary>
	/// Retargets the already allocated handle in place, so the stored 8-byte value does not change.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static GcHandleRef* SetAssetInstanceTarget(GcHandleRef* a, FactoryDataModel.FactoryAssetInstancePropertyModel t)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)a));
		handle.Target = t;
		return a;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static df* SetDictionaryTarget(df* a, IDictionary<string, string> t)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)a));
		handle.Target = t;
		return a;
	}

	internal static void ReleaseAtqNodes(std.NativeBlob32Bytes01* a)
	{
		zuq((std.NativeBlob24Bytes49*)a);
	}

	internal static void ReleaseAtrNodes(std.NativeRecord32A* a)
	{
		zuq((std.NativeBlob24Bytes49*)a);
	}

	internal static void ReleaseAtsNodes(std.NativeBlob24Bytes49* a)
	{
		zuq(a);
	}

	/// <summary>
	/// Frees _Count elements of 4 bytes each through ono.
	/// </summary>
	internal static void DeallocateUIntArray(std.att* a, uint* _Ptr, ulong _Count)
	{
		ono(_Ptr, _Count, 4uL);
	}

	internal static std.att* CastToAttWrapper(std.NativeRecord24AV* a)
	{
		return (std.att*)a;
	}

	internal static void DestroyUIntRange(std.NativeBlob24Bytes49* a, uint* _First, uint* _Last)
	{
	}

	internal static void DestroyUIntRangeAlloc(uint* _First, uint* _Last, std.att* _Al)
	{
	}

	internal static void ReleaseAuaNodes(std.NativeBlob24Bytes44* a)
	{
		zvu(a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasAgnValue(agn* a, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		if (*(long*)a != 0L)
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasAszValue(NativeBlock005* a, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		if (*(long*)a != 0L)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Uses a 16-byte element size for group entries; DeallocateLoopVals below uses the same size.
	/// </summary>
	internal static void DeallocateGroups(std.auc* a, std.atx._Grp_t* _Ptr, ulong _Count)
	{
		ono(_Ptr, _Count, 16uL);
	}

	internal static std.auc* CastToAucWrapper(std.NativeRecord24AR* a)
	{
		return (std.auc*)a;
	}

	internal static void DestroyGroupRange(std.NativeBlob24Bytes45* a, std.atx._Grp_t* _First, std.atx._Grp_t* _Last)
	{
	}

	internal static void DeallocateLoopVals(std.auf* a, std._Loop_vals_t* _Ptr, ulong _Count)
	{
		ono(_Ptr, _Count, 16uL);
	}

	internal static std.auf* CastToAufWrapper(std.NativeRecord24AQ* a)
	{
		return (std.auf*)a;
	}

	internal static void DestroyLoopValsRange(std.NativeBlob24Bytes44* a, std._Loop_vals_t* _First, std._Loop_vals_t* _Last)
	{
	}

	internal static std.NativeHandle8BW* CopyAtsValue(std.NativeBlob24Bytes49* a, std.NativeHandle8BW* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	/// <summary>
	/// Forwards only the error code to aeuu; the first argument is not used.
	/// </summary>
	internal static void ThrowRegexError(std.atp* a, std.regex_constants.error_type A_0)
	{
		aeuu(A_0);
	}

	/// <summary>
	/// Hands the stored value to zmi and then zeroes the field, so a second release sees zero.
	/// </summary>
	internal static void ReleaseAujHandle(std.auj* a)
	{
		zmi(*(long*)a, 0L);
		*(long*)a = 0L;
	}

	internal static void DestroyGroupRangeAlloc(std.atx._Grp_t* _First, std.atx._Grp_t* _Last, std.auc* _Al)
	{
	}

	internal static void DestroyLoopValsRangeAlloc(std._Loop_vals_t* _First, std._Loop_vals_t* _Last, std.auf* _Al)
	{
	}

	internal static std.aup* CastToAupWrapper(std.NativeRecord24AT* a)
	{
		return (std.aup*)a;
	}

	internal static std.NativeRecord16D* CopyRange(std.NativeRecord16D* a, std.NativeRecord16D _First, std.NativeRecord16D _Last, std.NativeRecord16D _Dest)
	{
		zzd(a, _First, _Last, _Dest);
		return a;
	}

	/// <summary>
	/// Uses a 24-byte element size, matching the 24-byte blob element type.
	/// </summary>
	internal static void DeallocateAukArray(std.aup* a, std.NativeBlob24Bytes01* _Ptr, ulong _Count)
	{
		ono(_Ptr, _Count, 24uL);
	}

	internal static void DestroyAukRange(std.NativeBlob24Bytes47* a, std.NativeBlob24Bytes01* _First, std.NativeBlob24Bytes01* _Last)
	{
	}

	internal static void DestroyAukRangeAlloc(std.NativeBlob24Bytes01* _First, std.NativeBlob24Bytes01* _Last, std.aup* _Al)
	{
	}

	internal static void AttachNewNode80(std.auj* a)
	{
		std.aus* ptr = (std.aus*)@new(80uL);
		bool flag = false;
		std.aus* iNodePtr;
		try
		{
			if (ptr != null)
			{
				iNodePtr = aaau(ptr, std._Node_type._N_class, std._Node_flags._Fl_none);
				flag = true;
			}
			else
			{
				iNodePtr = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(ptr, 80uL);
			}
		}
		zxr(a, (std._Node_base*)iNodePtr);
	}

	/// <summary>
	/// Same allocate, initialize and hand-off sequence as AttachNewNode80, but with a 48-byte node
	/// initialized by aaat.
	/// </summary>
	internal static void AttachNewNode48(std.auj* a)
	{
		std.auu* ptr = (std.auu*)@new(48uL);
		bool flag = false;
		std.auu* iNodePtr;
		try
		{
			if (ptr != null)
			{
				iNodePtr = aaat(ptr, std._Node_flags._Fl_none);
				flag = true;
			}
			else
			{
				iNodePtr = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(ptr, 48uL);
			}
		}
		zxr(a, (std._Node_base*)iNodePtr);
	}

	internal static std.NativeHandle8BX* CopyAuwValue(std.NativeBlob24Bytes51* a, std.NativeHandle8BX* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	internal static void ReleaseAuwState(std.NativeBlob24Bytes51* a)
	{
		aabp(a);
	}

	/// <summary>
	/// A null string is passed with length 0 rather than being measured by wcslen. The result of
	/// aacq is returned to the caller unchecked.
	/// </summary>
	internal static int AssignFromString(ATL.CComBSTR* a, char* lpsz)
	{
		int num;
		if (lpsz != null)
		{
			num = (int)wcslen(lpsz);
		}
		else
		{
			num = 0;
		}
		return aacq(a, lpsz, num);
	}

	/// <summary>
	/// Same length rule as AssignFromString, but a negative result goes to ThrowOnHResultFailure
	/// instead of being returned.
	/// </summary>
	internal static ATL.CComBSTR* AssignFromStringChecked(ATL.CComBSTR* a, char* pszSrc)
	{
		int num;
		if (pszSrc != null)
		{
			num = (int)wcslen(pszSrc);
		}
		else
		{
			num = 0;
		}
		int num2 = aacq(a, pszSrc, num);
		if (num2 < 0)
		{
			ThrowOnHResultFailure(num2);
		}
		return a;
	}

	/// <summary>
	/// Bounds-checked move in the C runtime style. A zero _SourceSize succeeds even with null
	/// pointers. A null pointer sets errno to EINVAL (22), and a destination smaller than the
	/// source sets ERANGE (34). Each failure calls _invalid_parameter_noinfo and returns that code
	/// without moving anything. memmove allows the two regions to overlap.
	/// </summary>
	internal static int SafeMoveMemory(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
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
	/// Like SafeMoveMemory but uses memcpy. On failure it first clears the whole destination. For
	/// example, with a destination size of 8 and a source size of 16, the 8 destination bytes are
	/// zeroed, errno becomes 34, and 34 is returned.
	/// </summary>
	internal static int SafeCopyMemory(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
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
		if (_Source != null && _DestinationSize >= _SourceSize)
		{
			memcpy(_Destination, _Source, _SourceSize);
			return 0;
		}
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

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDocumentDescriptorEmpty(NativeBlock080* a, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		if (*(long*)a == 0L)
		{
			return true;
		}
		return false;
	}

	internal static ku* ResolveKuHandle(ku* a, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return pry(a, 0L);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasGwValue(gw* a, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		if (*(long*)a != 0L)
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasPxValue(NativeBlock044* a, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		if (*(long*)a != 0L)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns the type stored in mwi and does not read the instance; the other Get*ObjectType
	/// methods below do the same with their own values.
	/// </summary>
	internal static Factory.DataObjectTypeEnum GetInsertPointObjectType(CInsertPointGraphicsObject* a)
	{
		return (Factory.DataObjectTypeEnum)mwi;
	}

	/// <summary>
	/// Forwards to ygv through the base graphics object pointer; the other Dispose*Graphics methods
	/// below do the same.
	/// </summary>
	internal static void DisposeInsertPointGraphics(CInsertPointGraphicsObject* a)
	{
		ygv((CGraphicsObject*)a);
	}

	internal static Factory.DataObjectTypeEnum GetPivotObjectType(CPivotGraphicsObject* a)
	{
		return (Factory.DataObjectTypeEnum)mwg;
	}

	internal static void DisposePivotGraphics(CPivotGraphicsObject* a)
	{
		ygv((CGraphicsObject*)a);
	}

	/// <summary>
	/// A null node returns a negative HRESULT. Otherwise the node is passed to aahf and 0 is
	/// returned. The graphics object itself is not used.
	/// </summary>
	internal static int AttachGiNode(CPivotGraphicsObject* a, Framework.CGiNode* pGiNode)
	{
		if (pGiNode == null)
		{
			return -2147024809;
		}
		aahf(pGiNode);
		return 0;
	}

	internal static Factory.DataObjectTypeEnum GetConnectorObjectType(CConnectorGraphicsObject* a)
	{
		return (Factory.DataObjectTypeEnum)mwe;
	}

	internal static void DisposeConnectorGraphics(CConnectorGraphicsObject* a)
	{
		ygv((CGraphicsObject*)a);
	}

	internal static Factory.DataObjectTypeEnum GetPointCloudObjectType(CPointCloudAccessPointGraphicsObject* a)
	{
		return (Factory.DataObjectTypeEnum)mwa;
	}

	internal static void DisposePointCloudGraphics(CPointCloudAccessPointGraphicsObject* a)
	{
		ygv((CGraphicsObject*)a);
	}

	/// <summary>
	/// Looks for a sibling file with the same base name and the extension ".RCC". For example,
	/// C:\scans\site.rcp checks C:\scans\site.RCC. The extension is replaced rather than appended.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasRccFile(ATL.AssetFolderPath* szcanPath)
	{
		string text = new string((char*)acqv((ATL.AssetFolderHandle*)szcanPath));
		return System.IO.File.Exists(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(text), System.IO.Path.GetFileNameWithoutExtension(text) + ".RCC"));
	}

	internal static int FindMatchedConnectorInstance(ComponentOccurrence* pSourceComponentOccurrence, double torrance, CConnectorInstance** ppMatchedConnectorInst)
	{
		return 0;
	}

	/// <summary>
	/// Returns 0 only for a non-null definition with acrb returning false for the id; anything else
	/// gives a negative HRESULT. *ppUCS is not written on either path.
	/// </summary>
	internal static int FindConnectorCoordinateSystem(ComponentDefinition* pComponentDef, ATL.AssetFolderPath* cstrConnectorId, UserCoordinateSystem** ppUCS)
	{
		if (pComponentDef != null && !acrb((ATL.AssetFolderHandle*)cstrConnectorId))
		{
			return 0;
		}
		return -2147024809;
	}

	internal static std.NativeRecord8_18* CopyAvqValue(std.avq* a, std.NativeRecord8_18* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	/// <summary>
	/// Frees one 40-byte node whose address is stored in a, whereas DeallocateAvsNode frees a node
	/// pointer passed in directly.
	/// </summary>
	internal static void DeallocateAvtNode(std.NativeRecord16_12* a)
	{
		ono((void*)*(long*)a, 1uL, 40uL);
	}

	internal static void DeallocateAvsArray(std.avu* a, std.NativeRecord40_76* _Ptr, ulong _Count)
	{
		ono(_Ptr, _Count, 40uL);
	}

	internal static std.avu* CastToAvuWrapper(std.NativeRecord16_12* a)
	{
		return (std.avu*)a;
	}

	/// <summary>
	/// Narrows the integer from aaje to a bool: nonzero is true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasComponentMatch(hb* a, ComponentDefinition* p)
	{
		return (byte)((aaje(a, p) != 0) ? 1u : 0u) != 0;
	}

	internal static void ResetAvqState(std.avq* a, std.NilTag A_0)
	{
	}

	internal static void DeallocateAvsNode(std.NativeRecord16_12* a, std.NativeRecord40_76* _Pnode)
	{
		ono(_Pnode, 1uL, 40uL);
	}

	internal static std.NativeHandle8AH* CopyAlyValue(std.NativeBlob24Bytes42* a, std.NativeHandle8AH* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	internal static std.NativeHandle8BS* CopyAlyValue(std.NativeBlob24Bytes42* a, std.NativeHandle8BS* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	internal static void ReleaseAlyState(std.NativeBlob24Bytes42* a)
	{
		aako(a);
	}

	internal static std.awd* CastToAwdWrapper(std.NativeRecord24AO* a)
	{
		return (std.awd*)a;
	}

	internal static void DeallocateObjectTypeArray(std.awd* a, Factory.DataObjectTypeEnum* _Ptr, ulong _Count)
	{
		ono(_Ptr, _Count, 4uL);
	}

	internal static Factory.DataObjectTypeEnum* IdentityObjectTypePointer(Factory.DataObjectTypeEnum* _Ptr)
	{
		return _Ptr;
	}

	internal static void DestroyObjectTypeEntry(std.awd* a, Factory.DataObjectTypeEnum* _Ptr)
	{
	}

	/// <summary>
	/// Copies the 4-byte enum value only when the target is non-null; b is always dereferenced, so
	/// it must be valid.
	/// </summary>
	internal static void AssignObjectTypeValue(std.awe* a, Factory.DataObjectTypeEnum* _Ptr, Factory.DataObjectTypeEnum* b)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)b;
		}
	}

	internal static void StoreObjectTypeValue(std.awe* a, Factory.DataObjectTypeEnum* _Ptr, Factory.DataObjectTypeEnum* b)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)b;
		}
	}

	/// <summary>
	/// True only when the stored pointer is nonzero and at least one of aalm or aalk returns true.
	/// Because of short-circuiting, aalk runs only when aalm returns false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasDocumentVersion(DocumentVersionHolder* a)
	{
		int num;
		if (*(long*)a != 0L)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		if ((byte)num != 0)
		{
			int num2;
			if (!aalm(a) && !aalk(a))
			{
				num2 = 0;
			}
			else
			{
				num2 = 1;
			}
			return (byte)num2 != 0;
		}
		return false;
	}

	internal static std.NativeRecord8_24* CopyOeValue(std.oe* a, std.NativeRecord8_24* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	/// <summary>
	/// All three pointers must be non-null; otherwise a negative HRESULT is returned without
	/// calling adkb.
	/// </summary>
	internal static int ComputeVectorBetweenPoints(Point* pStartPt, Point* pEndPt, Vector** ppVector)
	{
		if (pStartPt != null && pEndPt != null && ppVector != null)
		{
			return adkb(pStartPt, pEndPt, ppVector);
		}
		return -2147024809;
	}

	/// <summary>
	/// aalz fills *ppPoint. If it leaves zero there, a failure HRESULT is returned. The transform
	/// is optional and is applied to the new point only when it is given.
	/// </summary>
	internal static int TransformPoint2dToPoint(Point2d* pPoint2d, Point** ppPoint, Matrix* pTransform)
	{
		if (pPoint2d != null && ppPoint != null)
		{
			aalz(pPoint2d, ppPoint);
			if (*(long*)ppPoint == 0L)
			{
				return -2147467259;
			}
			if (pTransform != null)
			{
				adne(*(long*)ppPoint, pTransform);
			}
			return 0;
		}
		return -2147024809;
	}

	/// <summary>
	/// Unlike the CastTo* helpers, this reads the pointer stored in the first 8 bytes of a and
	/// returns that, rather than reinterpreting a itself.
	/// </summary>
	internal static ATL.axb* CastAxaToAxbWrapper(ATL.axa* a)
	{
		return (ATL.axb*)*(long*)a;
	}
}
