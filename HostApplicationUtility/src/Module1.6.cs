internal partial class Module1 {
    #region Methods
    internal static unsafe CSettingsPage** IdentityPagePointer(CSettingsPage** ptr) {
      return ptr;
    }

    internal static unsafe void NoOpPageRelease(std.PageRef* instance, CSettingsPage** ptr) {
    }

    internal static unsafe void AssignPagePointer(std.PageRefSource* instance, CSettingsPage** ptr, CSettingsPage** source) {
      if (ptr != null) {
        *((long*)ptr) = *((long*)source);
      }
    }

    /// <summary>
    /// The layer list adds no message entries of its own. The base map is returned whatever the
    /// instance is.
    /// </summary>
    internal static unsafe AFX_MSGMAP* GetLayerListMessageMap(CLayerListCtrl* instance) {
      return GetLayerListBaseMessageMap();
    }

    /// <summary>
    /// Row and column are ignored. Every cell gets the same default flags, so per-cell styling
    /// would have to be added here.
    /// </summary>
    internal static unsafe uint GetItemStateFlags(CLayerListCtrl* instance, int iRow, int iCol) {
      return GetDefaultItemStateFlags();
    }

    /// <summary>
    /// Like GetItemStateFlags, this ignores row and column and returns one default value for every
    /// cell.
    /// </summary>
    internal static unsafe uint GetItemAltFlags(CLayerListCtrl* instance, int iRow, int iCol) {
      return GetDefaultItemAltFlags();
    }

    /// <summary>
    /// The range comes from the shared listRangeStart and listRangeEnd fields, not from arguments.
    /// So whatever range was last stored there decides what is refreshed.
    /// </summary>
    internal static unsafe void RefreshLayerList(CLayerListCtrl* instance) {
      RefreshLayerList(instance, listRangeStart, listRangeEnd);
    }

    /// <summary>
    /// This is a sort callback. If any argument is zero, the pair compares equal (0) and
    /// CompareListItemData is never called.
    /// </summary>
    internal static unsafe int ForwardListCallback(long lParam1, long lParam2, long lParamData) {
      if (lParamData == 0L) {
        return 0;
      }
      if (lParam1 == 0L) {
        return 0;
      }
      if (lParam2 == 0L) {
        return 0;
      }
      // lParamData moves to the first position. The shared range fields are added so that sorting
      // uses the same range as RefreshLayerList.
      return CompareListItemData(lParamData, lParam1, lParam2, listRangeStart, listRangeEnd);
    }

    /// <summary>
    /// The texts are compared as numbers when the first one is numeric, and with wcscmp otherwise.
    /// For "10" against "9", the numeric path sees 10 &gt; 9 and returns 1, where wcscmp would put
    /// "10" first because '1' &lt; '9'.
    /// </summary>
    internal static unsafe int CompareLayerNames(CLayerListCtrl* instance, char* pszText1, char* pszText2) {
      // Only the first text is tested. The result is stored in the shared textIsNumeric field and
      // stays there after the call returns.
      textIsNumeric = IsNumericText(pszText1);
      if (textIsNumeric) {
        int nValue1 = _wtoi(pszText1);
        // _wtoi returns 0 when a text has no leading number, so a non-numeric second text compares
        // as 0 on this path.
        int nValue2 = _wtoi(pszText2);
        // The result is chosen by comparison, not by subtracting the values, so it cannot
        // overflow. For example, int.MinValue against 1 still gives -1.
        return (nValue1 < nValue2 ? -1 : (nValue1 > nValue2 ? 1 : 0));
      } else {
        return wcscmp(pszText1, pszText2);
      }
    }

    /// <summary>
    /// Only sub-items 1 and 3 are handled, each activated in its own way, and they return true. Any
    /// other column returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ApplySubItemAction(CLayerListCtrl* instance, int iItem, int iSubItem) {
      // The pending edit is committed before the column is checked. So a click on a column that
      // returns false still ends the current edit.
      CommitPendingEdit(instance);
      switch (iSubItem) {
        case 1: {
          ActivateSubItem(instance, iItem, 1);
          return true;
        }
        case 3: {
          ActivateSubItemAlt(instance, iItem, 3);
          return true;
        }
        default: {
          return false;
        }
      }
    }

    /// <summary>
    /// Only the low 32 bits of wParam are used, as the command id. lParam is ignored, and 1 is
    /// returned whatever ProcessCommand does.
    /// </summary>
    internal static unsafe long HandleWmCommand(CLayerListCtrl* instance, ulong wParam, long lParam) {
      ProcessCommand(instance, (int)wParam);
      return 1L;
    }

    /// <summary>
    /// This tests the high-order bit of the GetAsyncKeyState result. The short is sign-extended,
    /// shifted right by 8 and cut to a byte. For example, 0x8000 (-32768) becomes -128, whose low
    /// byte 0x80 is non-zero, so the result is true; 0x0001 becomes 0, so the result is false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsVirtualKeyDown(CLayerListCtrl* instance, int vKey) {
      return (byte)((long)GetAsyncKeyState(vKey) >> 8) != 0;
    }

    /// <summary>
    /// Character, repeat count and flags are ignored. Every key goes to the default handler.
    /// </summary>
    internal static unsafe void OnCharKeyDown(CWnd* instance, uint nChar, uint nRepCnt, uint nFlags) {
      HandleKeyDownDefault(instance);
    }

    internal static unsafe CRuntimeClass* GetRuntimeClassInfo() {
      return GetBaseRuntimeClass();
    }

    internal static unsafe AFX_MSGMAP* GetLayerDlgMessageMap(CLayerManagerDlg* instance) {
      return GetLayerDlgBaseMessageMap();
    }

    /// <summary>
    /// This shows the same help topic as OnHelpInfo. It does no other dialog setup.
    /// </summary>
    internal static unsafe void OnInitLayerDlg(CLayerManagerDlg* instance) {
      ShowHelp(4373);
    }

    /// <summary>
    /// It returns 1 after showing help, whatever pHelpInfo contains.
    /// </summary>
    internal static unsafe int OnHelpInfo(CLayerManagerDlg* instance, tagHELPINFO* pHelpInfo) {
      ShowHelp(4373);
      return 1;
    }

    /// <summary>
    /// Every command, whatever wParam and lParam hold, rebuilds the layer list and returns 1.
    /// </summary>
    internal static unsafe long OnLayerDlgCommand(CLayerManagerDlg* instance, ulong wParam, long lParam) {
      UpdateLayerList(instance);
      return 1L;
    }

    /// <summary>
    /// Only the first 8 bytes of the source are copied into the target. The target is returned so
    /// calls can be chained. Any further fields of either record are left untouched.
    /// </summary>
    internal static unsafe std.HandleTarget* CopyHandleValue(std.HandleSource* instance, std.HandleTarget* target) {
      *((long*)target) = *((long*)instance);
      return target;
    }

    internal static unsafe std.BlockHandleTarget* CopyBlockHandle(std.BlockHandleSource* instance, std.BlockHandleTarget* target) {
      *((long*)target) = *((long*)instance);
      return target;
    }

    /// <summary>
    /// If nullValue is non-zero, an error is issued through _com_issue_error. Otherwise the result
    /// is true when the stored 8-byte value is non-zero, so a set handle gives true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNullHandle(NativeRecord018* instance, int nullValue) {
      if (nullValue != 0) {
        _com_issue_error(-2147467261);
      }
      return *((long*)instance) != 0L;
    }

    /// <summary>
    /// This frees one 48-byte element whose address is held in the owner's first 8 bytes. The
    /// owner's field is not cleared afterwards.
    /// </summary>
    internal static unsafe void ReleaseBuffer(std.BufferOwner* instance) {
      DeallocateArray((void*)(*((long*)instance)), 1ul, 48ul);
    }

    /// <summary>
    /// Every snap settings page instance returns the same fixed page id.
    /// </summary>
    internal static unsafe uint GetSnapPageId(CSnapSettingsPage* instance) {
      return 5424u;
    }

    internal static unsafe CRuntimeClass* GetSnapPageRuntimeClass() {
      return GetSnapPageBaseRuntimeClass();
    }

    internal static unsafe AFX_MSGMAP* GetSnapPageMessageMap(CSnapSettingsPage* instance) {
      return GetSnapPageBaseMessageMap();
    }

    /// <summary>
    /// The four section checks run in order, and the first failure ends validation. For example, if
    /// section 2 fails, sections 3 and 4 are never evaluated.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ValidateSnapPage(CSnapSettingsPage* instance) {
      if (!ValidateSnapPageSection1(instance)) {
        return false;
      }
      if (!ValidateSnapPageSection2(instance)) {
        return false;
      }
      if (!ValidateSnapPageSection3(instance)) {
        return false;
      }
      return ValidateSnapPageSection4(instance);
    }

    /// <summary>
    /// The page is committed only when IsSnapPageChanged reports a change. An unchanged page is not
    /// written back.
    /// </summary>
    internal static unsafe void CommitSnapPageIfChanged(CSnapSettingsPage* instance) {
      if (IsSnapPageChanged(instance)) {
        CommitSnapPage(instance);
      }
    }

    /// <summary>
    /// Reset goes through ClearFieldStorage. CopyFieldValue below reads the first 8 bytes of the
    /// same record type directly.
    /// </summary>
    internal static unsafe void ResetFieldValue(std.Block103Size24* instance) {
      ClearFieldStorage(instance);
    }

    internal static unsafe std.Block21Size8* CopyFieldValue(std.Block103Size24* instance, std.Block21Size8* target) {
      *((long*)target) = *((long*)instance);
      return target;
    }

    /// <summary>
    /// The argument order is reversed compared with IsNullHandle, and so is the result: this
    /// returns true when the stored value is zero. A non-zero nullValue issues an error first.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEmptyPointerChecked(int nullValue, NativeRecord026* value) {
      if (nullValue != 0) {
        _com_issue_error(-2147467261);
      }
      return *((long*)value) == 0L;
    }
    
    /// <summary>
    /// The checks run in a fixed order: empty copy, null destination, null source, then size. A
    /// zero sourceSize returns 0 even if both pointers are null. Each failure sets errno and calls
    /// _invalid_parameter_noinfo, then returns the same code.
    /// </summary>
    internal static unsafe int SafeMemmove(void* destination, ulong destinationSize, void* source, ulong sourceSize) {
      if(sourceSize == 0) {
        return 0;
      }
      if(destination == null) {
        *_errno() = 22;
        _invalid_parameter_noinfo();
        return 22;
      }
      if(source == null) {
        *_errno() = 22;
        _invalid_parameter_noinfo();
        return 22;
      }
      // For example, destinationSize 8 with sourceSize 16 sets errno to 34 and returns 34 without
      // copying. Equal sizes pass this check.
      if(destinationSize < sourceSize) {
        *_errno() = 34;
        _invalid_parameter_noinfo();
        return 34;
      }
      // memmove copies correctly even when the source and destination ranges overlap.
      memmove(destination, source, sourceSize);
      return 0;
    }

    /// <summary>
    /// Each request type below returns an id from its own static field and a fixed data object
    /// type. Several types share an object type; resize-floor and elevate-floor both return 20, so
    /// the object type alone does not identify a request.
    /// </summary>
    internal static unsafe int GetResizeFloorRequestId(CResizeFloorRequest* instance) {
      return resizeFloorRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetResizeFloorRequestObjectType(CResizeFloorRequest* instance) {
      return (Factory.DataObjectTypeEnum)20;
    }

    internal static unsafe int GetOpenNoDirtyRequestId(COpenNoDirtyRequest* instance) {
      return openNoDirtyRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetOpenNoDirtyRequestObjectType(COpenNoDirtyRequest* instance) {
      return (Factory.DataObjectTypeEnum)901;
    }

    internal static unsafe int GetElevateFloorRequestId(CElevateFloorRequest* instance) {
      return elevateFloorRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetElevateFloorRequestObjectType(CElevateFloorRequest* instance) {
      return (Factory.DataObjectTypeEnum)20;
    }

    internal static unsafe int GetGridSettingRequestId(CGridSettingRequest* instance) {
      return gridSettingRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetGridSettingRequestObjectType(CGridSettingRequest* instance) {
      return (Factory.DataObjectTypeEnum)10;
    }

    /// <summary>
    /// The factory place, place-asset and place-group requests all report object type 11.
    /// </summary>
    internal static unsafe int GetFactoryPlaceRequestId(CFactoryPlaceRequest* instance) {
      return factoryPlaceRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetFactoryPlaceRequestObjectType(CFactoryPlaceRequest* instance) {
      return (Factory.DataObjectTypeEnum)11;
    }

    internal static unsafe int GetFactoryPlaceAssetRequestId(CFactoryPlaceAssetRequest* instance) {
      return factoryPlaceAssetRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetFactoryPlaceAssetRequestObjectType(CFactoryPlaceAssetRequest* instance) {
      return (Factory.DataObjectTypeEnum)11;
    }

    internal static unsafe int GetPlaceAssetChainRequestId(CPlaceAssetChainRequest* instance) {
      return placeAssetChainRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetPlaceAssetChainRequestObjectType(CPlaceAssetChainRequest* instance) {
      return (Factory.DataObjectTypeEnum)15;
    }

    internal static unsafe int GetRefreshAssetsRequestId(CRefreshAssetsRequest* instance) {
      return refreshAssetsRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetRefreshAssetsRequestObjectType(CRefreshAssetsRequest* instance) {
      return (Factory.DataObjectTypeEnum)13;
    }

    internal static unsafe int GetReplaceWithAssetRequestId(CReplaceWithAssetRequest* instance) {
      return replaceWithAssetRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetReplaceWithAssetRequestObjectType(CReplaceWithAssetRequest* instance) {
      return (Factory.DataObjectTypeEnum)14;
    }

    internal static unsafe int GetFactoryDragConnPointRequestId(CFactoryDragConnectionPointRequest* instance) {
      return factoryDragConnPointRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetFactoryDragConnPointRequestObjectType(CFactoryDragConnectionPointRequest* instance) {
      return (Factory.DataObjectTypeEnum)600;
    }

    internal static unsafe int GetAlignRequestId(CAlignRequest* instance) {
      return alignRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetAlignRequestObjectType(CAlignRequest* instance) {
      return (Factory.DataObjectTypeEnum)601;
    }

    internal static unsafe int GetLandingSurfaceRequestId(CLandingSurfaceRequest* instance) {
      return landingSurfaceRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetLandingSurfaceRequestObjectType(CLandingSurfaceRequest* instance) {
      return (Factory.DataObjectTypeEnum)602;
    }

    internal static unsafe int GetRepositionRequestId(CRepositionRequest* instance) {
      return repositionRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetRepositionRequestObjectType(CRepositionRequest* instance) {
      return (Factory.DataObjectTypeEnum)603;
    }

    internal static unsafe int GetFactoryPreferencesRequestId(CFactoryPreferencesRequest* instance) {
      return factoryPreferencesRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetFactoryPreferencesRequestObjectType(CFactoryPreferencesRequest* instance) {
      return (Factory.DataObjectTypeEnum)12;
    }

    internal static unsafe int GetFactoryMultipleDragRequestId(CFactoryMultipleDragRequest* instance) {
      return factoryMultipleDragRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetFactoryMultipleDragRequestObjectType(CFactoryMultipleDragRequest* instance) {
      return (Factory.DataObjectTypeEnum)605;
    }

    internal static unsafe int GetAddDwgUnderlayRequestId(CAddDWGUnderlayRequest* instance) {
      return addDwgUnderlayRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetAddDwgUnderlayRequestObjectType(CAddDWGUnderlayRequest* instance) {
      return (Factory.DataObjectTypeEnum)907;
    }

    internal static unsafe int GetConnectorLinkMgrRequestId(CConnectorLinkMgrRequest* instance) {
      return connectorLinkMgrRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetConnectorLinkMgrRequestObjectType(CConnectorLinkMgrRequest* instance) {
      return (Factory.DataObjectTypeEnum)608;
    }

    internal static unsafe int GetFactoryDeleteRequestId(CFactoryDeleteRequest* instance) {
      return factoryDeleteRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetFactoryDeleteRequestObjectType(CFactoryDeleteRequest* instance) {
      return (Factory.DataObjectTypeEnum)610;
    }

    internal static unsafe int GetAddSolidFloorRequestId(CAddSolidFloorRequest* instance) {
      return addSolidFloorRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetAddSolidFloorRequestObjectType(CAddSolidFloorRequest* instance) {
      return (Factory.DataObjectTypeEnum)611;
    }

    internal static unsafe int GetMigrationRequestId(CMigrationRequest* instance) {
      return migrationRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetMigrationRequestObjectType(CMigrationRequest* instance) {
      return (Factory.DataObjectTypeEnum)613;
    }

    internal static unsafe int GetCreateSubLayoutRequestId(CCreateSubLayoutRequest* instance) {
      return createSubLayoutRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetCreateSubLayoutRequestObjectType(CCreateSubLayoutRequest* instance) {
      return (Factory.DataObjectTypeEnum)614;
    }

    internal static unsafe int GetChangeIAssetMemberRequestId(CChangeIAssetMemberRequest* instance) {
      return changeIAssetMemberRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetChangeIAssetMemberRequestObjectType(CChangeIAssetMemberRequest* instance) {
      return (Factory.DataObjectTypeEnum)411;
    }

    internal static unsafe int GetSendToAutoCadRequestId(CSendToAutoCADRequest* instance) {
      return sendToAutoCadRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetSendToAutoCadRequestObjectType(CSendToAutoCADRequest* instance) {
      return (Factory.DataObjectTypeEnum)700;
    }

    internal static unsafe int GetExposeConnectorRequestId(CExposeConnectorRequest* instance) {
      return exposeConnectorRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetExposeConnectorRequestObjectType(CExposeConnectorRequest* instance) {
      return (Factory.DataObjectTypeEnum)616;
    }

    internal static unsafe int GetLayerManagerRequestId(CLayerManagerRequest* instance) {
      return layerManagerRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetLayerManagerRequestObjectType(CLayerManagerRequest* instance) {
      return (Factory.DataObjectTypeEnum)617;
    }

    /// <summary>
    /// Set-current-layer, set-occurrence-layer, set-layer-visibility and apply-layer-color all
    /// report 618. Only their ids, read from static fields, tell them apart.
    /// </summary>
    internal static unsafe int GetSetCurrentLayerRequestId(CSetCurrentLayerRequest* instance) {
      return setCurrentLayerRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetSetCurrentLayerRequestObjectType(CSetCurrentLayerRequest* instance) {
      return (Factory.DataObjectTypeEnum)618;
    }

    internal static unsafe int GetSetOccurrenceLayerRequestId(CSetOccurrenceLayerRequest* instance) {
      return setOccurrenceLayerRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetSetOccurrenceLayerRequestObjectType(CSetOccurrenceLayerRequest* instance) {
      return (Factory.DataObjectTypeEnum)618;
    }

    internal static unsafe int GetSetLayerVisibilityRequestId(CSetLayerVisibilityRequest* instance) {
      return setLayerVisibilityRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetSetLayerVisibilityRequestObjectType(CSetLayerVisibilityRequest* instance) {
      return (Factory.DataObjectTypeEnum)618;
    }

    internal static unsafe int GetFactoryBomRequestId(CFactoryBOMRequest* instance) {
      return factoryBomRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetFactoryBomRequestObjectType(CFactoryBOMRequest* instance) {
      return (Factory.DataObjectTypeEnum)622;
    }

    internal static unsafe int GetResetBomRequestId(CResetBOMRequest* instance) {
      return resetBomRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetResetBomRequestObjectType(CResetBOMRequest* instance) {
      return (Factory.DataObjectTypeEnum)623;
    }

    internal static unsafe int GetBomAssetControlRequestId(CBomAssetControlRequest* instance) {
      return bomAssetControlRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetBomAssetControlRequestObjectType(CBomAssetControlRequest* instance) {
      return (Factory.DataObjectTypeEnum)624;
    }

    internal static unsafe int GetConnectRequestId(CConnectRequest* instance) {
      return connectRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetConnectRequestObjectType(CConnectRequest* instance) {
      return (Factory.DataObjectTypeEnum)701;
    }

    internal static unsafe int GetInferConnectionsRequestId(CInferConnectionsRequest* instance) {
      return inferConnectionsRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetInferConnectionsRequestObjectType(CInferConnectionsRequest* instance) {
      return (Factory.DataObjectTypeEnum)708;
    }

    internal static unsafe int GetConvertFactoryRequestId(CConvertFactoryRequest* instance) {
      return convertFactoryRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetConvertFactoryRequestObjectType(CConvertFactoryRequest* instance) {
      return (Factory.DataObjectTypeEnum)702;
    }

    /// <summary>
    /// The two RealView visibility requests share object type 804 and differ only in their ids.
    /// </summary>
    internal static unsafe int GetRealViewIndicatorRequestId(CRealViewIndicatorVisibilityRequest* instance) {
      return realViewIndicatorRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetRealViewIndicatorRequestObjectType(CRealViewIndicatorVisibilityRequest* instance) {
      return (Factory.DataObjectTypeEnum)804;
    }

    internal static unsafe int GetRealViewLabelRequestId(CRealViewLabelVisibilityRequest* instance) {
      return realViewLabelRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetRealViewLabelRequestObjectType(CRealViewLabelVisibilityRequest* instance) {
      return (Factory.DataObjectTypeEnum)804;
    }

    internal static unsafe int GetExportAssetPropertiesRequestId(CExportAssetPropertiesRequest* instance) {
      return exportAssetPropertiesRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetExportAssetPropertiesRequestObjectType(CExportAssetPropertiesRequest* instance) {
      return (Factory.DataObjectTypeEnum)902;
    }

    internal static unsafe int GetImportAssetPropertiesRequestId(CImportAssetPropertiesRequest* instance) {
      return importAssetPropertiesRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetImportAssetPropertiesRequestObjectType(CImportAssetPropertiesRequest* instance) {
      return (Factory.DataObjectTypeEnum)908;
    }

    internal static unsafe int GetApplyLayerColorId(CApplyLayerColor* instance) {
      return applyLayerColorId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetApplyLayerColorObjectType(CApplyLayerColor* instance) {
      return (Factory.DataObjectTypeEnum)618;
    }

    internal static unsafe int GetImportLayoutRequestId(CImportLayoutRequest* instance) {
      return importLayoutRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetImportLayoutRequestObjectType(CImportLayoutRequest* instance) {
      return (Factory.DataObjectTypeEnum)903;
    }

    internal static unsafe int GetExportLayoutRequestId(CExportLayoutRequest* instance) {
      return exportLayoutRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetExportLayoutRequestObjectType(CExportLayoutRequest* instance) {
      return (Factory.DataObjectTypeEnum)904;
    }

    internal static unsafe int GetPlaceGroupRequestId(CPlaceGroupRequest* instance) {
      return placeGroupRequestId;
    }

    internal static unsafe Factory.DataObjectTypeEnum GetPlaceGroupRequestObjectType(CPlaceGroupRequest* instance) {
      return (Factory.DataObjectTypeEnum)11;
    }

    internal static unsafe int GetAlignCmdId(CAlignCmd* instance) {
      return alignCmdId;
    }

    /// <summary>
    /// This allocates 432 bytes and constructs the command in place. If construction throws, the
    /// finally block deletes the raw memory with the same size. If the allocation returns null,
    /// null is returned and nothing is deleted.
    /// </summary>
    internal static unsafe FW.CBaseCommand* CreateAlignCmd() {
      CAlignCmd* alignCmd = (CAlignCmd*)@new(432ul);
      bool constructed = false;
      CAlignCmd* result;
      try {
        if (alignCmd != null) {
          result = ConstructAlignCmd(alignCmd);
        } else {
          result = null;
        }
        // This flag is set only after construction returns. If the finally block still sees it
        // false, the constructor threw.
        constructed = true;
      } finally {
        if (!constructed) {
          delete((void*)alignCmd, 432ul);
        }
      }
      // On success, the caller receives the command as its base command type.
      return (FW.CBaseCommand*)result;
    }

    internal static unsafe uint GetAlignCmdFlagsA(CAlignCmd* instance) {
      return GetDefaultCmdFlagsA();
    }

    internal static unsafe uint GetAlignCmdFlagsB(CAlignCmd* instance) {
      return GetDefaultCmdFlagsB();
    }

    /// <summary>
    /// The handling code is set to 513 before help is shown. The result of the help call becomes
    /// the event's result.
    /// </summary>
    internal static unsafe int OnAlignCmdEvent(CAlignCmd* instance, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode) {
      *((int*)pHandlingCode) = 513;
      return ShowHelp(4114);
    }

    /// <summary>
    /// Only the first 8 bytes of the 24-byte record are copied into the 8-byte target, which is
    /// then returned.
    /// </summary>
    internal static unsafe std.Block17Size8* CopyAbbToAba(std.Block99Size24* instance, std.Block17Size8* target) {
      *((long*)target) = *((long*)instance);
      return target;
    }

    internal static unsafe void ClearAbb(std.Block99Size24* instance) {
      ReleaseBlock99Storage(instance);
    }

    /// <summary>
    /// The same address is reinterpreted as the array type; nothing is copied.
    /// </summary>
    internal static unsafe std.WireNodeArray* CastAbcToAbd(std.WireNodeSource* instance) {
      return (std.WireNodeArray*)instance;
    }

    /// <summary>
    /// This frees count elements of 8 bytes each, the size of one node pointer. The nodes they
    /// point to are not touched here.
    /// </summary>
    internal static unsafe void FreeWireNodeArray(std.WireNodeArray* instance, CGiCubeWireNode** ptr, ulong count) {
      DeallocateArray((void*)ptr, count, 8ul);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreDispatchesEqual(NativeRecord040* instance, IDispatch* dispatch) {
      return CompareDispatchPointers(instance, dispatch) != 0;
    }

    internal static unsafe CGiCubeWireNode** GetWireNodeIterator(CGiCubeWireNode** ptr) {
      return ptr;
    }

    /// <summary>
    /// Releasing a wire node iterator does nothing, unlike ReleaseBlockIterator, which destroys its
    /// block.
    /// </summary>
    internal static unsafe void ReleaseWireNodeIterator(std.WireNodeArray* instance, CGiCubeWireNode** ptr) {
    }

    /// <summary>
    /// The 8-byte value is written only when ptr is non-null. Source is read without a check.
    /// </summary>
    internal static unsafe void AssignWireNodeIterator(std.WireNodeIteratorSource* instance, CGiCubeWireNode** ptr, CGiCubeWireNode** source) {
      if (ptr != null) {
        *((long*)ptr) = *((long*)source);
      }
    }

    internal static unsafe std.Block26Size8* CopyAbmToAbl(std.Block109Size24* instance, std.Block26Size8* target) {
      *((long*)target) = *((long*)instance);
      return target;
    }

    internal static unsafe void ResetAbm(std.Block109Size24* instance) {
      ReleaseBlock109Storage(instance);
    }

    /// <summary>
    /// Like FreeWireNodeArray, this frees count elements of 8 bytes each.
    /// </summary>
    internal static unsafe void FreeBlockArray(std.BlockArray* instance, NativeRecord102* ptr, ulong count) {
      DeallocateArray((void*)ptr, count, 8ul);
    }

    internal static unsafe std.BlockArray* CastAbnToAbo(std.BlockSource* instance) {
      return (std.BlockArray*)instance;
    }

    internal static unsafe NativeRecord102* GetBlockIterator(NativeRecord102* ptr) {
      return ptr;
    }

    /// <summary>
    /// The pointed-to block is destroyed, with 0 as the second argument.
    /// </summary>
    internal static unsafe void ReleaseBlockIterator(std.BlockArray* instance, NativeRecord102* ptr) {
      DestroyBlock(ptr, 0u);
    }

    internal static unsafe int GetDefineLandingSurfaceId(CDefineLandingSurfaceCmd* instance) {
      return defineLandingSurfaceCmdId;
    }

    internal static unsafe FW.CBaseCommand* CreateDefineLandingSurfaceCmd() {
      CDefineLandingSurfaceCmd* landingSurfaceCmd = (CDefineLandingSurfaceCmd*)@new(288ul);
      bool constructed = false;
      CDefineLandingSurfaceCmd* result;
      try {
        if (landingSurfaceCmd != null) {
          result = ConstructDefineLandingSurfaceCmd(landingSurfaceCmd);
        } else {
          result = null;
        }
        constructed = true;
      } finally {
        if (!constructed) {
          delete((void*)landingSurfaceCmd, 288ul);
        }
      }
      return (FW.CBaseCommand*)result;
    }

    /// <summary>
    /// The working plane is restored, and 0 is returned whatever RestoreWorkingPlane does.
    /// </summary>
    internal static unsafe int ExecuteDefineLandingSurface(CDefineLandingSurfaceCmd* instance) {
      RestoreWorkingPlane(instance);
      return 0;
    }

    internal static unsafe int OnDefineLandingSurfaceEvent(CDefineLandingSurfaceCmd* instance, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode) {
      *((int*)pHandlingCode) = 513;
      return ShowHelp(4115);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNullPkChecked(NativeRecord033* instance, int nullValue) {
      if (nullValue != 0) {
        _com_issue_error(-2147467261);
      }
      return *((long*)instance) != 0L;
    }

    /// <summary>
    /// The base drag command always refuses to start. CanDragConnPoint and CanMultipleDrag return
    /// true instead.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CanStartFactoryDrag(CFactoryDragBase* instance, ulong wParam, long lParam) {
      return false;
    }

    /// <summary>
    /// Button and shift state are ignored, and 0 is returned.
    /// </summary>
    internal static unsafe int HandleFactoryDragShift(CFactoryDragBase* instance, int button, ShiftStateEnum shiftKeys) {
      return 0;
    }

    /// <summary>
    /// OnModuleExit is registered with _atexit_m so that it runs at exit.
    /// </summary>
    internal static unsafe void RegisterExitHandler() {
      _atexit_m((delegate*<void>)(&OnModuleExit));
    }

    /// <summary>
    /// A fixed negative HRESULT is returned, which COM callers treat as failure. No argument is
    /// read.
    /// </summary>
    internal static unsafe int NotSupportedDragTarget(CFactoryDragBase* instance, Point* pTargetPoint, CFactoryUCS* pUCSInfo, IDispatch* pPreSelectEntity) {
      return -2147467263;
    }

    internal static unsafe int GetFactoryDragConnPointId(CFactoryDragConnPointCmd* instance) {
      return factoryDragConnPointCmdId;
    }

    /// <summary>
    /// This follows the same allocate-construct-cleanup pattern, for a 1008-byte object.
    /// </summary>
    internal static unsafe FW.CBaseCommand* CreateFactoryDragConnPointCmd() {
      CFactoryDragConnPointCmd* dragConnPointCmd = (CFactoryDragConnPointCmd*)@new(1008ul);
      bool constructed = false;
      CFactoryDragConnPointCmd* result;
      try {
        if (dragConnPointCmd != null) {
          result = ConstructFactoryDragConnPointCmd(dragConnPointCmd);
        } else {
          result = null;
        }
        constructed = true;
      } finally {
        if (!constructed) {
          delete((void*)dragConnPointCmd, 1008ul);
        }
      }
      return (FW.CBaseCommand*)result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CanDragConnPoint(CFactoryDragConnPointCmd* instance, ulong wParam, long lParam) {
      return true;
    }

    internal static unsafe int GetFactoryMultipleDragId(CFactoryMultipleDragCmd* instance) {
      return factoryMultipleDragCmdId;
    }

    /// <summary>
    /// This follows the same allocate-construct-cleanup pattern, for a 968-byte object.
    /// </summary>
    internal static unsafe FW.CBaseCommand* CreateFactoryMultipleDragCmd() {
      CFactoryMultipleDragCmd* multipleDragCmd = (CFactoryMultipleDragCmd*)@new(968ul);
      bool constructed = false;
      CFactoryMultipleDragCmd* result;
      try {
        if (multipleDragCmd != null) {
          result = ConstructFactoryMultipleDragCmd(multipleDragCmd);
        } else {
          result = null;
        }
        constructed = true;
      } finally {
        if (!constructed) {
          delete((void*)multipleDragCmd, 968ul);
        }
      }
      return (FW.CBaseCommand*)result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CanMultipleDrag(CFactoryMultipleDragCmd* instance, ulong wParam, long lParam) {
      return true;
    }

    internal static unsafe std.ValueTarget* CopyAbxToAbu(std.ValueSource* instance, std.ValueTarget* target) {
      *((long*)target) = *((long*)instance);
      return target;
    }

    internal static unsafe std.Block16Size8* CopyIhToAbz(std.Block98Size24* instance, std.Block16Size8* target) {
      *((long*)target) = *((long*)instance);
      return target;
    }

    internal static unsafe void ResetIh(std.Block98Size24* instance) {
      ReleaseBlock98Storage(instance);
    }

    /// <summary>
    /// The first 8 bytes are read as the interface pointer. A zero value is reported through
    /// _com_issue_error before the cast.
    /// </summary>
    internal static unsafe TransactionsEnumerator* GetTransactionsEnumerator(NativeRecord127* instance) {
      ulong pointerValue = (ulong)(*((long*)instance));
      if (pointerValue == 0ul) {
        _com_issue_error(-2147467261);
      }
      return (TransactionsEnumerator*)pointerValue;
    }

    /// <summary>
    /// Like GetTransactionsEnumerator, this reports a zero stored pointer through _com_issue_error
    /// before casting it.
    /// </summary>
    internal static unsafe ModelingSettings* GetModelingSettingsPtr(NativeRecord092* instance) {
      ulong pointerValue = (ulong)(*((long*)instance));
      if (pointerValue == 0ul) {
        _com_issue_error(-2147467261);
      }
      return (ModelingSettings*)pointerValue;
    }

    /// <summary>
    /// The stored pointer is zeroed before nullValue is checked, so it is cleared even when an
    /// error is then issued. It is only cleared here, not released.
    /// </summary>
    internal static unsafe NativeRecord092* ClearModelingSettings(NativeRecord092* instance, int nullValue) {
      *((long*)instance) = 0;
      if (nullValue != 0) {
        _com_issue_error(-2147467261);
      }
      return instance;
    }

    /// <summary>
    /// The stored value is zeroed first so AssignVariant starts from empty. Negative results are
    /// raised as errors, except one specific code, which is tolerated and leaves the instance as
    /// AssignVariant left it.
    /// </summary>
    internal static unsafe NativeRecord078* InitFromVariant(NativeRecord078* instance, _variant_t* varSrc) {
      *((long*)instance) = 0;
      int hr = AssignVariant(instance, varSrc);
      if (hr < 0 && hr != -2147467262) {
        _com_issue_error(hr);
      }
      return instance;
    }

    /// <summary>
    /// Like ReleaseBuffer, this frees one 48-byte element addressed by the owner's first 8 bytes.
    /// </summary>
    internal static unsafe void FreeAcfBuffer(std.AceBufferOwner* instance) {
      DeallocateArray((void*)(*((long*)instance)), 1ul, 48ul);
    }

    internal static unsafe std.AceTarget* CopyAbxToAcg(std.ValueSource* instance, std.AceTarget* target) {
      *((long*)target) = *((long*)instance);
      return target;
    }

    /// <summary>
    /// This frees count elements of 48 bytes each, the same element size as FreeAceNode.
    /// </summary>
    internal static unsafe void FreeAceArray(std.AceArray* instance, std.AceNode* ptr, ulong count) {
      DeallocateArray((void*)ptr, count, 48ul);
    }

    /// <summary>
    /// The same address is reinterpreted; nothing is copied.
    /// </summary>
    internal static unsafe std.AceArray* CastAcfToAch(std.AceBufferOwner* instance) {
      return (std.AceArray*)instance;
    }

    /// <summary>
    /// This follows the same pattern as IsEmptyPointerChecked, for another record type: an error on
    /// a non-zero nullValue, otherwise true when the stored value is zero.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNullBjChecked(int nullValue, NativeRecord093* value) {
      if (nullValue != 0) {
        _com_issue_error(-2147467261);
      }
      return *((long*)value) == 0L;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNullFkChecked(int nullValue, NativeRecord113* value) {
      if (nullValue != 0) {
        _com_issue_error(-2147467261);
      }
      return *((long*)value) == 0L;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNullPcChecked(int nullValue, NativeRecord044* value) {
      if (nullValue != 0) {
        _com_issue_error(-2147467261);
      }
      return *((long*)value) == 0L;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNullMlChecked(int nullValue, NativeRecord137* value) {
      if (nullValue != 0) {
        _com_issue_error(-2147467261);
      }
      return *((long*)value) == 0L;
    }

    /// <summary>
    /// After the nullValue check, this delegates to IsNullFkValue with 0. So it returns true when
    /// the stored value is non-zero, the opposite of IsNullFkChecked on the same record type.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFkNotSetChecked(int nullValue, NativeRecord113* value) {
      if (nullValue != 0) {
        _com_issue_error(-2147467261);
      }
      return IsNullFkValue(value, 0);
    }

    /// <summary>
    /// After the same check, this delegates to HasValueHandle with 0 and returns its result
    /// unchanged.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsAkNotSetChecked(int nullValue, NativeRecord078* value) {
      if (nullValue != 0) {
        _com_issue_error(-2147467261);
      }
      return HasValueHandle(value, 0);
    }

    /// <summary>
    /// As in IsNullHandle, the result is true when the stored value is non-zero.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNullAcbChecked(NativeRecord097* instance, int nullValue) {
      if (nullValue != 0) {
        _com_issue_error(-2147467261);
      }
      return *((long*)instance) != 0L;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNullSyChecked(NativeRecord059* instance, int nullValue) {
      if (nullValue != 0) {
        _com_issue_error(-2147467261);
      }
      return *((long*)instance) != 0L;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNullFkValue(NativeRecord113* instance, int nullValue) {
      if (nullValue != 0) {
        _com_issue_error(-2147467261);
      }
      return *((long*)instance) != 0L;
    }

    /// <summary>
    /// Nothing is done; neither the value nor nil is touched.
    /// </summary>
    internal static unsafe void ResetAbxToNil(std.ValueSource* instance, std._Nil nil) {
    }

    /// <summary>
    /// This frees a single 48-byte node, the same element size FreeAceArray uses for whole arrays.
    /// </summary>
    internal static unsafe void FreeAceNode(std.AceBufferOwner* instance, std.AceNode* node) {
      DeallocateArray((void*)node, 1ul, 48ul);
    }

    /// <summary>
    /// Both unhandled-event methods return the same fixed negative HRESULT without reading their
    /// arguments.
    /// </summary>
    internal static unsafe int OnCameraEventUnhandled(IUtilCameraEventsHandler* instance, View* view, EventTimingEnum beforeOrAfter, NameValueMap* context) {
      return -2147467263;
    }

    internal static unsafe int OnFileDialogEventUnhandled(IUtilFileDialogEventsHandler* instance, NameValueMap* context, HandlingCodeEnum* handlingCode) {
      return -2147467263;
    }

    /// <summary>
    /// The flag is ignored, and 0 is returned.
    /// </summary>
    internal static unsafe int GetPlaceCmdZeroResult(CFactoryPlaceCmdBase* instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool flag) {
      return 0;
    }

    /// <summary>
    /// These two ids are literals, 12 and 13, not values read from static fields like most ids
    /// here.
    /// </summary>
    internal static unsafe int GetInsertModelCmdId(CFactoryInsertModelCmd* instance) {
      return 12;
    }

    internal static unsafe int GetPlaceAssetCmdId(CFactoryPlaceAssetCmd* instance) {
      return 13;
    }

    internal static unsafe int GetPlaceCmdBaseResult(CFactoryPlaceCmdBase* instance) {
      return GetBaseCommandResult((FW.CBaseCommand*)instance);
    }

    internal static unsafe int OnPlaceCmdPreselect(CFactoryPlaceCmdBase* instance, IDispatch* pPreSelectEntity, Point* pModelPosition, Point2d* pViewPosition, View* pView) {
      return 0;
    }

    /// <summary>
    /// Every instance returns -1.
    /// </summary>
    internal static unsafe short GetPlaceCmdUnsetIndex(CFactoryPlaceCmdBase* instance) {
      return -1;
    }

    /// <summary>
    /// The result is true when the current session's state is not active. The session is fetched
    /// again on each call.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsPlaceCmdInactive(CFactoryPlaceCmdBase* instance) {
      return !IsStateActive(GetSessionState(GetCurrentSession()));
    }

    /// <summary>
    /// The restart path depends on whether an interaction is already active. bRestartInteraction is
    /// passed unchanged to either path.
    /// </summary>
    internal static unsafe int RestartPlaceCmdInteraction(CFactoryPlaceCmdBase* instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bRestartInteraction) {
      if (HasActiveInteraction(instance)) {
        return RestartWithActiveInteraction(instance, bRestartInteraction);
      } else {
        return RestartWithoutActiveInteraction(instance, bRestartInteraction);
      }
    }

    internal static unsafe int GetInsertModelCmdType(CFactoryInsertModelCmd* instance) {
      return insertModelCmdType;
    }

    /// <summary>
    /// The insert-model and place-asset commands both release through the shared place-command
    /// base, cast from their own type.
    /// </summary>
    internal static unsafe void ReleaseInsertModelCmd(CFactoryInsertModelCmd* instance) {
      ReleasePlaceCmdBase((CFactoryPlaceCmdBase*)instance);
    }

    /// <summary>
    /// Like OnAlignCmdEvent, this sets the handling code to 513 and returns the help result, with
    /// its own topic.
    /// </summary>
    internal static unsafe int OnInsertModelCmdEvent(CFactoryInsertModelCmd* instance, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode) {
      *((int*)pHandlingCode) = 513;
      return ShowHelp(4116);
    }

    /// <summary>
    /// A null component is skipped. Otherwise its instance type is set to 3.
    /// </summary>
    internal static unsafe void SetInsertedComponentType(CFactoryInsertModelCmd* instance, CComponentInstance* pCompInst) {
      if (pCompInst != null) {
        SetComponentInstanceType(pCompInst, (CComponentInstance.InstanceType)3);
      }
    }

    internal static unsafe int GetPlaceAssetCmdType(CFactoryPlaceAssetCmd* instance) {
      return placeAssetCmdType;
    }

    internal static unsafe void ReleasePlaceAssetCmd(CFactoryPlaceAssetCmd* instance) {
      ReleasePlaceCmdBase((CFactoryPlaceCmdBase*)instance);
    }

    internal static unsafe int OnPlaceAssetCmdEvent(CFactoryPlaceAssetCmd* instance, EventTimingEnum BeforeOrAfter, NameValueMap* pContext, HandlingCodeEnum* pHandlingCode) {
      *((int*)pHandlingCode) = 513;
      return ShowHelp(4119);
    }
    #endregion
}
