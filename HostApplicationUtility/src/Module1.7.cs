/*
 * Supplies the hooks that the host's command framework calls through raw pointers. These include
 * factories that allocate and construct command objects, getters that return stored result codes
 * or fixed ids and flags, execute handlers that forward to shared base routines, and handlers for
 * the align, constraints and preferences dialogs. Each factory pairs its @new with a delete of the
 * same byte size, and it releases the block only when the constructor throws. All snap setting
 * commands go through ActivateSnapType, which toggles one snap type on the shared snap manager. A
 * set of small handle checks raises a COM error when its flag argument is nonzero, and otherwise
 * tests the pointer-sized value at the start of the handle.
 */
#pragma warning disable 1591 // Disable missing XML comment warnings

internal partial class Module1 {
    /// <summary>
    /// Tags a placed component as an asset instance. A null pCompInst is ignored, and the command
    /// pointer is never read.
    /// </summary>
    internal static unsafe void SetPlaceAssetInstanceType(CFactoryPlaceAssetCmd* command, CComponentInstance* pCompInst) {
        if (pCompInst != null) {
            SetInstanceType(pCompInst, CComponentInstance.InstanceType.Asset);
        }
    }

    /// <summary>
    /// Returns the shared InsertModelFromVaultResult value whatever command is passed in.
    /// </summary>
    internal static unsafe int GetInsertModelFromVaultResult(CFactoryInsertModelFromVaultCmd* command) {
        return InsertModelFromVaultResult;
    }

    /// <summary>
    /// Allocates 1096 bytes and runs the vault-insert constructor on them. It returns the
    /// constructed object as the base command type, or null when the allocation yields null.
    /// </summary>
    internal static unsafe FW.CBaseCommand* CreateInsertModelFromVaultCommand() {
        CFactoryInsertModelFromVaultCmd* command = (CFactoryInsertModelFromVaultCmd*)@new(1096ul);
        // This flag is set only after the constructor returns, so the finally block can tell a
        // throwing constructor from a normal exit.
        bool constructed = false;
        CFactoryInsertModelFromVaultCmd* result;

        try {
            // A null allocation skips construction and returns null. It still sets constructed, so
            // delete is never called on a null block.
            if (command != null) {
                // The caller receives the pointer the constructor returns, not the raw allocation.
                result = ConstructInsertModelFromVaultCmd(command);
            } else {
                result = null;
            }

            constructed = true;
        } finally {
            // If the constructor threw, the raw block is released with the same 1096-byte size
            // that was given to @new. After a normal exit, ownership passes to the caller and
            // nothing is freed here.
            if (!constructed) {
                delete((void*)command, 1096ul);
            }
        }

        return (FW.CBaseCommand*)result;
    }

    /// <summary>
    /// Works like SetPlaceAssetInstanceType but tags the instance as a model. A null pCompInst is
    /// ignored.
    /// </summary>
    internal static unsafe void SetInsertModelInstanceType(CFactoryInsertModelFromVaultCmd* command, CComponentInstance* pCompInst) {
        if (pCompInst != null) {
            SetInstanceType(pCompInst, CComponentInstance.InstanceType.Model);
        }
    }

    /// <summary>
    /// Copies only the leading 8 bytes of the 24-byte source into the 8-byte destination. It
    /// returns the destination so that calls can be chained.
    /// </summary>
    internal static unsafe std.Block02Size8* CopyStdValue(std.Block106Size24* source, std.Block02Size8* destination) {
        *(long*)destination = *(long*)source;
        return destination;
    }

    internal static unsafe bool CheckHandleIsNull(NativeRecord028* handle, int @null) {
        if (@null != 0) {
            _com_issue_error(-2147467261);
        }

        return *(long*)handle == 0L;
    }

    /// <summary>
    /// Uses the same flag check as CheckHandleIsNull, but the test is inverted: it returns true
    /// when the leading value is nonzero.
    /// </summary>
    internal static unsafe bool CheckHandleIsNotNull(NativeRecord103* handle, int @null) {
        if (@null != 0) {
            _com_issue_error(-2147467261);
        }

        return *(long*)handle != 0L;
    }

    /// <summary>
    /// Upper-cases the wrapped BSTR in place over its stored length; the buffer is not reallocated.
    /// The method returns 0 in every case.
    /// </summary>
    internal static unsafe int UpperCaseBstr(ATL.CComBSTR* bstr) {
        // A zero-length string skips the CharUpperBuffW call entirely.
        if (SysStringLen((ushort*)(*(long*)bstr)) > 0u) {
            uint length = SysStringLen((ushort*)(*(long*)bstr));
            CharUpperBuffW((ushort*)(*(long*)bstr), length);
        }

        return 0;
    }

    /// <summary>
    /// Returns PreferencesCmdResult whatever command is passed in.
    /// </summary>
    internal static unsafe int GetPreferencesCmdResult(CFactoryPreferencesCmd* command) {
        return PreferencesCmdResult;
    }

    /// <summary>
    /// Writes kEventNotHandled into the caller's slot, then shows help topic 4112 and returns that
    /// call's result. The context and timing arguments are not read.
    /// </summary>
    internal static unsafe int GetPreferencesCmdHandling(CFactoryPreferencesCmd* command, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode) {
        *pHandlingCode = HandlingCodeEnum.kEventNotHandled;
        return ShowHelpTopic(4112);
    }

    /// <summary>
    /// No flags are reported for floor commands.
    /// </summary>
    internal static unsafe uint GetFloorCmdFlags(CFloorCmdBase* command) {
        return 0u;
    }

    /// <summary>
    /// Resize and elevate both run the shared floor-command execute through a cast to
    /// CFloorCmdBase.
    /// </summary>
    internal static unsafe void ExecuteResizeFloor(CResizeFloorCommand* command) {
        ExecuteFloorCommand((CFloorCmdBase*)command);
    }

    internal static unsafe void ExecuteElevateFloor(CElevateFloorCommand* command) {
        ExecuteFloorCommand((CFloorCmdBase*)command);
    }

    internal static unsafe int GetResizeFloorResult(CResizeFloorCommand* command) {
        return ResizeFloorResult;
    }

    /// <summary>
    /// Follows the same allocate, construct and free-on-throw pattern as
    /// CreateInsertModelFromVaultCommand, but with a 512-byte block.
    /// </summary>
    internal static unsafe FW.CBaseCommand* CreateResizeFloorCommand() {
        CResizeFloorCommand* command = (CResizeFloorCommand*)@new(512ul);
        bool constructed = false;
        CResizeFloorCommand* result;

        try {
            if (command != null) {
                result = ConstructResizeFloorCommand(command);
            } else {
                result = null;
            }

            constructed = true;
        } finally {
            if (!constructed) {
                // The size passed here must stay equal to the size given to @new above.
                delete((void*)command, 512ul);
            }
        }

        return (FW.CBaseCommand*)result;
    }

    internal static unsafe int GetElevateFloorResult(CElevateFloorCommand* command) {
        return ElevateFloorResult;
    }

    /// <summary>
    /// Mirrors CreateResizeFloorCommand, also using 512 bytes, but calls the elevate constructor.
    /// </summary>
    internal static unsafe FW.CBaseCommand* CreateElevateFloorCommand() {
        CElevateFloorCommand* command = (CElevateFloorCommand*)@new(512ul);
        bool constructed = false;
        CElevateFloorCommand* result;

        try {
            if (command != null) {
                result = ConstructElevateFloorCommand(command);
            } else {
                result = null;
            }

            constructed = true;
        } finally {
            if (!constructed) {
                // Frees the block only if ConstructElevateFloorCommand threw, again with the
                // 512-byte size.
                delete((void*)command, 512ul);
            }
        }

        return (FW.CBaseCommand*)result;
    }

    /// <summary>
    /// Clears the command's mouse target with 0 before the shared mouse-down handler runs, so that
    /// handler always sees the reset target. The handler's result is returned unchanged.
    /// </summary>
    internal static unsafe int HandleFloorCmdMouseDown(CFloorCmdBase* command, MouseButtonEnum Button, ShiftStateEnum ShiftKeys, Point* pModelPosition, Point2d* pViewPosition, View* pView) {
        ResetMouseTarget((FW.CCommandMouse*)command, 0L);
        return HandleCommandMouseDown((FW.CCommandMouse*)command, Button, ShiftKeys, pModelPosition, pViewPosition, pView);
    }

    /// <summary>
    /// Returns the fixed id 5686 for resize; elevate below returns 5837. Neither id is read from
    /// the command object.
    /// </summary>
    internal static unsafe uint GetResizeFloorCommandId(CResizeFloorCommand* command) {
        return 5686u;
    }

    internal static unsafe uint GetElevateFloorCommandId(CElevateFloorCommand* command) {
        return 5837u;
    }

    internal static unsafe int GetHelpCmdResult(CFactoryHelpCmd* command) {
        return HelpCmdResult;
    }

    internal static unsafe int GetWhatsNewCmdResult(CWhatsNewCmd* command) {
        return WhatsNewCmdResult;
    }

    internal static unsafe int GetSendFeedbackCmdResult(CLaunchSendFeedbackUrlCmd* command) {
        return SendFeedbackCmdResult;
    }

    /// <summary>
    /// This and the other Execute...Cmd handlers forward to ExecuteBaseCommand through a base-type
    /// cast and add nothing of their own.
    /// </summary>
    internal static unsafe void ExecuteSendFeedbackCmd(CLaunchSendFeedbackUrlCmd* command) {
        ExecuteBaseCommand((FW.CBaseCommand*)command);
    }

    internal static unsafe int GetLaunchPaCmdResult(CLaunchPACmd* command) {
        return LaunchPaCmdResult;
    }

    internal static unsafe void ExecuteLaunchPaCmd(CLaunchPACmd* command) {
        ExecuteBaseCommand((FW.CBaseCommand*)command);
    }

    internal static unsafe int GetLayoutBrowserCmdResult(CLayoutBrowserCmd* command) {
        return LayoutBrowserCmdResult;
    }

    internal static unsafe void ExecuteLayoutBrowserCmd(CLayoutBrowserCmd* command) {
        ExecuteBaseCommand((FW.CBaseCommand*)command);
    }

    internal static unsafe int GetAssetBrowserCmdResult(CAssetBrowserCmd* command) {
        return AssetBrowserCmdResult;
    }

    internal static unsafe void ExecuteAssetBrowserCmd(CAssetBrowserCmd* command) {
        ExecuteBaseCommand((FW.CBaseCommand*)command);
    }

    /// <summary>
    /// Fetches the asset browser window and shows it, passing true to both calls, then returns 0
    /// whatever happens. The command, context and control definition are not read.
    /// </summary>
    internal static unsafe int ShowAssetBrowserWindow(CAssetBrowserCmd* command, NameValueMap* pContext, ControlDefinition* controlDefinition) {
        ShowDockableWindow((CDockableWindow*)GetAssetBrowserWindow(true), true);
        return 0;
    }

    internal static unsafe int GetAssetPreviewCmdResult(CAssetPreviewCmd* command) {
        return AssetPreviewCmdResult;
    }

    internal static unsafe void ExecuteAssetPreviewCmd(CAssetPreviewCmd* command) {
        ExecuteBaseCommand((FW.CBaseCommand*)command);
    }

    /// <summary>
    /// Follows the same pattern as ShowAssetBrowserWindow, for the asset preview window.
    /// </summary>
    internal static unsafe int ShowAssetPreviewWindow(CAssetPreviewCmd* command, NameValueMap* pContext, ControlDefinition* controlDefinition) {
        ShowDockableWindow((CDockableWindow*)GetAssetPreviewWindow(true), true);
        return 0;
    }

    internal static unsafe int GetPropertiesCmdResult(CFactoryPropertiesCmd* command) {
        return PropertiesCmdResult;
    }

    internal static unsafe void ExecutePropertiesCmd(CFactoryPropertiesCmd* command) {
        ExecuteBaseCommand((FW.CBaseCommand*)command);
    }

    /// <summary>
    /// Follows the same pattern, for the properties window.
    /// </summary>
    internal static unsafe int ShowPropertiesWindow(CFactoryPropertiesCmd* command, NameValueMap* pContext, ControlDefinition* controlDefinition) {
        ShowDockableWindow((CDockableWindow*)GetPropertiesWindow(true), true);
        return 0;
    }

    internal static unsafe int GetBaseContentCmdResult(CBaseContentCmd* command) {
        return BaseContentCmdResult;
    }

    /// <summary>
    /// PrepareContentCommand runs before RunBaseCommand, and the base run's result is returned to
    /// the caller.
    /// </summary>
    internal static unsafe int ExecuteBaseContentCmd(CBaseContentCmd* command) {
        PrepareContentCommand();
        return RunBaseCommand((FW.CBaseCommand*)command);
    }

    internal static unsafe int GetBaseContentCmdFlags(CBaseContentCmd* command) {
        return 0;
    }

    internal static unsafe int GetImportContentCmdResult(CImportContentCmd* command) {
        return ImportContentCmdResult;
    }

    /// <summary>
    /// Uses the shared factory pattern with a 136-byte block and the import-content constructor.
    /// </summary>
    internal static unsafe FW.CBaseCommand* CreateImportContentCommand() {
        CImportContentCmd* command = (CImportContentCmd*)@new(136ul);
        bool constructed = false;
        CImportContentCmd* result;

        try {
            if (command != null) {
                result = ConstructImportContentCmd(command);
            } else {
                result = null;
            }

            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)command, 136ul);
            }
        }

        return (FW.CBaseCommand*)result;
    }

    internal static unsafe int GetImportContentCmdFlags(CImportContentCmd* command) {
        return 0;
    }

    /// <summary>
    /// Writes kEventNotHandled, then shows help topic 4100 and returns that call's result.
    /// </summary>
    internal static unsafe int GetImportContentCmdHandling(CImportContentCmd* command, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode) {
        *pHandlingCode = HandlingCodeEnum.kEventNotHandled;
        return ShowHelpTopic(4100);
    }

    internal static unsafe int GetImportDwgSolidCmdResult(CImportDwgSolidCmd* command) {
        return ImportDwgSolidCmdResult;
    }

    /// <summary>
    /// Reuses the generic import-content execute by casting the DWG solid command to
    /// CImportContentCmd. The context and control definition pass through unchanged.
    /// </summary>
    internal static unsafe int ExecuteImportDwgSolid(CImportDwgSolidCmd* command, NameValueMap* pContext, ControlDefinition* pCtrlDef) {
        return ExecuteImportContent((CImportContentCmd*)command, pContext, pCtrlDef);
    }

    internal static unsafe int GetModelAsPartCmdResult(CModelAsPartCmd* command) {
        return ModelAsPartCmdResult;
    }

    internal static unsafe int GetModelAsPartCmdFlags(CModelAsPartCmd* command) {
        return 0;
    }

    internal static unsafe int GetModelAsAsmCmdResult(CModelAsAsmCmd* command) {
        return ModelAsAsmCmdResult;
    }

    internal static unsafe int GetModelAsAsmCmdFlags(CModelAsAsmCmd* command) {
        return 0;
    }

    internal static unsafe int GetRePublishCmdResult(CRePublishContentCmd* command) {
        return RePublishCmdResult;
    }

    internal static unsafe int GetRePublishCmdFlags(CRePublishContentCmd* command) {
        return 0;
    }

    internal static unsafe int GetImportFromVaultCmdResult(CImportContentFromVaultCmd* command) {
        return ImportFromVaultCmdResult;
    }

    /// <summary>
    /// Uses the shared factory pattern with 136 bytes and the vault import constructor.
    /// </summary>
    internal static unsafe FW.CBaseCommand* CreateImportFromVaultCommand() {
        CImportContentFromVaultCmd* command = (CImportContentFromVaultCmd*)@new(136ul);
        bool constructed = false;
        CImportContentFromVaultCmd* result;

        try {
            if (command != null) {
                result = ConstructImportContentFromVaultCmd(command);
            } else {
                result = null;
            }

            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)command, 136ul);
            }
        }

        return (FW.CBaseCommand*)result;
    }

    internal static unsafe int GetImportDwgSolidFromVaultResult(CImportDwgSolidFromVaultCmd* command) {
        return ImportDwgSolidFromVaultResult;
    }

    /// <summary>
    /// Uses the shared factory pattern with 136 bytes and the vault DWG solid constructor.
    /// </summary>
    internal static unsafe FW.CBaseCommand* CreateImportDwgSolidFromVaultCommand() {
        CImportDwgSolidFromVaultCmd* command = (CImportDwgSolidFromVaultCmd*)@new(136ul);
        bool constructed = false;
        CImportDwgSolidFromVaultCmd* result;

        try {
            if (command != null) {
                result = ConstructImportDwgSolidFromVaultCmd(command);
            } else {
                result = null;
            }

            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)command, 136ul);
            }
        }

        return (FW.CBaseCommand*)result;
    }

    internal static unsafe bool CheckSecondHandleIsNull(NativeRecord098* handle, int @null) {
        if (@null != 0) {
            _com_issue_error(-2147467261);
        }

        return *(long*)handle != 0L;
    }

    internal static unsafe int GetNewLayoutCmdResult(CNewLayoutCmd* command) {
        return NewLayoutCmdResult;
    }

    internal static unsafe int GetPropertiesMeasureCmdResult(CPropertiesMeasureCmd* command) {
        return PropertiesMeasureCmdResult;
    }

    /// <summary>
    /// Returns 0 without reading any of its arguments; ExecuteMeasureAngle below does the same.
    /// </summary>
    internal static unsafe int ExecuteMeasureDistance(CCommandMeasureDistanceEx* command, IDispatch* pPreSelectEntity, Point* pModelPosition, Point2d* pViewPosition, View* pView) {
        return 0;
    }

    internal static unsafe int ExecuteMeasureAngle(CCommandMeasureAngleEx* command, IDispatch* pPreSelectEntity, Point* pModelPosition, Point2d* pViewPosition, View* pView) {
        return 0;
    }

    /// <summary>
    /// Reads the interface pointer stored at the start of the handle. A null pointer is reported
    /// through ThrowOnFailedHresult with a fixed failure HRESULT before the pointer is returned.
    /// </summary>
    internal static unsafe Plane* GetNonNullComPlane(ATL.ComPlaneHandle* handle) {
        Plane* plane = *(Plane**)handle;

        if (plane == null) {
            ThrowOnFailedHresult(-2147467259);
        }

        return plane;
    }

    /// <summary>
    /// Performs the same null check as GetNonNullComPlane, for a line segment handle.
    /// </summary>
    internal static unsafe LineSegment* GetNonNullComLineSegment(ATL.ComLineSegmentHandle* handle) {
        LineSegment* segment = *(LineSegment**)handle;

        if (segment == null) {
            ThrowOnFailedHresult(-2147467259);
        }

        return segment;
    }

    /// <summary>
    /// Performs the same null check as GetNonNullComPlane, for a point handle.
    /// </summary>
    internal static unsafe Point* GetNonNullComPoint(ATL.ComPointHandle* handle) {
        Point* point = *(Point**)handle;

        if (point == null) {
            ThrowOnFailedHresult(-2147467259);
        }

        return point;
    }

    internal static unsafe bool CheckThirdHandleIsNull(NativeRecord029* handle, int @null) {
        if (@null != 0) {
            _com_issue_error(-2147467261);
        }

        return *(long*)handle != 0L;
    }

    /// <summary>
    /// Returns true when the leading value is zero, the same test as CheckHandleIsNull.
    /// </summary>
    internal static unsafe bool CheckFourthHandleIsNull(NativeRecord084* handle, int @null) {
        if (@null != 0) {
            _com_issue_error(-2147467261);
        }

        return *(long*)handle == 0L;
    }

    /// <summary>
    /// Destroys and frees the measure object, then nulls the caller's pointer. A second call on the
    /// same slot finds null, frees nothing, and only stores null again.
    /// </summary>
    internal static unsafe void ReleaseMeasureImp(CMeasureImp** pObject) {
        CMeasureImp* measure = *pObject;

        if (measure != null) {
            // Teardown runs before the 48-byte block is returned, so DestroyMeasureImp still works
            // on live memory.
            DestroyMeasureImp(measure);
            delete((void*)measure, 48ul);
        }

        *pObject = null;
    }

    internal static unsafe bool CheckFifthHandleIsNull(NativeRecord087* handle, int @null) {
        if (@null != 0) {
            _com_issue_error(-2147467261);
        }

        return *(long*)handle != 0L;
    }

    /// <summary>
    /// Toggles one snap type on the shared snap manager: an enabled type is disabled and a disabled
    /// type is enabled. For example, with Grid on, one call turns it off and a second call turns it
    /// back on. The context and controlDefinition are not read, and the method always returns 0.
    /// </summary>
    internal static unsafe int ActivateSnapType(NameValueMap* context, ControlDefinition* controlDefinition, eSnapType snapType) {
        CSnapManager* snapManager = GetSnapManager();

        if (IsSnapEnabled(snapManager, snapType)) {
            DisableSnap(snapManager, snapType);
        } else {
            EnableSnap(snapManager, snapType);
        }

        return 0;
    }

    internal static unsafe int GetMoveOnFloorSettingResult(CMoveOnFloorSettingCmd* command) {
        return MoveOnFloorSettingResult;
    }

    internal static unsafe void ExecuteMoveOnFloorSetting(CMoveOnFloorSettingCmd* command) {
        ExecuteBaseCommand((FW.CBaseCommand*)command);
    }

    /// <summary>
    /// This and each Activate...Snap handler below pass their own eSnapType to ActivateSnapType, so
    /// one press flips exactly that one type and leaves the others alone.
    /// </summary>
    internal static unsafe int ActivateMoveOnFloorSnap(CMoveOnFloorSettingCmd* command, NameValueMap* pContext, ControlDefinition* pCtrlDef) {
        return ActivateSnapType(pContext, pCtrlDef, eSnapType.MoveOnFloor);
    }

    internal static unsafe int GetMoveOnSurfaceSettingResult(CMoveOnSurfaceSettingCmd* command) {
        return MoveOnSurfaceSettingResult;
    }

    internal static unsafe void ExecuteMoveOnSurfaceSetting(CMoveOnSurfaceSettingCmd* command) {
        ExecuteBaseCommand((FW.CBaseCommand*)command);
    }

    internal static unsafe int ActivateMoveOnSurfaceSnap(CMoveOnSurfaceSettingCmd* command, NameValueMap* pContext, ControlDefinition* pCtrlDef) {
        return ActivateSnapType(pContext, pCtrlDef, eSnapType.MoveOnSurface);
    }

    internal static unsafe int GetSnapToVertexEdgeResult(CSnapToVertexEdgeSettingCmd* command) {
        return SnapToVertexEdgeResult;
    }

    internal static unsafe void ExecuteSnapToVertexEdgeSetting(CSnapToVertexEdgeSettingCmd* command) {
        ExecuteBaseCommand((FW.CBaseCommand*)command);
    }

    internal static unsafe int ActivateSnapToVertexEdge(CSnapToVertexEdgeSettingCmd* command, NameValueMap* pContext, ControlDefinition* pCtrlDef) {
        return ActivateSnapType(pContext, pCtrlDef, eSnapType.VertexEdge);
    }

    internal static unsafe int GetSnapToGridResult(CSnapToGridSettingCmd* command) {
        return SnapToGridResult;
    }

    internal static unsafe void ExecuteSnapToGridSetting(CSnapToGridSettingCmd* command) {
        ExecuteBaseCommand((FW.CBaseCommand*)command);
    }

    internal static unsafe int ActivateSnapToGrid(CSnapToGridSettingCmd* command, NameValueMap* pContext, ControlDefinition* pCtrlDef) {
        return ActivateSnapType(pContext, pCtrlDef, eSnapType.Grid);
    }

    internal static unsafe int GetSnapToFloorSketchResult(CSnapToFloorSketchSettingCmd* command) {
        return SnapToFloorSketchResult;
    }

    internal static unsafe void ExecuteSnapToFloorSketchSetting(CSnapToFloorSketchSettingCmd* command) {
        ExecuteBaseCommand((FW.CBaseCommand*)command);
    }

    internal static unsafe int ActivateSnapToFloorSketch(CSnapToFloorSketchSettingCmd* command, NameValueMap* pContext, ControlDefinition* pCtrlDef) {
        return ActivateSnapType(pContext, pCtrlDef, eSnapType.FloorSketch);
    }

    internal static unsafe int GetSnapToConnectPointResult(CSnapToConnectPointSettingCmd* command) {
        return SnapToConnectPointResult;
    }

    internal static unsafe void ExecuteSnapToConnectPointSetting(CSnapToConnectPointSettingCmd* command) {
        ExecuteBaseCommand((FW.CBaseCommand*)command);
    }

    internal static unsafe int ActivateSnapToConnectPoint(CSnapToConnectPointSettingCmd* command, NameValueMap* pContext, ControlDefinition* pCtrlDef) {
        return ActivateSnapType(pContext, pCtrlDef, eSnapType.ConnectPoint);
    }

    internal static unsafe int GetSnapToDwgUnderlayResult(CSnapToDWGUnderlaySettingCmd* command) {
        return SnapToDwgUnderlayResult;
    }

    internal static unsafe void ExecuteSnapToDwgUnderlaySetting(CSnapToDWGUnderlaySettingCmd* command) {
        ExecuteBaseCommand((FW.CBaseCommand*)command);
    }

    internal static unsafe int ActivateSnapToDwgUnderlay(CSnapToDWGUnderlaySettingCmd* command, NameValueMap* pContext, ControlDefinition* pCtrlDef) {
        return ActivateSnapType(pContext, pCtrlDef, eSnapType.DwgUnderlay);
    }

    internal static unsafe int GetSnapToTrailLineResult(CSnapToTrailLineSettingCmd* command) {
        return SnapToTrailLineResult;
    }

    internal static unsafe void ExecuteSnapToTrailLineSetting(CSnapToTrailLineSettingCmd* command) {
        ExecuteBaseCommand((FW.CBaseCommand*)command);
    }

    internal static unsafe int ActivateSnapToTrailLine(CSnapToTrailLineSettingCmd* command, NameValueMap* pContext, ControlDefinition* pCtrlDef) {
        return ActivateSnapType(pContext, pCtrlDef, eSnapType.TrailLine);
    }

    internal static unsafe int GetSnapToPointCloudResult(CSnapToPointCloudSettingCmd* command) {
        return SnapToPointCloudResult;
    }

    internal static unsafe void ExecuteSnapToPointCloudSetting(CSnapToPointCloudSettingCmd* command) {
        ExecuteBaseCommand((FW.CBaseCommand*)command);
    }

    internal static unsafe int ActivateSnapToPointCloud(CSnapToPointCloudSettingCmd* command, NameValueMap* pContext, ControlDefinition* pCtrlDef) {
        return ActivateSnapType(pContext, pCtrlDef, eSnapType.PointCloud);
    }

    /// <summary>
    /// The align dialog reports the tab command dialog's runtime class rather than a class of its
    /// own.
    /// </summary>
    internal static unsafe CRuntimeClass* GetAlignDlgRuntimeClass() {
        return GetTabCommandDialogRuntimeClass();
    }

    /// <summary>
    /// Controls are set up before pages, because InitAlignDlgPages runs second.
    /// </summary>
    internal static unsafe void SetupAlignDlg(CAlignDlg* dialog) {
        InitAlignDlgControls(dialog);
        InitAlignDlgPages(dialog);
    }

    /// <summary>
    /// Data exchange is delegated to the tab command dialog base through a cast.
    /// </summary>
    internal static unsafe void ExchangeAlignDlgData(CAlignDlg* dialog, CDataExchange* pDX) {
        ExchangeTabCommandDialogData((ITS.UI.CUITabCommandDialog*)dialog, pDX);
    }

    internal static unsafe AFX_MSGMAP* GetAlignDlgMessageMap(CAlignDlg* dialog) {
        return GetAlignDlgThisMessageMap();
    }

    internal static unsafe ITS.UI.ControlsEnum GetAlignDlgControlId(CAlignDlg* dialog) {
        return ITS.UI.ControlsEnum.AlignDialog;
    }

    /// <summary>
    /// This predicate and ShouldAlignDlgSkipCheck both return true without looking at the dialog.
    /// </summary>
    internal static unsafe bool AllowAlignDlgAction(CAlignDlg* dialog) {
        return true;
    }

    internal static unsafe bool ShouldAlignDlgSkipCheck(CAlignDlg* dialog) {
        return true;
    }

    /// <summary>
    /// Only shows help topic 4114, and its result is discarded.
    /// </summary>
    internal static unsafe void RunAlignDlgCommand(CAlignDlg* dialog) {
        ShowHelpTopic(4114);
    }

    /// <summary>
    /// The align page and the position page both report the property page runtime class.
    /// </summary>
    internal static unsafe CRuntimeClass* GetAlignPageRuntimeClass() {
        return GetPropertyPageRuntimeClass();
    }

    internal static unsafe AFX_MSGMAP* GetPositionPageMessageMap(CPositionPage* page) {
        return GetPositionPageThisMessageMap();
    }

    internal static unsafe CRuntimeClass* GetPositionPageRuntimeClass() {
        return GetPropertyPageRuntimeClass();
    }

    internal static unsafe AFX_MSGMAP* GetDistributePageMessageMap(CDistributePage* page) {
        return GetDistributePageThisMessageMap();
    }

    /// <summary>
    /// Copies the leading 8 bytes of the 24-byte source in the same way as CopyStdValue, and
    /// returns the destination.
    /// </summary>
    internal static unsafe std.Block13Size8* CopyStdIterator(std.Block94Size24* source, std.Block13Size8* destination) {
        *(long*)destination = *(long*)source;
        return destination;
    }

    internal static unsafe void ResetStdIterator(std.Block94Size24* iterator) {
        // Clears the iterator through a cast to Block93Size24, the type that ClearStdIterator
        // accepts.
        ClearStdIterator((Block93Size24*)iterator);
    }

    /// <summary>
    /// Reinterprets the pair pointer as an allocator pointer with a plain cast, so both names refer
    /// to the same address.
    /// </summary>
    internal static unsafe std.ButtonAllocator* CastStdRange(std.ButtonVectorPair* pair) {
        return (std.ButtonAllocator*)pair;
    }

    /// <summary>
    /// Passes _Count and an element size of 8 to DeallocateArray. The allocator argument is not
    /// read.
    /// </summary>
    internal static unsafe void FreeButtonArray(std.ButtonAllocator* allocator, CButton** _Ptr, ulong _Count) {
        DeallocateArray((void*)_Ptr, _Count, 8ul);
    }

    /// <summary>
    /// Takes its parameters in the opposite order to the other checks, with the flag first. It
    /// returns true when the leading value is zero.
    /// </summary>
    internal static unsafe bool CheckSzHandleIsNull(int @null, NativeRecord112* handle) {
        if (@null != 0) {
            _com_issue_error(-2147467261);
        }

        return *(long*)handle == 0L;
    }

    /// <summary>
    /// Returns the pointer it was given, unchanged.
    /// </summary>
    internal static unsafe CButton** GetButtonArrayPointer(CButton** _Ptr) {
        return _Ptr;
    }

    internal static unsafe void ClearButtonArrayRange(std.ButtonAllocator* allocator, CButton** _Ptr) {
    }

    /// <summary>
    /// Writes *source into the slot only when the slot address is non-null. With a null slot,
    /// source is never dereferenced.
    /// </summary>
    internal static unsafe void CopyButtonArrayPointer(std.ButtonAllocatorHelper* helper, CButton** _Ptr, CButton** source) {
        if (_Ptr != null) {
            *_Ptr = *source;
        }
    }

    /// <summary>
    /// The constraints page and the constraints dialog both report the plain dialog runtime class.
    /// </summary>
    internal static unsafe CRuntimeClass* GetConstraintsPageRuntimeClass() {
        return GetDialogRuntimeClass();
    }

    internal static unsafe AFX_MSGMAP* GetConstraintsDlgMessageMap(CFactoryConstraintsDlg* dialog) {
        return GetConstraintsDlgThisMessageMap();
    }

    /// <summary>
    /// Returns the stored DefaultConstraintOptions value.
    /// </summary>
    internal static ConstraintOptionsType GetConstraintOptionsDefault() {
        return DefaultConstraintOptions;
    }

    internal static unsafe CRuntimeClass* GetConstraintsDlgRuntimeClass() {
        return GetDialogRuntimeClass();
    }

    internal static unsafe AFX_MSGMAP* GetPreferencesDlgMessageMap(CFactoryPreferencesDlg* dialog) {
        return GetPreferencesDlgThisMessageMap();
    }

    /// <summary>
    /// Initialisation consists only of showing help topic 4112.
    /// </summary>
    internal static unsafe void InitPreferencesDlg(CFactoryPreferencesDlg* dialog) {
        ShowHelpTopic(4112);
    }

    /// <summary>
    /// Shows topic 4112 and returns 1 to report the help request as handled.
    /// </summary>
    internal static unsafe int OnPreferencesDlgHelpInfo(CFactoryPreferencesDlg* dialog, tagHELPINFO* pHelpInfo) {
        ShowHelpTopic(4112);
        return 1;
    }

    internal static unsafe void OnPreferencesDlgDataExchange(CFactoryPreferencesDlg* dialog) {
        // Data exchange is delegated to CallDialogBase through the CDialog base.
        CallDialogBase((CDialog*)dialog);
    }

    /// <summary>
    /// Only sets the modified flag on the preferences dialog.
    /// </summary>
    internal static unsafe void EnablePreferencesDlgPanel(CFactoryPreferencesDlg* dialog) {
        SetPreferencesDlgModified(dialog, true);
    }

    internal static unsafe void EnablePreferencesDlgOption(CFactoryPreferencesDlg* dialog) {
        // The option state is set through SetPreferencesDlgOptionEnabled: true here, and false in
        // DisablePreferencesDlgOption.
        SetPreferencesDlgOptionEnabled(dialog, true);
    }

    internal static unsafe void DisablePreferencesDlgOption(CFactoryPreferencesDlg* dialog) {
        SetPreferencesDlgOptionEnabled(dialog, false);
    }

    /// <summary>
    /// Sets the modified flag first, then disables the panel. EnablePreferencesDlgPanelAll does the
    /// same but enables the panel.
    /// </summary>
    internal static unsafe void EnablePreferencesDlgPanelExcept(CFactoryPreferencesDlg* dialog) {
        SetPreferencesDlgModified(dialog, true);
        SetPreferencesDlgPanelEnabled(dialog, false);
    }

    internal static unsafe void EnablePreferencesDlgPanelAll(CFactoryPreferencesDlg* dialog) {
        SetPreferencesDlgModified(dialog, true);
        SetPreferencesDlgPanelEnabled(dialog, true);
    }

    /// <summary>
    /// Each ApplyPreferencesDlgGroup handler sets the modified flag and does nothing else.
    /// </summary>
    internal static unsafe void ApplyPreferencesDlgGroupOne(CFactoryPreferencesDlg* dialog) {
        SetPreferencesDlgModified(dialog, true);
    }

    internal static unsafe void ApplyPreferencesDlgGroupTwo(CFactoryPreferencesDlg* dialog) {
        SetPreferencesDlgModified(dialog, true);
    }

    internal static unsafe void ApplyPreferencesDlgGroupThree(CFactoryPreferencesDlg* dialog) {
        SetPreferencesDlgModified(dialog, true);
    }

    /// <summary>
    /// Input validation runs first. Settings validation runs only when the input passes, so a
    /// failed input check returns false without touching the settings.
    /// </summary>
    internal static unsafe bool IsPreferencesDlgValid(CFactoryPreferencesDlg* dialog) {
        if (!ValidatePreferencesDlgInput(dialog)) {
            return false;
        }

        return ValidatePreferencesDlgSettings(dialog);
    }

    internal static unsafe void ApplyPreferencesDlgGroupFour(CFactoryPreferencesDlg* dialog) {
        SetPreferencesDlgModified(dialog, true);
    }

    internal static unsafe void ApplyPreferencesDlgGroupFive(CFactoryPreferencesDlg* dialog) {
        SetPreferencesDlgModified(dialog, true);
    }

    internal static unsafe void ApplyPreferencesDlgGroupSix(CFactoryPreferencesDlg* dialog) {
        SetPreferencesDlgModified(dialog, true);
    }

    internal static unsafe void ApplyPreferencesDlgGroupSeven(CFactoryPreferencesDlg* dialog) {
        SetPreferencesDlgModified(dialog, true);
    }

    internal static unsafe void ApplyPreferencesDlgGroupEight(CFactoryPreferencesDlg* dialog) {
        SetPreferencesDlgModified(dialog, true);
    }

    internal static unsafe void ApplyPreferencesDlgGroupNine(CFactoryPreferencesDlg* dialog) {
        SetPreferencesDlgModified(dialog, true);
    }

    internal static unsafe void ApplyPreferencesDlgGroupTen(CFactoryPreferencesDlg* dialog) {
        SetPreferencesDlgModified(dialog, true);
    }

    /// <summary>
    /// Sets the modified flag for any notification and writes 0 to *pResult whatever the
    /// notification code.
    /// </summary>
    internal static unsafe void OnPreferencesDlgNotify(CFactoryPreferencesDlg* dialog, tagNMHDR* pNMHDR, long* pResult) {
        SetPreferencesDlgModified(dialog, true);
        *pResult = 0L;
    }

    /// <summary>
    /// Zeroes the handle before the flag check, so it is already cleared when the COM error is
    /// raised. It returns the same handle pointer so that calls can be chained.
    /// </summary>
    internal static unsafe NativeRecord036* ResetOcHandle(NativeRecord036* handle, int @null) {
        *(long*)handle = 0L;

        if (@null != 0) {
            _com_issue_error(-2147467261);
        }

        return handle;
    }

    internal static unsafe bool CheckSixthHandleIsNull(NativeRecord008* handle, int @null) {
        if (@null != 0) {
            _com_issue_error(-2147467261);
        }

        return *(long*)handle != 0L;
    }
}
