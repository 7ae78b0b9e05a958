/*
 * Holds static helpers over raw native memory and window objects: checked reads of the pointer
 * kept in the first 8 bytes of a wrapper, bounded memory copies, button theme-part and theme-state
 * lookups, cursor handling, dialog control toggles, a command-id table, and access to shared
 * globals. Most wrappers are read as a single 64-bit slot. A null slot or a non-zero `@null`
 * argument raises an error through `_com_issue_error` or `ThrowOnHResultFailure` instead of
 * returning. The `g_factoryGlobal` accessors reload the field through `vtz(true)` on every call
 * before using it, so no call order between them is needed.
 */
#define DEBUG

using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

unsafe static partial class Module1
{
    internal static bool IsPointedValueZero(int @null, NativeBlock103* p)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(long*)p == 0;
    }

    internal static bool IsAddressValueZero(int @null, adr* p)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(long*)p == 0;
    }

    internal static bool IsPointedValueNonZero(aeo* a, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(long*)a != 0;
    }

    /// <summary>
    /// Copies `_SourceSize` bytes and returns 0, or sets errno and returns 22 or 34. A zero-length
    /// request succeeds even when both pointers are null. With a non-null destination, any failure
    /// first clears the whole destination buffer. Example: destination size 8 and source size 16
    /// with a valid source clears the 8 bytes, sets errno 34 and returns 34.
    /// </summary>
    internal static int CopyMemorySafe2(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
    {
        if (_SourceSize == 0)
            return 0;
        if (_Destination == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        // This is the only path that copies. It needs a non-null source and a destination at least
        // as large as the source.
        if (_Source != null && _DestinationSize >= _SourceSize)
        {
            memcpy(_Destination, _Source, _SourceSize);
            return 0;
        }
        // When the code gets here the copy was refused, so the destination is zeroed before the
        // cause is reported. A caller never sees partly old data.
        memset(_Destination, 0, _DestinationSize);
        if (_Source == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        if (_DestinationSize >= _SourceSize)
            return 22;
        *_errno() = 34;
        _invalid_parameter_noinfo();
        return 34;
    }

    internal static void ReleaseAew(ATL.aew* a)
    {
        vfj((ATL.sj*)a);
    }

    /// <summary>
    /// Reads the pointer held in the first 8 bytes of the wrapper. If it is null,
    /// `ThrowOnHResultFailure` runs instead of the `_com_issue_error` used by the `NativeBlock`
    /// getters below.
    /// </summary>
    internal static CurveEvaluator* GetCurveEvaluator(ATL.afa* a)
    {
        var p = *(CurveEvaluator**)a;
        if (p == null)
        {
            ThrowOnHResultFailure(-2147467259);
        }
        return p;
    }

    internal static Polyline3d* GetPolyline3d(ATL.afb* a)
    {
        var p = *(Polyline3d**)a;
        if (p == null)
        {
            ThrowOnHResultFailure(-2147467259);
        }
        return p;
    }

    /// <summary>
    /// Like every `Get...` accessor below, this treats the wrapper's first 8 bytes as a typed
    /// pointer and raises an error through `_com_issue_error` when it is null. A caller that gets a
    /// result back therefore always has a non-null pointer.
    /// </summary>
    internal static DWGEntitySplineSegment* GetSplineSegment(NativeBlock060* a)
    {
        var p = *(DWGEntitySplineSegment**)a;
        if (p == null)
        {
            _com_issue_error(-2147467261);
        }
        return p;
    }

    internal static DWGEntityLineSegment* GetLineSegment(NativeBlock057* a)
    {
        var p = *(DWGEntityLineSegment**)a;
        if (p == null)
        {
            _com_issue_error(-2147467261);
        }
        return p;
    }

    internal static DWGEntityEllipticalArcSegment* GetEllipticalArcSegment(NativeBlock056* a)
    {
        var p = *(DWGEntityEllipticalArcSegment**)a;
        if (p == null)
        {
            _com_issue_error(-2147467261);
        }
        return p;
    }

    internal static DWGEntityArcSegment* GetArcSegment(NativeBlock055* a)
    {
        var p = *(DWGEntityArcSegment**)a;
        if (p == null)
        {
            _com_issue_error(-2147467261);
        }
        return p;
    }

    internal static DWGEntitySegment* GetEntitySegment(NativeBlock058* a)
    {
        var p = *(DWGEntitySegment**)a;
        if (p == null)
        {
            _com_issue_error(-2147467261);
        }
        return p;
    }

    internal static DWGEntitySegmentsEnumerator* GetSegmentsEnumerator(NativeBlock059* a)
    {
        var p = *(DWGEntitySegmentsEnumerator**)a;
        if (p == null)
        {
            _com_issue_error(-2147467261);
        }
        return p;
    }

    internal static DWGEntitiesEnumerator* GetEntitiesEnumerator(NativeBlock053* a)
    {
        var p = *(DWGEntitiesEnumerator**)a;
        if (p == null)
        {
            _com_issue_error(-2147467261);
        }
        return p;
    }

    internal static Circle* GetCircle(NativeBlock025* a)
    {
        var p = *(Circle**)a;
        if (p == null)
        {
            _com_issue_error(-2147467261);
        }
        return p;
    }

    internal static EllipticalArc* GetEllipticalArc(NativeBlock096* a)
    {
        var p = *(EllipticalArc**)a;
        if (p == null)
        {
            _com_issue_error(-2147467261);
        }
        return p;
    }

    internal static EllipseFull* GetEllipseFull(NativeBlock094* a)
    {
        var p = *(EllipseFull**)a;
        if (p == null)
        {
            _com_issue_error(-2147467261);
        }
        return p;
    }

    internal static CurveEvaluator* GetEvaluator(NativeBlock049* a)
    {
        var p = *(CurveEvaluator**)a;
        if (p == null)
        {
            _com_issue_error(-2147467261);
        }
        return p;
    }

    internal static bool IsCurveGraphicsNull(NativeBlock050* a, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(long*)a != 0;
    }

    internal static CurveGraphics* GetCurveGraphics(NativeBlock050* a)
    {
        var p = *(CurveGraphics**)a;
        if (p == null)
        {
            _com_issue_error(-2147467261);
        }
        return p;
    }

    /// <summary>
    /// Like `IsCurveGraphicsNull`, this returns true for a non-zero slot.
    /// </summary>
    internal static bool IsPointGraphicsNull(afl* a, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(long*)a != 0;
    }

    internal static PointGraphics* GetPointGraphics(afl* a)
    {
        var p = *(PointGraphics**)a;
        if (p == null)
        {
            _com_issue_error(-2147467261);
        }
        return p;
    }

    /// <summary>
    /// Unlike the neighbouring checks, this returns true when the slot is zero.
    /// </summary>
    internal static bool IsCoordinateSetEmpty(NativeBlock120* a, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(long*)a == 0;
    }

    internal static GraphicsCoordinateSet* GetCoordinateSet(NativeBlock120* a)
    {
        var p = *(GraphicsCoordinateSet**)a;
        if (p == null)
        {
            _com_issue_error(-2147467261);
        }
        return p;
    }

    internal static bool IsLineGraphicsNull(afn* a, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(long*)a != 0;
    }

    internal static LineGraphics* GetLineGraphics(afn* a)
    {
        var p = *(LineGraphics**)a;
        if (p == null)
        {
            _com_issue_error(-2147467261);
        }
        return p;
    }

    internal static bool IsUnitVectorNull(aar* a, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(long*)a != 0;
    }

    internal static UnitVector2d* GetUnitVector2d(aar* a)
    {
        var p = *(UnitVector2d**)a;
        if (p == null)
        {
            _com_issue_error(-2147467261);
        }
        return p;
    }

    /// <summary>
    /// `IsVector2dNull` and `IsVector2dSet` read the same slot with opposite tests. The first is
    /// true for non-zero and the second for zero, so exactly one of them holds when no error is
    /// raised.
    /// </summary>
    internal static bool IsVector2dNull(afo* a, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(long*)a != 0;
    }

    internal static bool IsVector2dSet(afo* a, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(long*)a == 0;
    }

    internal static Vector2d* GetVector2d(afo* a)
    {
        var p = *(Vector2d**)a;
        if (p == null)
        {
            _com_issue_error(-2147467261);
        }
        return p;
    }

    internal static afo* ResetVector2d(afo* a, int @null)
    {
        *(long*)a = 0L;
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return a;
    }

    internal static ATL.aet* ClearAet(ATL.aet* a)
    {
        *(long*)a = 0L;
        return a;
    }

    /// <summary>
    /// The slot is zeroed before `vfy` fills it, so the wrapper never holds a stale pointer. A
    /// negative result raises an error unless it equals -2147467262. That one code, and any
    /// non-negative code, returns the wrapper normally.
    /// </summary>
    internal static NativeBlock055* InitArcSegment(NativeBlock055* a, DWGEntitySegment* p)
    {
        *(long*)a = 0L;
        var num = vfy(a, p);
        if (num < 0 && num != -2147467262)
        {
            _com_issue_error(num);
        }
        return a;
    }

    /// <summary>
    /// Same pattern as `InitArcSegment`, with `vfz` filling the slot and the same single negative
    /// code let through.
    /// </summary>
    internal static NativeBlock056* InitEllipticalArcSegment(NativeBlock056* a, DWGEntitySegment* p)
    {
        *(long*)a = 0L;
        var num = vfz(a, p);
        if (num < 0 && num != -2147467262)
        {
            _com_issue_error(num);
        }
        return a;
    }

    /// <summary>
    /// Same pattern, with `vga` filling the slot.
    /// </summary>
    internal static NativeBlock057* InitLineSegment(NativeBlock057* a, DWGEntitySegment* p)
    {
        *(long*)a = 0L;
        var num = vga(a, p);
        if (num < 0 && num != -2147467262)
        {
            _com_issue_error(num);
        }
        return a;
    }

    /// <summary>
    /// Same pattern, with `vgb` filling the slot.
    /// </summary>
    internal static NativeBlock060* InitSplineSegment(NativeBlock060* a, DWGEntitySegment* p)
    {
        *(long*)a = 0L;
        var num = vgb(a, p);
        if (num < 0 && num != -2147467262)
        {
            _com_issue_error(num);
        }
        return a;
    }

    internal static bool IsAcrNull(NativeBlock054* a, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(long*)a != 0;
    }

    internal static bool IsAfjNull(NativeBlock048* a, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(long*)a != 0;
    }

    internal static bool IsAfpNull(NativeBlock127* a, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(long*)a != 0;
    }

    /// <summary>
    /// Works like `CopyMemorySafe2`, but uses `memmove`, so overlapping ranges are allowed. It
    /// never clears the destination on failure. A null destination or source returns 22 and a
    /// destination that is too small returns 34, each after setting errno. Example: destination
    /// size 4 and source size 4 moves 4 bytes and returns 0.
    /// </summary>
    internal static int MoveMemorySafe(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
    {
        if (_SourceSize == 0)
            return 0;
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
        if (_DestinationSize >= _SourceSize)
        {
            memmove(_Destination, _Source, _SourceSize);
            return 0;
        }
        *_errno() = 34;
        _invalid_parameter_noinfo();
        return 34;
    }

    /// <summary>
    /// Both arguments are accepted, but only the first is returned. The second is never read.
    /// </summary>
    internal static Framework.afq* ReturnFirstAfq(Framework.afq* a, Framework.afq* A_0)
    {
        return a;
    }

    internal static Framework.afq* IdentityAfqPair(Framework.afq* a, Framework.afq* A_0)
    {
        return a;
    }

    /// <summary>
    /// Always returns the fixed state value 16, whatever the window passed in.
    /// </summary>
    internal static DockingStateEnum GetDockingStateDefault(CAnnotationSearchWnd* a)
    {
        return (DockingStateEnum)16;
    }

    internal static Framework.afq* ReturnSameAfq(Framework.afq* a)
    {
        return a;
    }

    /// <summary>
    /// The enabled flag is the first byte of the settings object, and the setter below writes that
    /// same byte.
    /// </summary>
    internal static bool GetContentEnabled(CContentSettings* a)
    {
        return *(bool*)a;
    }

    internal static void SetContentEnabled(CContentSettings* a, bool value)
    {
        *(bool*)a = value;
    }

    internal static void DoNothingDataExchange(CWnd* a, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Only the low 16 bits of the resource ID are kept, so 0x10005 becomes 5. That value is used
    /// both to find the resource module and as the bitmap name. The loaded handle is then attached
    /// through `adyk`.
    /// </summary>
    internal static int LoadBitmapResource(CBitmap* a, uint nIDResource)
    {
        long nIDResource2 = (ushort)nIDResource;
        return adyk((CGdiObject*)a, (void*)LoadBitmapW(AfxFindResourceHandle(nIDResource2, 2L), nIDResource2));
    }

    /// <summary>
    /// Copies the handler's single 64-bit field, which is the `CEdit` pointer stored by
    /// `SetMsgHandlerEdit`.
    /// </summary>
    internal static CFactoryEditMsgHandler* CopyMsgHandler(CFactoryEditMsgHandler* a, CFactoryEditMsgHandler* A_0)
    {
        *(long*)a = *(long*)A_0;
        return a;
    }

    internal static CFactoryEditMsgHandler* SetMsgHandlerEdit(CFactoryEditMsgHandler* a, CEdit* pEdit)
    {
        *(CEdit**)a = pEdit;
        return a;
    }

    /// <summary>
    /// The unsigned test accepts message values 512 to 514, and 519 or 520. For example, 519 − 519
    /// = 0 ≤ 1 passes, while 518 − 519 wraps to a huge value and fails. For these values it sets
    /// the cursor loaded from resource 32513 and returns 1. Any other message returns 0.
    /// </summary>
    internal static int HandleSetCursor(CFactoryEditMsgHandler* a, CWnd* pWnd, uint nHitTest, uint message)
    {
        if (message >= 512 && (message <= 514 || message - 519 <= 1))
        {
            SetCursor(LoadCursorW(0L, 32513L));
            return 1;
        }
        return 0;
    }

    internal static AFX_MSGMAP* GetFactoryEditMsgMap(CFactoryEdit* a)
    {
        return vio();
    }

    /// <summary>
    /// Uses the same message range and cursor as `HandleSetCursor`, but other messages are passed
    /// to `adys` on the edit window and its result is returned.
    /// </summary>
    internal static int HandleFactoryEditCursor(CFactoryEdit* a, CWnd* pWnd, uint nHitTest, uint message)
    {
        if (message >= 512 && (message <= 514 || message - 519 <= 1))
        {
            SetCursor(LoadCursorW(0L, 32513L));
            return 1;
        }
        return (int)adys((CWnd*)a);
    }

    internal static CRuntimeClass* GetFactoryEditRuntimeClass()
    {
        return adzk();
    }

    internal static AFX_MSGMAP* GetHSButtonMsgMap(CHSButton* a)
    {
        return vjc();
    }

    /// <summary>
    /// Maps the low 4 bits of the window style from `adyz` to a part number, and returns 0 for
    /// values 12 to 15. For styles 2, 3, 5 and 6, bit 0x1000 picks the part. Style 0x1002 gives
    /// `~(0x1002 &gt;&gt; 11) &amp; 2 | 1 = 1`, and 0x0002 gives 3. For styles 4 and 9 the same bit
    /// gives 1 when set and 2 when clear.
    /// </summary>
    internal static int GetThemePart(CHSButton* rButton)
    {
        var num = 0;
        uint num2 = adyz((CWnd*)rButton);
        switch (num2 & 0xF)
        {
        case 0u:
        case 1u:
            num = 1;
            break;
        case 2u:
        case 3u:
        case 5u:
        case 6u:
            num = (int)(~(num2 >> 11) & 2 | 1);
            break;
        case 4u:
        case 9u:
            if (0 == (num2 & 0x1000))
            {
                num = 2;
            }
            else 
            {
                num = 1;
            }
            break;
        case 7u:
            num = 4;
            break;
        case 8u:
        case 10u:
        case 11u:
            num = 5;
            break;
        }
        return num;
    }

    /// <summary>
    /// The part from `GetThemePart` picks which table is used. Part 1 ranks disabled, then pushed
    /// or checked, then hot, then focused. Parts 2 and 3 add offset groups for `nCheck` 1 (5–8)
    /// and, for part 3 only, `nCheck` 2 (9–12). Part 4 only tells enabled from disabled, and part 5
    /// falls through to 0. Example: part 3 with `nCheck` 2, enabled, not pushed and hot gives 10.
    /// </summary>
    internal static int GetThemeState(CHSButton* rButton, int bEnabled, int bFocus, int bHot, int bPushed, int nCheck)
    {
        var result = 0;
        var themePart = GetThemePart(rButton);
        switch (themePart)
        {
        case 1:
            // For part 1, being disabled outranks every other flag. Pushed, or `nCheck` equal to
            // 1, gives 3 before hot or focus are tested.
            if (bEnabled == 0)
            {
                result = 4;
            }
            else if (bPushed == 0 && 1 != nCheck)
            {
                if (bHot != 0)
                {
                    result = 2;
                }
                else
                {
                    if (bFocus == 0)
                    {
                        result = 1;
                    }
                    else 
                    {
                        result = 5;
                    }
                }
            }
            else
            {
                result = 3;
            }
            break;
        case 2:
            // The checked state is tested first, so a checked but disabled control gives 8 rather
            // than the unchecked disabled value 4.
            if (1 == nCheck)
            {
                if (bEnabled == 0)
                {
                    result = 8;
                }
                else if (bPushed != 0)
                {
                    result = 7;
                }
                else
                {
                    if (bHot == 0)
                    {
                        result = 5;
                    }
                    else 
                    {
                        result = 6;
                    }
                }
            }
            else if (bEnabled == 0)
            {
                result = 4;
            }
            else if (bPushed != 0)
            {
                result = 3;
            }
            else
            {
                if (bHot == 0)
                {
                    result = 1;
                }
                else 
                {
                    result = 2;
                }
            }
            break;
        case 3:
            if (1 == nCheck)
            {
                if (bEnabled == 0)
                {
                    result = 8;
                }
                else if (bPushed != 0)
                {
                    result = 7;
                }
                else
                {
                    if (bHot == 0)
                    {
                        result = 5;
                    }
                    else 
                    {
                        result = 6;
                    }
                }
            }
            else if (2 == nCheck)
            {
                if (bEnabled == 0)
                {
                    result = 12;
                }
                else if (bPushed != 0)
                {
                    result = 11;
                }
                else
                {
                    if (bHot == 0)
                    {
                        result = 9;
                    }
                    else 
                    {
                        result = 10;
                    }
                }
            }
            else if (bEnabled == 0)
            {
                result = 4;
            }
            else if (bPushed != 0)
            {
                result = 3;
            }
            else
            {
                if (bHot == 0)
                {
                    result = 1;
                }
                else 
                {
                    result = 2;
                }
            }
            break;
        case 4:
            if (bEnabled == 0)
            {
                result = 2;
            }
            else 
            {
                result = 1;
            }
            break;
        }
        return result;
    }

    /// <summary>
    /// Returns false only when the style's low 4 bits are not 0, 1 or 10 and bit 12 is clear. For
    /// example, style 0x0005 gives false and 0x1005 gives true.
    /// </summary>
    internal static bool HasButtonStyleFlags(CHSButton* a)
    {
        uint style = adyz((CWnd*)a);
        var num = style & 0xF;
        var z = 0u == num;
        var z2 = 1u == num;
        var z3 = 0xAu == num;
        if (!z && !z2 && !z3 && 0 == (style >> 12 & 1))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Copies only the first 8 bytes of the 24-byte blob into `b` and returns `b`.
    /// </summary>
    internal static std.NativeHandle8AX* CopyStdAgd(std.NativeBlob24Bytes15* a, std.NativeHandle8AX* b)
    {
        *(long*)b = *(long*)a;
        return b;
    }

    internal static void ClearStdAgf(std.NativeBlob24Bytes15* a)
    {
        vjw(a);
    }

    /// <summary>
    /// Passes the pointer and element count to `ono` with an element size of 8, the size of one
    /// `CLayer*`.
    /// </summary>
    internal static void ReserveLayers(std.agh* a, CLayer** _Ptr, ulong _Count)
    {
        ono(_Ptr, _Count, 8uL);
    }

    internal static std.agh* CastToStdAgh(std.NativeRecord24N* a)
    {
        return (std.agh*)a;
    }

    internal static CLayer** IdentityLayerPtr(CLayer** _Ptr)
    {
        return _Ptr;
    }

    internal static void NoOpLayerPtr(std.agh* a, CLayer** _Ptr)
    {
    }

    /// <summary>
    /// Writes the pointer value only when the target slot is non-null. A null target is skipped
    /// without any error.
    /// </summary>
    internal static void CopyLayerPtr(std.agj* a, CLayer** _Ptr, CLayer** b)
    {
        if (_Ptr != null)
        {
            *(long*)_Ptr = *(long*)b;
        }
    }

    internal static CRuntimeClass* GetLayerRuntimeClass()
    {
        return adzl();
    }

    internal static AFX_MSGMAP* GetRangeEditMsgMap(CRangeEdit* a)
    {
        return vkv();
    }

    internal static CFactoryGuide* ReturnFirstGuide(CFactoryGuide* a, CFactoryGuide* A_0)
    {
        return a;
    }

    internal static CFactoryGuide* IdentityFactoryGuide(CFactoryGuide* a, CFactoryGuide* A_0)
    {
        return a;
    }

    internal static CRuntimeClass* GetSimplifyRuntimeClass()
    {
        return aeat();
    }

    internal static AFX_MSGMAP* GetSimplifyMsgMap(CSimplifyOptionsDlg* a)
    {
        return vml();
    }

    /// <summary>
    /// Passes the fixed ID 4448 to `vsu`. The dialog argument is not used.
    /// </summary>
    internal static void ShowSimplifyOptionsHelp(CSimplifyOptionsDlg* _this)
    {
        vsu(4448);
    }

    internal static CRuntimeClass* GetSimplifyDialogRuntimeClass()
    {
        return aeat();
    }

    internal static AFX_MSGMAP* GetShrinkwrapMsgMap(CShrinkwrapAssemblyPage* a)
    {
        return vna();
    }

    /// <summary>
    /// Looks up seven child controls by ID (263–266 and 270–272) through `adzy` and passes 0 to
    /// `aeai` for each one found. Any ID that returns null is skipped, so missing controls cause no
    /// error.
    /// </summary>
    internal static void HideShrinkwrapButtons(CShrinkwrapAssemblyPage* _this)
    {
        CButton* obj;
        CButton* obj2;
        CButton* obj3;
        CButton* obj4;
        CButton* obj5;
        CButton* obj6;
        CButton* obj7;
        obj = (CButton*)adzy((CWnd*)_this, 263);
        if (obj != null)
        {
            aeai((CWnd*)obj, 0);
        }

        obj2 = (CButton*)adzy((CWnd*)_this, 264);
        if (obj2 != null)
        {
            aeai((CWnd*)obj2, 0);
        }

        obj3 = (CButton*)adzy((CWnd*)_this, 265);
        if (obj3 != null)
        {
            aeai((CWnd*)obj3, 0);
        }

        obj4 = (CButton*)adzy((CWnd*)_this, 266);
        if (obj4 != null)
        {
            aeai((CWnd*)obj4, 0);
        }

        obj5 = (CButton*)adzy((CWnd*)_this, 270);
        if (obj5 != null)
        {
            aeai((CWnd*)obj5, 0);
        }

        obj6 = (CButton*)adzy((CWnd*)_this, 271);
        if (obj6 != null)
        {
            aeai((CWnd*)obj6, 0);
        }

        obj7 = (CButton*)adzy((CWnd*)_this, 272);
        if (obj7 != null)
        {
            aeai((CWnd*)obj7, 0);
        }
    }

    /// <summary>
    /// Turns the text into a string and evaluates it as an expression in "cm" with no document. It
    /// returns 0.0 when the helper gives null. The `(double)` cast unboxes, so the helper must
    /// return a boxed double.
    /// </summary>
    internal static double GetParameterValueCm(ATL.AssetFolderPath* strText)
    {
        double result = 0.0;
        var obj = Autodesk.Factory.Core.AssetVariant.Utilities.AssetVariantsHelper.GetParameterDatabaseValueFromExpression(new string(acqv((ATL.AssetFolderHandle*)strText)), "cm", (Inventor.Document)null);
        if (obj != null)
        {
            result = (double)obj;
        }
        return result;
    }

    internal static CRuntimeClass* GetRuntimeClassOf()
    {
        return aeat();
    }

    internal static AFX_MSGMAP* GetMeshPageMsgMap(CMeshPage* a)
    {
        return voo();
    }

    /// <summary>
    /// Passes `bEnable` to `aeai` for the controls with IDs 297 to 301. The result of each `adzy`
    /// lookup is used directly, without a null test.
    /// </summary>
    internal static void EnableMeshControls(CMeshPage* _this, int bEnable)
    {
        aeai(adzy((CWnd*)_this, 297), bEnable);
        aeai(adzy((CWnd*)_this, 298), bEnable);
        aeai(adzy((CWnd*)_this, 299), bEnable);
        aeai(adzy((CWnd*)_this, 300), bEnable);
        aeai(adzy((CWnd*)_this, 301), bEnable);
    }

    /// <summary>
    /// Calls `vpr` and then `vpq` on the page, in that order.
    /// </summary>
    internal static void ResetMeshPage(CMeshPage* _this)
    {
        vpr(_this);
        vpq(_this);
    }

    /// <summary>
    /// Like `LoadBitmapResource`, this narrows the template ID to its low 16 bits before passing it
    /// on.
    /// </summary>
    internal static int CreateDialogFromId(CDialog* a, uint nIDTemplate, CWnd* pParentWnd)
    {
        return vpx(a, (ulong)(ushort)nIDTemplate, pParentWnd);
    }

    internal static int ApplyChangeParameters(ComponentOccurrence* componentOccurrence, ku* changeParameters, bool dbValue)
    {
        return zow(componentOccurrence, changeParameters, dbValue);
    }

    /// <summary>
    /// Both occurrences must resolve to component instances and both named connectors must be
    /// found. Otherwise the method returns -2147418113 and connects nothing. When
    /// `addConnectorConstraint` is true the cascading connect is used, otherwise the plain one.
    /// Both are called with false flags, and success returns 0.
    /// </summary>
    internal static int ConnectComponentConnectors(ComponentOccurrence* component1, ATL.AssetFolderPath* strConnector1, ComponentOccurrence* component2, ATL.AssetFolderPath* strConnector2, bool addConnectorConstraint)
    {
        var componentInstance = FindInstanceForOccurrence(component1);
        CConnectorInstance* connector;
        CConnectorInstance* connector2;
        CComponentInstance* componentInstance3;
        if (componentInstance == null)
        {
            return -2147418113;
        }

        componentInstance3 = FindInstanceForOccurrence(component2);
        if (componentInstance3 == null)
        {
            return -2147418113;
        }

        connector2 = wcm(componentInstance, strConnector1);
        connector = wcm(componentInstance3, strConnector2);
        if (connector2 != null && connector != null)
        {
            if (addConnectorConstraint)
            {
                ConnectConnectorInstancesCascading(connector2, connector, false);
            }
            else 
            {
                ConnectConnectorInstances(connector2, connector, false, false);
            }
            return 0;
        }
        return -2147418113;
    }

    /// <summary>
    /// After `vty`, the static Inventor application reference is cleared before collection so the
    /// collector can reclaim it. The loop runs exactly twice, with num 2 then 1. Each pass collects
    /// and then waits for pending finalizers, so objects that finalizers release can be gathered on
    /// the second pass.
    /// </summary>
    internal static void DeinitializeFactoryGlobal()
    {
        vty();
        Autodesk.Factory.Core.Main.FactoryCore.InventorApplication = null;
        Debug.WriteLine("In FactoryGlobal::DeInitialize, before GC");
        for (var num = 2u; num > 0; num--)
        {
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }
    }

    /// <summary>
    /// Each accessor in this group stores `vtz(true)` in the shared `g_factoryGlobal` before using
    /// it. A null result returns null, or 0 for `AddDocumentToGlobal`, and nothing else is called.
    /// </summary>
    internal static View* GetGlobalView()
    {
        g_factoryGlobal = vtz(true);
        if (g_factoryGlobal == null)
        {
            return null;
        }
        return vtq(g_factoryGlobal);
    }

    internal static void RefreshGlobal()
    {
        g_factoryGlobal = vtz(true);
        if (g_factoryGlobal != null)
        {
            adhd();
        }
    }

    internal static HWND__* GetGlobalMainWindow()
    {
        g_factoryGlobal = vtz(true);
        if (g_factoryGlobal == null)
        {
            return null;
        }
        return adrr();
    }

    internal static HWND__* GetGlobalWindowHandle()
    {
        g_factoryGlobal = vtz(true);
        if (g_factoryGlobal == null)
        {
            return null;
        }
        return vts(g_factoryGlobal);
    }

    internal static int AddDocumentToGlobal(Document* pDocument)
    {
        g_factoryGlobal = vtz(true);
        if (g_factoryGlobal == null)
        {
            return 0;
        }
        return vtw(g_factoryGlobal, pDocument);
    }

    /// <summary>
    /// The transaction manager pointer is read from the first 8 bytes of the global object.
    /// </summary>
    internal static CTransactionManager* GetGlobalTransactionManager()
    {
        g_factoryGlobal = vtz(true);
        if (g_factoryGlobal == null)
        {
            return null;
        }
        return *(CTransactionManager**)g_factoryGlobal;
    }

    internal static CTransactionManager* GetTransactionManager()
    {
        return GetGlobalTransactionManager();
    }

    internal static CComponentManagers* GetComponentManagers()
    {
        return vsd();
    }

    internal static Framework.IAddInApplication* GetAddInApplication()
    {
        return g_pFactoryAddinApplication;
    }

    internal static void SetContentBuilderAddIn(Framework.IAddInApplication* _param0)
    {
        g_pContentBuilderAddinApplication = _param0;
    }

    internal static Framework.IAddInApplication* GetContentBuilderAddIn()
    {
        return g_pContentBuilderAddinApplication;
    }

    /// <summary>
    /// Translates an internal command number into a second ID. Any value not listed, for example
    /// 182 or 99, returns 0. All of 133 to 142 give the same 4118.
    /// </summary>
    internal static int MapCommandId(int iCommandId)
    {
        switch (iCommandId)
        {
        case 181:
            return 4361;
        case 183:
            return 4132;
        case 184:
            return 4435;
        case 185:
            return 4370;
        case 186:
            return 4368;
        case 188:
            return 4369;
        case 190:
            return 4464;
        case 191:
            return 4372;
        case 192:
            return 4373;
        case 194:
            return 4481;
        case 195:
            return 4407;
        case 196:
            return 4147;
        case 197:
            return 4409;
        case 198:
            return 4416;
        case 199:
            return 4418;
        case 200:
            return 4417;
        case 203:
            return 4148;
        case 204:
            return 4149;
        case 205:
            return 4438;
        case 206:
            return 4473;
        case 207:
            return 4150;
        case 208:
            return 4440;
        case 210:
            return 4441;
        case 211:
            return 4469;
        case 212:
            return 4488;
        case 213:
            return 4457;
        case 214:
            return 4465;
        case 215:
            return 4466;
        case 216:
            return 4467;
        case 218:
            return 4470;
        case 223:
            return 4471;
        case 224:
            return 4375;
        case 225:
            return 4376;
        case 226:
            return 4377;
        case 229:
            return 4480;
        case 230:
            return 4161;
        case 231:
            return 4482;
        case 232:
            return 4483;
        case 233:
            return 4487;
        case 100:
            return 4355;
        case 101:
            return 4352;
        case 102:
            return 4101;
        case 103:
            return 4100;
        case 104:
            return 4434;
        case 105:
            return 4098;
        case 106:
            return 4099;
        case 108:
            return 4354;
        case 107:
            return 4097;
        case 114:
            return 4353;
        case 117:
            return 4113;
        case 118:
            return 4384;
        case 119:
            return 4116;
        case 120:
            return 4437;
        case 121:
            return 4119;
        case 122:
            return 4151;
        case 128:
            return 4114;
        case 129:
            return 4115;
        case 132:
            return 4117;
        case 143:
            return 4112;
        case 133:
        case 134:
        case 135:
        case 136:
        case 137:
        case 138:
        case 139:
        case 140:
        case 141:
        case 142:
            return 4118;
        case 144:
            return 4356;
        case 145:
            return 4371;
        case 149:
            return 4385;
        case 151:
            return 4103;
        case 153:
            return 4120;
        case 154:
            return 4152;
        case 155:
            return 4153;
        case 156:
            return 4401;
        case 157:
            return 4402;
        case 158:
            return 4403;
        case 159:
            return 4405;
        case 160:
            return 4406;
        case 166:
            return 4129;
        case 168:
            return 4358;
        case 169:
            return 4359;
        case 170:
            return 4609;
        default:
            return 0;
        }
    }

    internal static CFactoryGlobalSettings* GetGlobalSettings()
    {
        return GetFactoryGlobalSettings();
    }

    /// <summary>
    /// Calls `xks` only when `vtz(true)` yields a non-null global, and stores that result in
    /// `g_factoryGlobal` as the other accessors do.
    /// </summary>
    internal static void ReleaseGlobalSettings()
    {
        g_factoryGlobal = vtz(true);
        if (g_factoryGlobal != null)
        {
            xks();
        }
    }

    internal static void SetDesignApi(IFactoryDesignAPI* pFactoryDesignAPI)
    {
        g_pFactoryDesignAPI = pFactoryDesignAPI;
    }

    internal static IFactoryDesignAPI* GetDesignApi()
    {
        return g_pFactoryDesignAPI;
    }

    /// <summary>
    /// Registers each data object together with its paired value. `UnregisterDataObjects` removes
    /// entries by the first element of these pairs.
    /// </summary>
    internal static void RegisterDataObjects(FactoryGlobal* a)
    {
        AddDataObject(irx, iqx);
        AddDataObject(iur, iqy);
        AddDataObject(jfs, iqz);
        AddDataObject(jsd, ira);
        AddDataObject(juy, irb);
        AddDataObject(juw, irc);
        AddDataObject(eax, ird);
        AddDataObject(kwg, ire);
        AddDataObject(lbt, irf);
        AddDataObject(lvm, irg);
        AddDataObject(mce, irh);
        AddDataObject(boo, iri);
        AddDataObject(bsr, irj);
        AddDataObject(bxs, irk);
        AddDataObject(mwg, irl);
        AddDataObject(mwe, irm);
        AddDataObject(mwi, irn);
        AddDataObject(egs, iro);
        AddDataObject(egu, irp);
        AddDataObject(mwa, irq);
    }

    /// <summary>
    /// Removes data objects by the same keys used for registration. The `FactoryGlobal` argument is
    /// not read.
    /// </summary>
    internal static void UnregisterDataObjects(FactoryGlobal* a)
    {
        RemoveDataObject(irx);
        RemoveDataObject(iur);
        RemoveDataObject(jfs);
        RemoveDataObject(jsd);
        RemoveDataObject(juy);
        RemoveDataObject(juw);
        RemoveDataObject(kwg);
        RemoveDataObject(lbt);
        RemoveDataObject(lvm);
        RemoveDataObject(mce);
        RemoveDataObject(boo);
        RemoveDataObject(bsr);
        RemoveDataObject(bxs);
        RemoveDataObject(mwg);
        RemoveDataObject(mwe);
        RemoveDataObject(mwi);
        RemoveDataObject(egs);
        RemoveDataObject(egu);
        RemoveDataObject(mwa);
    }
}
