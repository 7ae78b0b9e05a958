/*
 * Supplies thin unsafe helpers over native memory and COM objects. They cover pointer-slot copies
 * and element-size calls on container storage, and checked reads of COM handles that report a zero
 * pointer as a COM error. They also cover bounding-box narrowing, a point-cloud file probe,
 * default heads-up display callbacks and preferences, docking and window-hook helpers, and module
 * startup and shutdown bookkeeping. Most helpers treat the first 8 bytes of a struct as a 64-bit
 * pointer. The startup helpers share static flags: ShouldRunNativeStartup reads olt, olz and the
 * native startup state, and OnExitCallback clears them so startup can be judged again.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;

#pragma warning disable 429
#pragma warning disable 420
#pragma warning disable 162
#pragma warning disable 109
#pragma warning disable 1696

internal partial class Module1
{ 
    /// <summary>
    /// Stores the pointer value of _This_arg in the first 8 bytes of self and returns self so the
    /// call can be chained; nothing is read through either pointer.
    /// </summary>
    internal static unsafe std.NativeBlob8Bytes07* InitConnectorInstance(
      std.NativeBlob8Bytes07* self,
      CConnectorInstance** _This_arg)
    {
      *(long*) self = (long) _This_arg;
      return self;
    }

    /// <summary>
    /// Copies the 8-byte pointer held at source into _Ptr only when _Ptr is non-null; self is not
    /// read, and source is dereferenced without a null check, so a valid source is needed whenever
    /// _Ptr is set.
    /// </summary>
    internal static unsafe void AssignComponentOccurrence(
      std.PointerSlot* self,
      ComponentOccurrence** _Ptr,
      ComponentOccurrence** source)
    {
      if (_Ptr != null)
        *(long*) _Ptr = *(long*) source;
    }

    /// <summary>
    /// Passes the node to ono with a count of 1 and an element size of 48 bytes;
    /// AllocateNodeFromPool makes the same call, so the two differ only in the type of self, which
    /// neither reads.
    /// </summary>
    internal static unsafe void AllocateNode48(
      std.NodeAllocatorA* self,
      std.NativeRecord48_89* _Pnode)
    {
      Module1.ono((void*) _Pnode, 1UL, 48UL);
    }

    internal static unsafe void AllocateNodeFromPool(
      std.NodeAllocatorB* self,
      std.NativeRecord48_89* _Newnode)
    {
      Module1.ono((void*) _Newnode, 1UL, 48UL);
    }

    /// <summary>
    /// Same pattern as AllocateNode48 but with a 40-byte element size.
    /// </summary>
    internal static unsafe void AllocateNode40(
      std.NativeRecord16_09* self,
      std.NativeRecord40_73* _Pnode)
    {
      Module1.ono((void*) _Pnode, 1UL, 40UL);
    }

    /// <summary>
    /// Orders three elements with at most three checks through ablh, each followed by an abqb call
    /// on that pair when the check holds: first (_Mid, _First), then (_Last, _Mid), then (_Mid,
    /// _First) again.
    /// </summary>
    internal static unsafe void SortThreeMedian(
      binate* _First,
      binate* _Mid,
      binate* _Last,
      KDTree.SortPredicate* _Pred)
    {
      // The (_Mid, _First) pair is handled before _Last is looked at.
      if (Module1.ablh(_Pred, _Mid, _First))
        Module1.abqb(_Mid, _First);
      // When the check on (_Last, _Mid) fails, the method stops after two checks and at most one
      // abqb call.
      if (!Module1.ablh(_Pred, _Last, _Mid))
        return;
      Module1.abqb(_Last, _Mid);
      // After abqb runs on (_Last, _Mid), the value now at _Mid is checked against _First once
      // more.
      if (!Module1.ablh(_Pred, _Mid, _First))
        return;
      Module1.abqb(_Mid, _First);
    }

    /// <summary>
    /// Same three-step ordering as SortThreeMedian, applied to triplet elements with ablj as the
    /// check and abqd in place of abqb.
    /// </summary>
    internal static unsafe void SortThreeMedianTriplet(
      triplet* _First,
      triplet* _Mid,
      triplet* _Last,
      KDTree.TripletPredicate* _Pred)
    {
      if (Module1.ablj(_Pred, _Mid, _First))
        Module1.abqd(_Mid, _First);
      if (!Module1.ablj(_Pred, _Last, _Mid))
        return;
      Module1.abqd(_Last, _Mid);
      if (!Module1.ablj(_Pred, _Mid, _First))
        return;
      Module1.abqd(_Mid, _First);
    }

    /// <summary>
    /// Reports whether the folder containing the given asset path holds a point-cloud file, judged
    /// by a case-insensitive match of each file's extension against .RCS or .RCP.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasPointCloudModelsInAssetFolder(ATL.AssetFolderPath* strAssetFolder)
    {
      string sPath = ".RCP";
      string sExtenstion = ".RCS";
      try
      {
        // GetDirectoryName drops the last path segment, so a path such as C:\Assets\plant.iam is
        // probed in C:\Assets; only files directly in that folder are examined, not files inside
        // subfolders.
        string directoryName = System.IO.Path.GetDirectoryName(new string(Module1.acqv((ATL.AssetFolderHandle*) strAssetFolder)));
        string[] directories = System.IO.Directory.GetDirectories(directoryName);
        string[] files = System.IO.Directory.GetFiles(directoryName);
        for (int index = 0; index < files.Length; ++index)
        {
          string extension = System.IO.Path.GetExtension(files[index]);
          // OrdinalIgnoreCase makes .rcs, .Rcs and .RCS all match; the first match ends the scan.
          if (string.Equals(extension, sExtenstion, StringComparison.OrdinalIgnoreCase) || string.Equals(extension, sPath, StringComparison.OrdinalIgnoreCase))
            return true;
        }
        // Reached only when no file in the folder has either extension, which includes an empty
        // folder.
        return false;
      }
      catch (Exception ex)
      {
        // Any exception, such as a nonexistent folder or an empty path, is logged through
        // Debug.Print and reported as true, so callers treat an unreadable folder as if it held
        // point-cloud models.
        Debug.Print("HasPointCloudModelsInAssetFoler" + ex.Message);
        return true;
      }
    }

    internal static unsafe void ReleaseList(std.NativeBlob24Bytes50* self) => Module1.absb(self);

    /// <summary>
    /// Copies the first 8 bytes of the 24-byte list record into target and returns target;
    /// CopyFoIteratorHandle, CopyBdiHandle, CopyBdkHandle, CopyBdzHandle and CopyBemHandle repeat
    /// the same copy for their own record types.
    /// </summary>
    internal static unsafe std.NativeHandle8BO* CopyIteratorHandle(std.NativeBlob24Bytes37* self, std.NativeHandle8BO* target)
    {
      *(long*) target = *(long*) self;
      return target;
    }

    internal static unsafe void ReleaseIterator(std.NativeBlob24Bytes37* self) => Module1.absc(self);

    /// <summary>
    /// Reads the 64-bit pointer stored in the handle, and a zero value is passed as a fixed
    /// negative COM HRESULT to _com_issue_error before the cast. CheckedDrawingViewHandle,
    /// CheckedDrawingViewsHandle, CheckedSheetHandle and CheckedDrawingDocumentHandle follow the
    /// same rule.
    /// </summary>
    internal static unsafe Sheets* CheckedSheetsHandle(SheetsHandle* self)
    {
      long pointer = *(long*) self;
      if (pointer == 0L)
        Module1._com_issue_error(-2147467261);
      return (Sheets*) pointer;
    }

    internal static unsafe DrawingView* CheckedDrawingViewHandle(NativeBlock087* self)
    {
      long pointer = *(long*) self;
      if (pointer == 0L)
        Module1._com_issue_error(-2147467261);
      return (DrawingView*) pointer;
    }

    internal static unsafe DrawingViews* CheckedDrawingViewsHandle(NativeBlock088* self)
    {
      long pointer = *(long*) self;
      if (pointer == 0L)
        Module1._com_issue_error(-2147467261);
      return (DrawingViews*) pointer;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullHandleFlag(SheetHandle* self, int @null)
    {
      if (@null != 0)
        Module1._com_issue_error(-2147467261);
      return (byte) ((*(long*) self == 0L ? 1 : 0) != 0 ? 1 : 0) != 0;
    }

    internal static unsafe Sheet* CheckedSheetHandle(SheetHandle* self)
    {
      long pointer = *(long*) self;
      if (pointer == 0L)
        Module1._com_issue_error(-2147467261);
      return (Sheet*) pointer;
    }

    internal static unsafe DrawingDocument* CheckedDrawingDocumentHandle(NativeBlock085* self)
    {
      long pointer = *(long*) self;
      if (pointer == 0L)
        Module1._com_issue_error(-2147467261);
      return (DrawingDocument*) pointer;
    }

    /// <summary>
    /// Passes the buffer to ono with the element count and a 4-byte element size, so a _Count of 10
    /// describes 40 bytes of uint storage.
    /// </summary>
    internal static unsafe void AllocateUIntBuffer(
      std.UIntVector* self,
      uint* _Ptr,
      ulong _Count)
    {
      Module1.ono((void*) _Ptr, _Count, 4UL);
    }

    /// <summary>
    /// Reinterprets the record address as the vector type without copying or checking it.
    /// </summary>
    internal static unsafe std.UIntVector* CastToUIntVector(std.NativeRecord24AW* self) => (std.UIntVector*) self;

    /// <summary>
    /// Same call as AllocateUIntBuffer with an 8-byte element size, so a _Count of 10 describes 80
    /// bytes of MatrixHandle slots.
    /// </summary>
    internal static unsafe void AllocateGdBuffer(
      std.GdVector* self,
      MatrixHandle* _Ptr,
      ulong _Count)
    {
      Module1.ono((void*) _Ptr, _Count, 8UL);
    }

    internal static unsafe std.GdVector* CastToGdVector(std.NativeRecord24AI* self) => (std.GdVector*) self;

    /// <summary>
    /// Same check as IsNullHandleFlag with the arguments in the opposite order; IsNullFoHandle,
    /// IsNullLzHandle, IsNullRlHandle, IsNullQmHandle and IsNullAbgHandle repeat it for other
    /// handle types.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullHandleFlagB(int @null, NativeBlock085* p)
    {
      if (@null != 0)
        Module1._com_issue_error(-2147467261);
      return (byte) ((*(long*) p == 0L ? 1 : 0) != 0 ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNonNullHandleFlag(BoolHandleA* self, int @null)
    {
      if (@null != 0)
        Module1._com_issue_error(-2147467261);
      return (byte) ((*(long*) self == 0L ? 0 : 1) != 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Returns its argument unchanged; ReleaseUIntVector does nothing, while ReleaseGdVector passes
    /// the pointer to abte with a zero second argument.
    /// </summary>
    internal static unsafe uint* IdentityUIntPointer(uint* _Ptr) => _Ptr;

    internal static unsafe void ReleaseUIntVector(std.UIntVector* self, uint* _Ptr)
    {
    }

    internal static unsafe MatrixHandle* IdentityGdPointer(MatrixHandle* _Ptr) => _Ptr;

    internal static unsafe void ReleaseGdVector(std.GdVector* self, MatrixHandle* _Ptr) => Module1.abte(_Ptr, 0U);

    /// <summary>
    /// Copies 4 bytes rather than 8, since the slot holds a uint; a null _Ptr leaves everything
    /// untouched.
    /// </summary>
    internal static unsafe void AssignIntSlot(
      std.IntSlot* self,
      uint* _Ptr,
      uint* source)
    {
      if (_Ptr == null)
        return;
      *(int*) _Ptr = *(int*) source;
    }

    /// <summary>
    /// Copies source into the slot at _Ptr with acqu; aqPtr is a cleanup marker that stays equal to
    /// _Ptr until acqu returns.
    /// </summary>
    internal static unsafe void CopyStringSlot(
      std.StringSlot* self,
      ATL.AssetFolderPath* _Ptr,
      ATL.AssetFolderPath* source)
    {
      ATL.AssetFolderPath* aqPtr = _Ptr;
      try
      {
        // A null _Ptr returns early; aqPtr is null too in that case, so the finally block does
        // nothing.
        if (_Ptr == null)
          return;
        Module1.acqu(_Ptr, source);
        // Clearing the marker after a successful copy keeps the finally block from passing the
        // slot to delete; only an exception thrown by acqu leaves it set.
        aqPtr = (ATL.AssetFolderPath*) null;
      }
      finally
      {
        if (aqPtr != null)
          Module1.delete((void*) aqPtr, (void*) _Ptr);
      }
    }

    /// <summary>
    /// Identical pointers, including two nulls, compare equal without any further call.
    /// </summary>
    internal static unsafe int CompareBstrHandles(_bstr_t* self, _bstr_t* str)
    {
      long left = *(long*) self;
      long right = *(long*) str;
      if (left == right)
        return 0;
      // A null left handle compares below the right one only when peo reports a non-zero value for
      // the right handle; otherwise the two count as equal and the result is 0.
      if (left == 0L)
        return Module1.peo(str) != 0U ? -1 : 0;
      // Symmetrically, a null right handle gives 1 or 0 depending on peo for the left handle; with
      // both pointers set, abtf decides the result from the two raw pointer values.
      return right == 0L ? (Module1.peo(self) != 0U ? 1 : 0) : Module1.abtf(left, right);
    }

    /// <summary>
    /// Returns the stored pointer and zeroes the slot, so a holder containing pointer X yields X
    /// and afterwards holds 0; the caller then owns X.
    /// </summary>
    internal static unsafe Point* TakePointerOwnership(ATL.AtlPointValue* self)
    {
      long value = *(long*) self;
      *(long*) self = 0L;
      return (Point*) value;
    }

    /// <summary>
    /// These event-utility helpers do no work: the identity returns self, the release is empty, and
    /// AssignEventUtils ignores other and returns self unchanged.
    /// </summary>
    internal static unsafe CPrivateEventUtils* IdentityEventUtils(CPrivateEventUtils* self) => self;

    internal static unsafe void ReleaseEventUtils(CPrivateEventUtils* self)
    {
    }

    internal static unsafe CPrivateEventUtils* AssignEventUtils(
      CPrivateEventUtils* self,
      CPrivateEventUtils* other)
    {
      return self;
    }

    /// <summary>
    /// Fetches the box's maximum point through aeqt before the minimum through aequ; any null
    /// argument returns a fixed negative HRESULT before either call.
    /// </summary>
    internal static unsafe int GetBoxMinMaxPoints(
      Box* pBox,
      Point** ppMinPt,
      Point** ppMaxPt)
    {
      if (pBox == null || ppMinPt == null || ppMaxPt == null)
        return -2147024809;
      int num = Module1.aeqt(pBox, ppMaxPt);
      // A failure from the first call is returned at once, so aequ is not called and ppMinPt is
      // not passed on.
      if (num < 0)
        return num;
      int val1 = Module1.aequ(pBox, ppMinPt);
      // Non-negative results from aequ collapse to 0, so success codes other than 0 are not passed
      // on.
      return val1 < 0 ? val1 : 0;
    }

    /// <summary>
    /// Narrows the range held in pMinPt/pMaxPt by the range in pMinPtEx/pMaxPtEx, one coordinate at
    /// a time. Minimums go through SelectGreaterDouble and maximums through SelectLesserDouble; if
    /// those return the larger and the smaller value, x ranges [0,10] and [5,20] leave [5,10], the
    /// overlap rather than the union.
    /// </summary>
    internal static unsafe int ExtendRangeBox(
      Point* pMinPt,
      Point* pMaxPt,
      Point* pMinPtEx,
      Point* pMaxPtEx)
    {
      // Any null point returns a fixed negative HRESULT before any point is read or written.
      if (pMinPt == null || pMaxPt == null || pMinPtEx == null || pMaxPtEx == null)
        return -2147467259;
      // All twelve coordinates are read before any setter runs, so the result is the same even
      // when a target point is also passed as one of the Ex points.
      double exMinX = Module1.actr(pMinPtEx);
      double exMinY = Module1.actp(pMinPtEx);
      double exMinZ = Module1.actn(pMinPtEx);
      double exMaxX = Module1.actr(pMaxPtEx);
      double exMaxY = Module1.actp(pMaxPtEx);
      double exMaxZ = Module1.actn(pMaxPtEx);
      double minX = Module1.SelectGreaterDouble(exMinX, Module1.actr(pMinPt));
      double minY = Module1.SelectGreaterDouble(exMinY, Module1.actp(pMinPt));
      double minZ = Module1.SelectGreaterDouble(exMinZ, Module1.actn(pMinPt));
      double maxX = Module1.SelectLesserDouble(exMaxX, Module1.actr(pMaxPt));
      double maxY = Module1.SelectLesserDouble(exMaxY, Module1.actp(pMaxPt));
      double maxZ = Module1.SelectLesserDouble(exMaxZ, Module1.actn(pMaxPt));
      // adwk, adwj and adwi write back into the components read by actr, actp and actn
      // respectively.
      Module1.adwk(pMinPt, minX);
      Module1.adwj(pMinPt, minY);
      Module1.adwi(pMinPt, minZ);
      Module1.adwk(pMaxPt, maxX);
      Module1.adwj(pMaxPt, maxY);
      Module1.adwi(pMaxPt, maxZ);
      return 0;
    }

    /// <summary>
    /// Two-dimensional form of the same narrowing, with adjt/adjr reading and adju/adjs writing the
    /// two components; on success it returns 0 and modifies only pMinPt and pMaxPt.
    /// </summary>
    internal static unsafe int ExtendRangeBox(
      Point2d* pMinPt,
      Point2d* pMaxPt,
      Point2d* pMinPtEx,
      Point2d* pMaxPtEx)
    {
      if (pMinPt == null || pMaxPt == null || pMinPtEx == null || pMaxPtEx == null)
        return -2147467259;
      double exMinX = Module1.adjt(pMinPtEx);
      double exMinY = Module1.adjr(pMinPtEx);
      double exMaxX = Module1.adjt(pMaxPtEx);
      double exMaxY = Module1.adjr(pMaxPtEx);
      double minX = Module1.SelectGreaterDouble(exMinX, Module1.adjt(pMinPt));
      double minY = Module1.SelectGreaterDouble(exMinY, Module1.adjr(pMinPt));
      double maxX = Module1.SelectLesserDouble(exMaxX, Module1.adjt(pMaxPt));
      double maxY = Module1.SelectLesserDouble(exMaxY, Module1.adjr(pMaxPt));
      Module1.adju(pMinPt, minX);
      Module1.adjs(pMinPt, minY);
      Module1.adju(pMaxPt, maxX);
      Module1.adjs(pMaxPt, maxY);
      return 0;
    }

    internal static unsafe void ReleaseComponentHandle(ATL.ComponentHandle* self) => Module1.abwf((ATL.ComponentHandleCast*) self);

    internal static unsafe void ReleaseComponentRefHandle(ATL.ComponentRefHandle* self) => Module1.abwg((ATL.ComponentRefCast*) self);

    internal static unsafe std.NativeHandle8BP* CopyFoIteratorHandle(std.NativeBlob24Bytes38* self, std.NativeHandle8BP* target)
    {
      *(long*) target = *(long*) self;
      return target;
    }

    internal static unsafe void ReleaseFoList(std.NativeBlob24Bytes38* self) => Module1.abvq(self);

    internal static unsafe void AllocateFoBuffer(
      std.FoVector* self,
      FoHandle* _Ptr,
      ulong _Count)
    {
      Module1.ono((void*) _Ptr, _Count, 8UL);
    }

    internal static unsafe std.FoVector* CastToFoVector(std.NativeRecord24AJ* self) => (std.FoVector*) self;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullFoHandle(int @null, BoolHandleB* p)
    {
      if (@null != 0)
        Module1._com_issue_error(-2147467261);
      return (byte) ((*(long*) p == 0L ? 1 : 0) != 0 ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullLzHandle(int @null, NativeBlock013* p)
    {
      if (@null != 0)
        Module1._com_issue_error(-2147467261);
      return (byte) ((*(long*) p == 0L ? 1 : 0) != 0 ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullRlHandle(int @null, BoolHandleD* p)
    {
      if (@null != 0)
        Module1._com_issue_error(-2147467261);
      return (byte) ((*(long*) p == 0L ? 1 : 0) != 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// The inner test yields 1 for a zero pointer and the outer test flips it, so this returns true
    /// exactly when the stored pointer is non-zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNonNullLzHandle(NativeBlock013* self, int @null)
    {
      if (@null != 0)
        Module1._com_issue_error(-2147467261);
      return (byte) ((*(long*) self == 0L ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    internal static unsafe FoHandle* IdentityFoPointer(FoHandle* _Ptr) => _Ptr;

    /// <summary>
    /// Mirrors ReleaseGdVector: the pointer goes to abwt with a zero second argument.
    /// </summary>
    internal static unsafe void ReleaseFoVector(std.FoVector* self, FoHandle* _Ptr) => Module1.abwt(_Ptr, 0U);

    /// <summary>
    /// Both overloads ignore other and return self, so no state is copied.
    /// </summary>
    internal static unsafe CStorageServerUtils* IdentityCStorageServer(
      CStorageServerUtils* self,
      CStorageServerUtils* other)
    {
      return self;
    }

    internal static unsafe CStorageServerUtils* IdentityCStorageServerAlt(
      CStorageServerUtils* self,
      CStorageServerUtils* other)
    {
      return self;
    }

    /// <summary>
    /// Casts to the Windows VARIANT layout and calls VariantClear on it; the HRESULT from
    /// VariantClear is discarded.
    /// </summary>
    internal static unsafe void ClearVariant(COleVariant* self) => Module1.VariantClear((tagVARIANT*) self);

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullQmHandle(int @null, BoolHandleG* p)
    {
      if (@null != 0)
        Module1._com_issue_error(-2147467261);
      return (byte) ((*(long*) p == 0L ? 1 : 0) != 0 ? 1 : 0) != 0;
    }

    internal static unsafe FWxHUDPreferences* IdentityHudPreferences(
      FWxHUDPreferences* self,
      FWxHUDPreferences* other)
    {
      return self;
    }

    /// <summary>
    /// Both message-map getters ignore self and return whatever abyb or abyu yields.
    /// </summary>
    internal static unsafe AFX_MSGMAP* GetEditMessageMap(FWxEdit* self) => Module1.abyb();

    internal static unsafe FWxHeadsUpDisplayFactory* IdentityHudFactory(FWxHeadsUpDisplayFactory* self) => self;

    internal static unsafe void ReleaseHudFactory(FWxHeadsUpDisplayFactory* self)
    {
    }

    internal static unsafe CRuntimeClass* GetDefaultRuntimeClass() => Module1.afpf();

    internal static unsafe AFX_MSGMAP* GetHudFieldMessageMap(HUDFieldDialog* self) => Module1.abyu();

    /// <summary>
    /// Treats the RVEC field as its edit-field base and asks acaq; HandleRvecFieldPaint forwards to
    /// acas the same way.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsRvecFieldEditing(FWxHeadsUpDisplayRVECField* self) => Module1.acaq((FWxHeadsUpDisplayEditField*) self);

    internal static unsafe int HandleRvecFieldPaint(
      FWxHeadsUpDisplayRVECField* self,
      CWnd* __unnamed000,
      CPaintDC* dc,
      CPoint startPoint)
    {
      return Module1.acas((FWxHeadsUpDisplayEditField*) self, __unnamed000, dc, startPoint);
    }

    internal static unsafe void RegisterHudExitCallback() => Module1._atexit_m((delegate*<void>) &Module1.acbu);

    /// <summary>
    /// Creates the display lazily in the static nug on the first call, passing false to abyj; later
    /// calls return the same pointer, and nothing here resets nug.
    /// </summary>
    internal static unsafe FWxHeadsUpDisplay* GetHeadsUpDisplayInstance()
    {
      if (Module1.nug == null)
        Module1.nug = Module1.abyj(false);
      return Module1.nug;
    }

    /// <summary>
    /// Both forwarders pass their arguments unchanged to accs, so mouse and window events take the
    /// same path.
    /// </summary>
    internal static unsafe void ForwardHudMouseEvent(
      FWxHeadsUpDisplay* self,
      CWnd* wnd,
      CPoint point)
    {
      Module1.accs(self, wnd, point);
    }

    internal static unsafe void ForwardHudWindowEvent(
      FWxHeadsUpDisplay* self,
      CWnd* pWindow,
      CPoint pointInClientArea)
    {
      Module1.accs(self, pWindow, pointInClientArea);
    }

    /// <summary>
    /// Getter and setter share the static nvl, so a value set here is what the next GetWantsInput
    /// call returns.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool GetWantsInput() => Module1.nvl;

    internal static void SetWantsInput([MarshalAs(UnmanagedType.U1)] bool bWantsInput) => Module1.nvl = bWantsInput;

    /// <summary>
    /// The callback defaults from here on do no work and return fixed values: false for queries
    /// such as hit tests and locking, true only for HudCallbackReturnTrue, 0 for message and
    /// command handlers, and null for the edit control.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HudCallbackReturnFalse(
      FWxHeadsUpDisplayCallback* self,
      CPoint point)
    {
      return false;
    }

    internal static unsafe void HudCallbackEditStart(
      FWxHeadsUpDisplayCallback* self,
      void* pData,
      FWxHeadsUpDisplayEditField* editingField)
    {
    }

    internal static unsafe void HudCallbackEditEnd(
      FWxHeadsUpDisplayCallback* self,
      void* pData,
      FWxHeadsUpDisplayEditField* editingField)
    {
    }

    internal static unsafe void HudCallbackNoop(FWxHeadsUpDisplayCallback* self)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HudCallbackReturnTrue(
      FWxHeadsUpDisplayCallback* self,
      CWnd* pCtrl,
      CWnd* pDlgWnd)
    {
      return true;
    }

    internal static unsafe CEdit* HudCallbackGetEditControl(
      FWxHeadsUpDisplayCallback* self,
      FWxHeadsUpDisplayRVECField* editingField)
    {
      return null;
    }

    internal static unsafe void HudCallbackReset(FWxHeadsUpDisplayCallback* self)
    {
    }

    internal static unsafe int HudCallbackPreTranslate(
      FWxHeadsUpDisplayCallback* self,
      tagMSG* pMsg,
      FWxHeadsUpDisplayEditField* editingField)
    {
      return 0;
    }

    internal static unsafe void HudCallbackFieldChanged(
      FWxHeadsUpDisplayCallback* self,
      FWxHeadsUpDisplayEditField* editingField)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HudCallbackIsLocked(
      FWxHeadsUpDisplayCallback* self,
      FWxHeadsUpDisplayEditField* editingField,
      [MarshalAs(UnmanagedType.U1)] bool locked)
    {
      return false;
    }

    internal static unsafe int HudCallbackCommand(
      FWxHeadsUpDisplayCallback* self,
      uint nID,
      void* pExtra,
      FWxHeadsUpDisplayEditField* editingField)
    {
      return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HudCallbackHitTest(
      FWxHeadsUpDisplayCallback* self,
      CRect* rectWnd,
      CPoint* point)
    {
      return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HudCallbackIsChild(FWxHeadsUpDisplayCallback* self, CWnd* wnd) => false;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HudCallbackGetPosition(
      FWxHeadsUpDisplayCallback* self,
      CWnd* wnd,
      int* x,
      int* y)
    {
      return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HudCallbackIsMessage(
      FWxHeadsUpDisplayCallback* self,
      tagMSG* pMsg,
      FWxHeadsUpDisplayEditField* editingField)
    {
      return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HudCallbackIsMessageFilter(FWxHeadsUpDisplayCallback* self, tagMSG* pMsg) => false;

    internal static unsafe std.NativeHandle8BE* CopyBdiHandle(std.NativeBlob24Bytes25* self, std.NativeHandle8BE* target)
    {
      *(long*) target = *(long*) self;
      return target;
    }

    internal static unsafe void ReleaseBdiList(std.NativeBlob24Bytes25* self) => Module1.acev(self);

    internal static unsafe std.NativeHandle8BC* CopyBdkHandle(std.NativeBlob24Bytes23* self, std.NativeHandle8BC* target)
    {
      *(long*) target = *(long*) self;
      return target;
    }

    internal static unsafe void ReleaseBdmList(std.NativeBlob24Bytes23* self) => Module1.acew(self);

    /// <summary>
    /// Same 8-byte element call as the other pointer-buffer helpers; the position-field and
    /// edit-field vectors pair it with identity and empty release helpers.
    /// </summary>
    internal static unsafe void AllocatePositionFieldBuffer(
      std.bdp* self,
      FWxHeadsUpDisplayPositionField** _Ptr,
      ulong _Count)
    {
      Module1.ono((void*) _Ptr, _Count, 8UL);
    }

    internal static unsafe std.bdp* CastToPositionFieldVector(std.NativeRecord24X* self) => (std.bdp*) self;

    internal static unsafe void AllocateEditFieldBuffer(
      std.bdq* self,
      FWxHeadsUpDisplayEditField** _Ptr,
      ulong _Count)
    {
      Module1.ono((void*) _Ptr, _Count, 8UL);
    }

    internal static unsafe std.bdq* CastToEditFieldVector(std.NativeRecord24V* self) => (std.bdq*) self;

    internal static unsafe FWxHeadsUpDisplayPositionField** IdentityPositionFieldPointer(
      FWxHeadsUpDisplayPositionField** _Ptr)
    {
      return _Ptr;
    }

    internal static unsafe void ReleasePositionFieldVector(
      std.bdp* self,
      FWxHeadsUpDisplayPositionField** _Ptr)
    {
    }

    internal static unsafe FWxHeadsUpDisplayEditField** IdentityEditFieldPointer(
      FWxHeadsUpDisplayEditField** _Ptr)
    {
      return _Ptr;
    }

    internal static unsafe void ReleaseEditFieldVector(
      std.bdq* self,
      FWxHeadsUpDisplayEditField** _Ptr)
    {
    }

    /// <summary>
    /// AssignPositionFieldSlot, its Alt twin and AssignEditFieldSlot copy one 8-byte pointer from
    /// source into a non-null _Ptr; source itself is not checked.
    /// </summary>
    internal static unsafe void AssignPositionFieldSlot(
      std.bdr* self,
      FWxHeadsUpDisplayPositionField** _Ptr,
      FWxHeadsUpDisplayPositionField** source)
    {
      if (_Ptr == null)
        return;
      *(long*) _Ptr = *(long*) source;
    }

    internal static unsafe void AssignPositionFieldSlotAlt(
      std.bdr* self,
      FWxHeadsUpDisplayPositionField** _Ptr,
      FWxHeadsUpDisplayPositionField** source)
    {
      if (_Ptr == null)
        return;
      *(long*) _Ptr = *(long*) source;
    }

    internal static unsafe void AssignEditFieldSlot(
      std.bds* self,
      FWxHeadsUpDisplayEditField** _Ptr,
      FWxHeadsUpDisplayEditField** source)
    {
      if (_Ptr == null)
        return;
      *(long*) _Ptr = *(long*) source;
    }

    internal static unsafe std.NativeRecord8_71* CopyBdzHandle(std.beb* self, std.NativeRecord8_71* target)
    {
      *(long*) target = *(long*) self;
      return target;
    }

    /// <summary>
    /// Reads the node pointer held in the first 8 bytes of self and passes it to ono with count 1
    /// and a 48-byte size, whereas ReleaseBedNode is given the node pointer directly.
    /// </summary>
    internal static unsafe void ReleaseBeeList(std.NativeRecord16_07* self) => Module1.ono((void*) *(long*) self, 1UL, 48UL);

    internal static unsafe void AllocateBedBuffer(
      std.bef* self,
      std.NativeRecord48_103* _Ptr,
      ulong _Count)
    {
      // Unlike the pointer buffers, the elements here are 48-byte records, so a _Count of 2
      // describes 96 bytes.
      Module1.ono((void*) _Ptr, _Count, 48UL);
    }

    internal static unsafe std.bef* CastToBefVector(std.NativeRecord16_07* self) => (std.bef*) self;

    /// <summary>
    /// Delegates to BindUlongCursor, which stores the address of value in self; both return self.
    /// </summary>
    internal static unsafe std.NativeBlob8Bytes13* InitUlongCursor(std.NativeBlob8Bytes13* self, ulong* value)
    {
      Module1.BindUlongCursor(self, value);
      return self;
    }

    internal static unsafe void ReleaseBedNode(std.NativeRecord16_07* self, std.NativeRecord48_103* _Pnode) => Module1.ono((void*) _Pnode, 1UL, 48UL);

    internal static unsafe void AllocateBedNode(std.beb* self, std.NativeRecord48_103* _Newnode) => Module1.ono((void*) _Newnode, 1UL, 48UL);

    internal static unsafe std.NativeBlob8Bytes13* BindUlongCursor(std.NativeBlob8Bytes13* self, ulong* _This_arg)
    {
      *(long*) self = (long) _This_arg;
      return self;
    }

    internal static unsafe FWxHUDPreferences* IdentityHudPreferencesAlt(FWxHUDPreferences* self) => self;

    internal static unsafe void ReleaseHudPreferences(FWxHUDPreferences* self)
    {
    }

    /// <summary>
    /// The five HUD preference getters always return true and their setters discard the argument,
    /// so a Set followed by a Get still yields true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool GetHudShowPrompting() => true;

    internal static void SetHudShowPrompting([MarshalAs(UnmanagedType.U1)] bool bHUDShowPrompting)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool GetHudShowAliasInput() => true;

    internal static void SetHudShowAliasInput([MarshalAs(UnmanagedType.U1)] bool bHUDShowAliasInputDialog)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool GetHudShowPointerInput() => true;

    internal static void SetHudShowPointerInput([MarshalAs(UnmanagedType.U1)] bool bHUDShowPointerInput)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool GetHudShowLabels() => true;

    internal static void SetHudShowLabels([MarshalAs(UnmanagedType.U1)] bool bHUDShowLabels)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool GetHudShowAutocomplete() => true;

    internal static void SetHudShowAutocomplete([MarshalAs(UnmanagedType.U1)] bool bHUDShowAutocomplete)
    {
    }

    /// <summary>
    /// Both flag getters return 0 whatever the node holds.
    /// </summary>
    internal static unsafe int GetSubNodeFlagA(CGiSubNode* self) => 0;

    internal static unsafe int GetSubNodeFlagB(CGiSubNode* self) => 0;

    /// <summary>
    /// Treats the lines sub-node as its base primitive and returns admf's result.
    /// </summary>
    internal static unsafe int GetLinesSubNodeBase(CGiLinesSubNode* self) => Module1.admf((ITS.CG.CGiBasePrimitive*) self);

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullYdHandle(BoolHandleE* self, int @null)
    {
      if (@null != 0)
        Module1._com_issue_error(-2147467261);
      return (byte) ((*(long*) self == 0L ? 0 : 1) != 0 ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullYeHandle(BoolHandleF* self, int @null)
    {
      if (@null != 0)
        Module1._com_issue_error(-2147467261);
      return (byte) ((*(long*) self == 0L ? 0 : 1) != 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Returns 0 for every request without reading its arguments.
    /// </summary>
    internal static unsafe int HandleFactoryRequest(
      CFactoryRequest* self,
      IDispatch* pEditObject,
      NameValueMap* pContext)
    {
      return 0;
    }

    /// <summary>
    /// Returns a fixed negative HRESULT and leaves *result unwritten, so every change is answered
    /// with a failure code.
    /// </summary>
    internal static unsafe int HandleUtilChange(
      IUtilChangeProcessorHandler* self,
      Document* document,
      NameValueMap* context,
      short* result)
    {
      return -2147467263;
    }

    internal static unsafe Framework.ViewHandle* IdentityViewHandle(Framework.ViewHandle* self, Framework.ViewHandle* other) => self;

    internal static unsafe Framework.ViewHandle* IdentityViewHandleAlt(Framework.ViewHandle* self, Framework.ViewHandle* other)
    {
      return self;
    }

    /// <summary>
    /// Passes self to acle and returns self; ReleaseWindowsMessageHook works on the shared counter
    /// oin and hook handle oim.
    /// </summary>
    internal static unsafe SetWindowsMessageHook* ActivateWindowsMessageHook(SetWindowsMessageHook* self)
    {
      Module1.acle(self);
      return self;
    }

    internal static unsafe void ReleaseWindowsMessageHook(SetWindowsMessageHook* self)
    {
      // oin counts outstanding users, and the Windows hook in oim is removed only when the count
      // reaches zero. With a count of 2, the first release leaves the hook installed and the
      // second unhooks it.
      --Module1.oin;
      if (Module1.oin != 0)
        return;
      Module1.UnhookWindowsHookEx(Module1.oim);
      // Zeroing oim after UnhookWindowsHookEx marks that no hook is held; the result of
      // UnhookWindowsHookEx is not checked.
      Module1.oim = 0L;
    }

    internal static unsafe void OnContentBrowserEvent(
      CContentBrowserWnd* self,
      DesignProject* project,
      EventTimingEnum beforeOrAfter,
      NameValueMap* context,
      HandlingCodeEnum* handlingCode)
    {
      // Only the after-event triggers the asset reload; other timings return at once, and context
      // and handlingCode are never read or written.
      if (beforeOrAfter != EventTimingEnum.kAfter)
        return;
      Autodesk.Factory.Core.Main.FactoryCore.AssetDataService.LoadDataSources(Autodesk.Factory.Core.AssetService.Objects.DataSourceType.Asset, true, false);
    }

    /// <summary>
    /// The content browser always reports floating and the generic dockable window its last known
    /// docked state; neither reads self.
    /// </summary>
    internal static unsafe DockingStateEnum GetContentBrowserDockingState(CContentBrowserWnd* self) => DockingStateEnum.kFloat;

    internal static unsafe Framework.ViewHandle* IdentityViewHandleB(Framework.ViewHandle* self) => self;

    /// <summary>
    /// Computes BSTR storage as the byte length plus 6, covering the 4-byte length prefix and the
    /// 2-byte terminator; a 10-character string gives 20 + 6 = 26, and a null BSTR gives 4.
    /// </summary>
    internal static unsafe uint ComputeBstrAllocSize(char* bstr)
    {
      uint size = 4;
      if (bstr != null)
        size = (uint) (Module1.SysStringByteLen(bstr) + 6UL);
      return size;
    }

    /// <summary>
    /// Registers aclx with _atexit_m, as RegisterHudExitCallback does with acbu.
    /// </summary>
    internal static unsafe void RegisterContentBrowserExitCallback() => Module1._atexit_m((delegate*<void>) &Module1.aclx);

    internal static unsafe DockingStateEnum GetDockableDockingState(CDockableWindow* self) => DockingStateEnum.kDockLastKnown;

    /// <summary>
    /// Ignores the requested position; the window is not moved.
    /// </summary>
    internal static unsafe void SetDockablePosition(CDockableWindow* self, CRect* position)
    {
    }

    internal static unsafe void SetDockableShow(
      CDockableWindow* self,
      [MarshalAs(UnmanagedType.U1)] bool bShow)
    {
      // ojn is held false only while acmi runs and restored to true afterwards; with no finally
      // block, an exception from acmi leaves it false.
      Module1.ojn = false;
      Module1.acmi(self, bShow);
      Module1.ojn = true;
    }

    internal static unsafe std.NativeHandle8AT* CopyBemHandle(std.NativeBlob24Bytes09* self, std.NativeHandle8AT* target)
    {
      *(long*) target = *(long*) self;
      return target;
    }

    internal static unsafe std.beq* CastToBeqVector(std.NativeRecord24I* self) => (std.beq*) self;

    internal static unsafe void AllocateDockableBuffer(
      std.beq* self,
      CDockableWindow** _Ptr,
      ulong _Count)
    {
      Module1.ono((void*) _Ptr, _Count, 8UL);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullAbgHandle(int @null, NativeBlock078* p)
    {
      if (@null != 0)
        Module1._com_issue_error(-2147467261);
      return (byte) ((*(long*) p == 0L ? 1 : 0) != 0 ? 1 : 0) != 0;
    }

    internal static unsafe CDockableWindow** IdentityDockablePointer(CDockableWindow** _Ptr) => _Ptr;

    internal static unsafe void ReleaseDockableVector(
      std.beq* self,
      CDockableWindow** _Ptr)
    {
    }

    internal static unsafe void AssignDockableSlot(
      std.ber* self,
      CDockableWindow** _Ptr,
      CDockableWindow** source)
    {
      if (_Ptr == null)
        return;
      *(long*) _Ptr = *(long*) source;
    }

    internal static unsafe DockingStateEnum GetPropertiesDockingState(CFactoryPropertiesWnd* self) => DockingStateEnum.kFloat;

    /// <summary>
    /// Ignores self: the result of xpj(true) is passed to acny together with a zero second
    /// argument.
    /// </summary>
    internal static unsafe void ShowPropertiesWindow(CFactoryPropertiesWnd* self) => Module1.acny(Module1.xpj(true), 0L);

    /// <summary>
    /// Calls RawDllMain with reason 1, the process-attach value in DllMain numbering, and returns
    /// self; RunRawDllMainExit makes the matching reason-0 detach call.
    /// </summary>
    internal static unsafe PostRawDllMain* InitPostRawDllMain(
      PostRawDllMain* self)
    {
      Module1.RawDllMain(0L, 1U, 0L);
      return self;
    }

    internal static unsafe void RunRawDllMainExit() => Module1.RawDllMain(0L, 0U, 0L);

    /// <summary>
    /// Throws rather than returns, carrying both the exception that first stopped the module load
    /// and the one raised while handling it; the acom overloads throw a plain module-load exception
    /// with or without an inner exception.
    /// </summary>
    internal static void ThrowNestedModuleLoadError(Exception innerException, Exception nestedException) => throw new f.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);

    internal static void acom(string errorMessage) => throw new f.ModuleLoadException(errorMessage);

    internal static void acom(string errorMessage, Exception innerException) => throw new f.ModuleLoadException(errorMessage, innerException);

    /// <summary>
    /// Adds handler to the module uninitializer's list; OnRegisterUnloadEvents uses it to hook
    /// acpo.
    /// </summary>
    internal static void RegisterModuleUninitializer(EventHandler handler) => f.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);

    /// <summary>
    /// True only for reason codes above 1, which in DllMain numbering are the thread attach and
    /// detach notifications; process attach (1) and detach (0) return false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code() => Module1.__scrt_native_dllmain_reason > 1U;

    /// <summary>
    /// Keeps a boxed int.MaxValue alive and returns 0; the cookie is not read.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe int KeepAliveCookie(void* cookie)
    {
      GC.KeepAlive((object) int.MaxValue);
      return 0;
    }

    /// <summary>
    /// Startup runs when acos() holds and olt is clear, or when acot() holds, olz is clear and
    /// native startup has not begun; OnExitCallback clears olt and olz so both branches can pass
    /// again after exit.
    /// </summary>
    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShouldRunNativeStartup()
    {
      return Module1.acos() && !Module1.olt
        || Module1.acot() && !Module1.olz && Module1.__scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized;
    }

    /// <summary>
    /// Returns olr as is; the reset helpers that follow restore olv, olm and olx to zero or false
    /// and the Progress fields oly, olo, oma and olq to NotStarted.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool GetNativeStartupFlag() => Module1.olr;

    internal static void ResetFlagV() => Module1.olv = (sbyte) 0;

    internal static void ResetFlagM() => Module1.olm = (sbyte) 0;

    internal static void ResetFlagX() => Module1.olx = false;

    internal static void ResetProgressY() => Module1.oly = f.Progress.NotStarted;

    internal static void ResetProgressO() => Module1.olo = f.Progress.NotStarted;

    internal static void ResetProgressA() => Module1.oma = f.Progress.NotStarted;

    internal static void ResetProgressQ() => Module1.olq = f.Progress.NotStarted;

    [SecuritySafeCritical]
    internal static unsafe void OnDefaultAppDomainInit(f.LanguageSupport* self)
    {
      // Records the failure message with acpu before calling acow.
      Module1.acpu((bes*) self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
      Module1.acow();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void OnRegisterUnloadEvents(f.LanguageSupport* self)
    {
      // The message is recorded before the uninitializer handler acpo is registered.
      Module1.acpu((bes*) self, "The C++ module failed to load during registration for the unload events.\n");
      Module1.RegisterModuleUninitializer(new EventHandler(Module1.acpo));
    }

    [SecurityCritical]
    internal static void RunAppExitCallback() => Module1._app_exit_callback();

    /// <summary>
    /// Runs _exit_callback and clears olt. Only when olw is set does it run _cexit, return the
    /// native startup state to uninitialized and clear olw. olz is cleared in every case, and the
    /// return value is always 0.
    /// </summary>
    [SecurityCritical]
    internal static unsafe int OnExitCallback(void* cookie)
    {
      Module1._exit_callback();
      Module1.olt = false;
      if (Module1.olw)
      {
        Module1._cexit();
        Module1.__scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
        Module1.olw = false;
      }
      Module1.olz = false;
      return 0;
    }
}
