// Stand-in declarations for the native side of this part's mixed-mode glue (Module1*.cs): the native
// types its bodies use through pointers (empty value types; a size where the code implies one), the
// native functions it calls (bodiless DllImport externs, as the glue's own declarations are written)
// and the native globals and constants it reads. Declarations only: none of it runs here.
using System.Runtime.InteropServices;
using System.Security;

/// <summary>
/// Each Get...MessageMap function in Module1 returns a pointer to this type. The struct has no
/// fields, so such a pointer can be kept, compared or handed back, but there is nothing to read
/// through it. sizeof(AFX_MSGMAP) is 1, so p + 1 lands one byte past p.
/// </summary>
internal struct AFX_MSGMAP { }
namespace ATL
{
	/// <summary>
	/// Module1 reaches the ATL types only by qualified name, for example ATL.StringHandle* in
	/// ConstructStringHandle and ATL.SimpleStringBase* in GetStringData. A new signature must
	/// qualify them the same way unless its file imports the ATL namespace.
	/// </summary>
	internal struct ArrayElement { }
	internal struct AtlArray { }
	/// <summary>
	/// DestroyAtlArrayBase takes a pointer to this type, and DestroyAtlMapBase takes one to
	/// AtlMapBase. Although both structs are empty, they are distinct types, so the compiler
	/// rejects an AtlMapBase* where an AtlArrayBase* is wanted unless there is an explicit cast.
	/// </summary>
	internal struct AtlArrayBase { }
	internal struct AtlMap { }
	internal struct AtlMapBase { }
	internal struct CComBSTR { }
	internal struct CComVariant { }
	internal struct ComLineSegmentHandle { }
	internal struct ComPlaneHandle { }
	internal struct ComPointHandle { }
	internal struct DocumentHandle { }
	/// <summary>
	/// GetStringData returns a char* from a pointer to this type. A C# char is a 16-bit UTF-16
	/// unit, so the result reads as wide text, and new string(p) copies it up to the first zero
	/// char.
	/// </summary>
	internal struct SimpleStringBase { }
	/// <summary>
	/// ConstructStringHandle takes two pointers of this type. DestroyStringHandle takes one, and
	/// SaveDrawing and RollBackDrawingSave take one after a Document*. The struct is empty, so
	/// sizeof(ATL.StringHandle) is 1 and gives no guide to the size of the memory such a pointer
	/// addresses.
	/// </summary>
	internal struct StringHandle { }
	internal struct lk { }
	internal struct nn { }
}
internal struct AlignSourceAllocator { }
internal struct AlignSourceConstructor { }
internal struct AlignSourceVectorBase { }
internal struct Application { }
internal struct Arc3d { }
internal struct AssemblyConstraint { }
internal struct AssemblyConstraintsEnumerator { }
internal struct AssemblyDocument { }
internal struct BSplineCurve { }
/// <summary>
/// The top-level Block types are separate from the std.Block types further down. Block93Size24 goes
/// to ClearStdIteratorCore, and Block100Size24, Block101Size24 and Block105Size24 go to the
/// DestroyIterator...Core functions. Block97Size24 goes to lpt. Module1 sits in the global
/// namespace with no import of std, so an unqualified Block name there binds only to these types,
/// and a std one needs its std. prefix.
/// </summary>
internal struct Block01Size8 { }
internal struct Block100Size24 { }
internal struct Block101Size24 { }
internal struct Block105Size24 { }
internal struct Block12Size8 { }
internal struct Block15Size8 { }
internal struct Block18Size8 { }
internal struct Block19Size8 { }
internal struct Block22Size8 { }
internal struct Block28Size8 { }
internal struct Block36Size16 { }
internal struct Block85Size8 { }
internal struct Block88Size8 { }
internal struct Block89Size8 { }
internal struct Block93Size24 { }
internal struct Block97Size24 { }
internal struct ButtonDefinitionObject { }
/// <summary>
/// Size = 272 makes sizeof(CAddDWGUnderlayCmd) 272 even though no field is declared. So stackalloc
/// byte[sizeof(CAddDWGUnderlayCmd)], or operator_new called with that sizeof, reserves 272 bytes
/// for the pointer that ConstructAddDwgUnderlayCommand takes and returns. Changing the number
/// resizes every block sized this way.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 272)] internal struct CAddDWGUnderlayCmd { }
/// <summary>
/// This type has the same 272 bytes as CAddDWGUnderlayCmd but is a different type.
/// ConstructAddDwgUnderlayFromVaultCommand therefore accepts a CAddDWGUnderlayCmd* only through an
/// explicit cast, even though the two blocks are the same size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 272)] internal struct CAddDWGUnderlayFromVaultCmd { }
internal struct CAddDWGUnderlayRequest { }
internal struct CAddSolidFloorRequest { }
/// <summary>
/// sizeof(CAlignCmd) is 432. An array of two spans 864 bytes, and p + 1 lands 432 bytes past p.
/// ConstructAlignCmd takes and returns a CAlignCmd*. The data side, CAlignData, has no size set and
/// is passed with a Document* to ConstructAlignData.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 432)] internal struct CAlignCmd { }
internal struct CAlignData { }
internal struct CAlignDlg { }
internal struct CAlignRequest { }
internal struct CAlignSourceObject { }
internal struct CAlignTargetObject { }
internal struct CAnnotationsSearchCmd { }
internal struct CApplyLayerColor { }
internal struct CAssetBrowserCmd { }
internal struct CAssetBuilderSettingsPage { }
internal struct CAssetChainBuilderCmd { }
internal struct CAssetPreviewCmd { }
internal struct CBaseContentCmd { }
internal struct CBitmap { }
/// <summary>
/// The Size attribute makes sizeof 112 for this empty struct. ConstructBomAssetControlCommand takes
/// and returns a pointer of this type, so memory handed to it by sizeof gets exactly 112 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 112)] internal struct CBomAssetControlCmd { }
internal struct CBomAssetControlDlg { }
internal struct CBomAssetControlRequest { }
internal struct CButton { }
internal struct CCenterMarkerNode { }
[StructLayout(LayoutKind.Sequential, Size = 160)] internal struct CChangeIAssetMemberCmd { }
internal struct CChangeIAssetMemberRequest { }
internal struct CCommandMeasureAngleEx { }
internal struct CCommandMeasureDistanceEx { }
internal struct CCommandSnap { }
internal struct CCommandTimer { }
/// <summary>
/// InstanceType takes the default numbering Asset = 0, Group = 1, Model = 2. That integer is what
/// SetComponentInstanceType, SetInstanceType and qew receive. Reordering or inserting a member
/// changes the value sent for the same name; for example, a member put before Group would make
/// Group 2.
/// </summary>
internal struct CComponentInstance
{
	internal enum InstanceType { Asset, Group, Model }
}
internal struct CComponentLocator { }
internal struct CComponentManager { }
/// <summary>
/// The struct is 576 bytes. lod is the one function here whose signature names CConnectCmd: it
/// takes and returns a pointer of this type. A block sized with sizeof(CConnectCmd) is therefore
/// 576 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 576)] internal struct CConnectCmd { }
internal struct CConnectRequest { }
internal struct CConnectorInstance { }
internal struct CConnectorLink { }
/// <summary>
/// This type is 320 bytes. ConstructConnectorLinkCommand takes and returns a pointer of this type.
/// With this size, two consecutive blocks addressed by one CConnectorLinkCmd* are 320 bytes apart,
/// so p + 1 points at the second.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 320)] internal struct CConnectorLinkCmd { }
/// <summary>
/// CConnectorListCtrl is nested, so outside this struct it is named
/// CConnectorLinkDlg.CConnectorListCtrl. A nested type adds no storage to its container, so
/// sizeof(CConnectorLinkDlg) stays 1.
/// </summary>
internal struct CConnectorLinkDlg
{
	internal struct CConnectorListCtrl { }
}
internal struct CConnectorLinkMgrRequest { }
internal struct CContentBrowser { }
internal struct CContentSettingsPage { }
internal struct CContextMenuHelpCmd { }
/// <summary>
/// This type is 232 bytes. ConstructConvertFactoryCommand takes and returns a pointer of this type.
/// The command key ConvertFactoryCommandKey and convertFactoryRequestId are separate int fields of
/// Module1, and both read 0 until assigned.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 232)] internal struct CConvertFactoryCmd { }
internal struct CConvertFactoryRequest { }
internal struct CCreateSolidFloorCmd { }
/// <summary>
/// This type is 448 bytes. The matching function is named ConstructSubLayoutCommand, without the
/// word Create. It takes and returns a CCreateSubLayoutCmd*, so a block sized with sizeof here is
/// 448 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 448)] internal struct CCreateSubLayoutCmd { }
internal struct CCreateSubLayoutDlg { }
internal struct CCreateSubLayoutRequest { }
internal struct CDWGImportOptionsDlg { }
internal struct CDataExchange { }
internal struct CDataObject { }
internal struct CDefaultTemplatesPage { }
internal struct CDefaultTemplatesSettings { }
/// <summary>
/// This type is 288 bytes. Two functions take a pointer of this type:
/// ConstructDefineLandingSurfaceCmd, which also returns one, and RestoreWorkingPlane. A pointer
/// passed to RestoreWorkingPlane can be the one ConstructDefineLandingSurfaceCmd returned, as the
/// types match without a cast.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 288)] internal struct CDefineLandingSurfaceCmd { }
internal struct CDialog { }
internal struct CDistributePage { }
internal struct CDockableWindow { }
internal struct CEditFloorData { }
/// <summary>
/// This type is 512 bytes, the same size as CResizeFloorCommand. They remain different types, so
/// ConstructElevateFloorCommand and ConstructResizeFloorCommand each accept only their own pointer
/// type without a cast.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 512)] internal struct CElevateFloorCommand { }
internal struct CElevateFloorRequest { }
internal struct CExportAssetPropertiesCmd { }
internal struct CExportAssetPropertiesData { }
internal struct CExportAssetPropertiesRequest { }
internal struct CExportLayoutCmd { }
internal struct CExportLayoutData { }
internal struct CExportLayoutRequest { }
/// <summary>
/// This type is 464 bytes. ConstructExposeConnectorCommand takes and returns a pointer of this
/// type. ExposeConnectorsOf, by contrast, takes a plain void*, to which any pointer, this one
/// included, converts without a cast.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 464)] internal struct CExposeConnectorCmd { }
internal struct CExposeConnectorRequest { }
internal struct CFactoryAboutCmd { }
internal struct CFactoryBOMCmd { }
internal struct CFactoryBOMRequest { }
/// <summary>
/// This type is 88 bytes. ConstructConnectData takes a pointer of this type together with a
/// Document* and returns one. Unlike the command structs, this data struct is built against a
/// document.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 88)] internal struct CFactoryConnectData { }
internal struct CFactoryConstraintsDlg { }
/// <summary>
/// This type is 144 bytes. ConstructFactoryDeleteCommand takes and returns a pointer of this type.
/// FactoryDeleteCommandKey, factoryDeleteRequestId and the FactoryDeleteData member of
/// Factory.DataObjectTypeEnum are declared separately from it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 144)] internal struct CFactoryDeleteCmd { }
internal struct CFactoryDeleteRequest { }
internal struct CFactoryDesignApplication { }
internal struct CFactoryDesignDocument { }
internal struct CFactoryDragBase { }
/// <summary>
/// At 1008 bytes, this is one of the three blocks here over 1000 bytes; the others are
/// CFactoryInsertModelFromVaultCmd and CPlaceGroupCmd at 1096. A stackalloc of
/// sizeof(CFactoryDragConnPointCmd) takes about 1 KB of the thread's stack each time.
/// ConstructFactoryDragConnPointCmd takes and returns a pointer of this type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1008)] internal struct CFactoryDragConnPointCmd { }
internal struct CFactoryDragConnPointData { }
internal struct CFactoryDragConnectionPointRequest { }
internal struct CFactoryHelpCmd { }
internal struct CFactoryInsertModelCmd { }
/// <summary>
/// This type is 1096 bytes, the same as CPlaceGroupCmd. ConstructInsertModelFromVaultCmd takes and
/// returns it, and its name drops the Factory prefix that the type carries.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1096)] internal struct CFactoryInsertModelFromVaultCmd { }
/// <summary>
/// CDragComponent is nested, so it is written CFactoryMulitpleDragData.CDragComponent, in the
/// spelling used here. GetDragComponentAtCore returns a pointer to one from a data pointer and a
/// ulong index, and DestroyDragComponent takes one. An int index must be non-negative before the
/// cast: with int i = -1, (ulong)i is 18446744073709551615.
/// </summary>
internal struct CFactoryMulitpleDragData
{
	internal struct CDragComponent { }
}
/// <summary>
/// This type is 968 bytes. It is spelled Multiple, but the data struct above is
/// CFactoryMulitpleDragData, so a search for one spelling misses the other.
/// ConstructFactoryMultipleDragCmd takes and returns a pointer of this type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 968)] internal struct CFactoryMultipleDragCmd { }
internal struct CFactoryMultipleDragRequest { }
internal struct CFactoryOptionsCmd { }
internal struct CFactoryOptionsDlg { }
internal struct CFactoryPlaceAssetCmd { }
internal struct CFactoryPlaceAssetRequest { }
internal struct CFactoryPlaceCmdBase { }
internal struct CFactoryPlaceData { }
internal struct CFactoryPlaceRequest { }
internal struct CFactoryPreferencesCmd { }
internal struct CFactoryPreferencesData { }
internal struct CFactoryPreferencesDlg { }
internal struct CFactoryPreferencesRequest { }
internal struct CFactoryPropertiesCmd { }
internal struct CFactorySelectCmdBase { }
internal struct CFactorySelectSameAssetCmd { }
internal struct CFactorySelectSameConfigurationCmd { }
internal struct CFactoryUCS { }
internal struct CFindInLibraryCmd { }
internal struct CFloorCmdBase { }
internal struct CGdiObject { }
internal struct CGiCubeWireNode { }
internal struct CGridFloorChangeData { }
internal struct CGridSettingData { }
internal struct CGridSettingRequest { }
internal struct CImportAssetPropertiesCmd { }
internal struct CImportAssetPropertiesData { }
internal struct CImportAssetPropertiesRequest { }
/// <summary>
/// CImportContentCmd, CImportContentFromVaultCmd and CImportDwgSolidFromVaultCmd are three distinct
/// 136-byte types. ExecuteImportContent takes only a CImportContentCmd*, so a pointer of either of
/// the other two reaches it only through an explicit cast.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 136)] internal struct CImportContentCmd { }
[StructLayout(LayoutKind.Sequential, Size = 136)] internal struct CImportContentFromVaultCmd { }
internal struct CImportDwgSolidCmd { }
[StructLayout(LayoutKind.Sequential, Size = 136)] internal struct CImportDwgSolidFromVaultCmd { }
internal struct CImportLayoutCmd { }
internal struct CImportLayoutData { }
internal struct CImportLayoutRequest { }
internal struct CInferConnectionsCmd { }
internal struct CInferConnectionsData { }
internal struct CInferConnectionsRequest { }
/// <summary>
/// CLandingSurfaceObjectInfo is nested and named CLandingSurfaceData.CLandingSurfaceObjectInfo
/// outside. ConstructLandingSurfaceInfoCopy takes two pointers of it, and DestroyLandingSurfaceInfo
/// takes one. The outer struct goes with a Document* to ConstructLandingSurfaceData and stays 1
/// byte, because nesting adds no storage.
/// </summary>
internal struct CLandingSurfaceData
{
	internal struct CLandingSurfaceObjectInfo { }
}
internal struct CLandingSurfaceRequest { }
internal struct CLaunchPACmd { }
internal struct CLaunchSendFeedbackUrlCmd { }
internal struct CLayerListCtrl { }
internal struct CLayerManagerCmd { }
internal struct CLayerManagerDlg { }
internal struct CLayerManagerRequest { }
internal struct CLayoutBrowserCmd { }
internal struct CListCtrl { }
internal struct CLoadFDMCmd { }
/// <summary>
/// This type is 72 bytes, the same as CRepositionData. ConstructManageConnectorLinksData takes a
/// pointer of this type and a Document* and returns one. The two 72-byte data types stay distinct
/// for the compiler.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 72)] internal struct CManageConnectorLinksData { }
internal struct CMeasureImp { }
internal struct CMigrationRequest { }
internal struct CModelAsAsmCmd { }
internal struct CModelAsPartCmd { }
internal struct CMoveOnFloorSettingCmd { }
internal struct CMoveOnSurfaceSettingCmd { }
internal struct CNearestConnectorFinder { }
internal struct CNewLayoutCmd { }
internal struct CObject { }
internal struct COpenNoDirtyData { }
internal struct COpenNoDirtyRequest { }
internal struct CPivotLocator { }
/// <summary>
/// This type is 296 bytes. kth is the one function here whose signature names CPlaceAssetChainCmd:
/// it takes and returns a pointer of this type. A block sized with sizeof(CPlaceAssetChainCmd) is
/// therefore 296 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 296)] internal struct CPlaceAssetChainCmd { }
internal struct CPlaceAssetChainData { }
internal struct CPlaceAssetChainRequest { }
/// <summary>
/// This type is 1096 bytes, the same as CFactoryInsertModelFromVaultCmd. kxv takes and returns a
/// pointer of this type. A stackalloc of this size takes just over 1 KB of stack at each use.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1096)] internal struct CPlaceGroupCmd { }
internal struct CPlaceGroupRequest { }
internal struct CPointCloudAccessPointIndicatorVisibilityCmd { }
internal struct CPointCloudAccessPointLabelVisibilityCmd { }
/// <summary>
/// PointCloudAccessPointSubGeometryType numbers Indicator = 0 and Label = 1 by declaration order.
/// kyq receives that int as its third argument, so swapping the two members would swap what each
/// name sends.
/// </summary>
internal struct CPointCloudAccessPointVisibilityData
{
	internal enum PointCloudAccessPointSubGeometryType { Indicator, Label }
}
internal struct CPointCloudReCapCmd { }
internal struct CPositionPage { }
internal struct CPropertiesMeasureCmd { }
internal struct CRePublishContentCmd { }
internal struct CRealViewIndicatorVisibilityRequest { }
internal struct CRealViewLabelVisibilityRequest { }
internal struct CRefreshAssetsCmd { }
internal struct CRefreshAssetsData { }
internal struct CRefreshAssetsRequest { }
internal struct CReplaceWithAssetCmd { }
internal struct CReplaceWithAssetData { }
internal struct CReplaceWithAssetRequest { }
/// <summary>
/// This type is 888 bytes. lav takes and returns a pointer of this type. The data side,
/// CRepositionData, is sized separately at 72 bytes and goes with a Document* to
/// ConstructRepositionData.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 888)] internal struct CRepositionCmd { }
/// <summary>
/// This type is 72 bytes. ConstructRepositionData takes a pointer of this type and a Document* and
/// returns one. RepositionDataId and RepositionDataType are separate static fields of Module1 that
/// read 0 and FactoryAddSolidFloorData until assigned.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 72)] internal struct CRepositionData { }
internal struct CRepositionRequest { }
internal struct CResetBOMCmd { }
internal struct CResetBOMData { }
internal struct CResetBOMRequest { }
/// <summary>
/// This type is 512 bytes, the same size as CElevateFloorCommand but a separate type.
/// ConstructResizeFloorCommand takes and returns a pointer of this type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 512)] internal struct CResizeFloorCommand { }
internal struct CResizeFloorRequest { }
internal struct CRuntimeClass { }
internal struct CSendToAutoCADCmd { }
internal struct CSendToAutoCADData { }
internal struct CSendToAutoCADRequest { }
/// <summary>
/// This type is 104 bytes. lnc takes and returns a pointer of this type. A block sized with
/// sizeof(CSendToNavisworksCmd) is therefore 104 bytes, and p + 1 steps 104 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 104)] internal struct CSendToNavisworksCmd { }
internal struct CSetCurrentLayerRequest { }
internal struct CSetLayerCmd { }
internal struct CSetLayerVisibilityRequest { }
internal struct CSetOccurrenceLayerRequest { }
internal struct CSettingsPage { }
internal struct CSnap { }
internal struct CSnapChangeData { }
internal struct CSnapManager { }
internal struct CSnapSettingsPage { }
internal struct CSnapToConnectPointSettingCmd { }
internal struct CSnapToDWGUnderlaySettingCmd { }
internal struct CSnapToFloorSketchSettingCmd { }
internal struct CSnapToGridSettingCmd { }
internal struct CSnapToPointCloudSettingCmd { }
internal struct CSnapToTrailLineSettingCmd { }
internal struct CSnapToVertexEdgeSettingCmd { }
internal struct CUICommandDialog { }
internal struct CUIDialog { }
internal struct CUITab { }
internal struct CWhatsNewCmd { }
internal struct CWnd { }
internal struct CWriteFDMCmd { }
internal struct CXMLNodeArray { }
internal struct ChainingStyleHandle { }
internal struct Circle { }
internal struct ClientFeature { }
internal struct CommandBar { }
internal struct CommandBarControl { }
internal struct CommandBarControls { }
/// <summary>
/// With no members, every value of this enum is written as a cast, for example (CommandIDEnum)5,
/// and default(CommandIDEnum) is 0. The same holds for CommandTypesEnum, DragStateEnum,
/// EnvironmentStateEnum, EventTimingEnum, MouseButtonEnum, OperationModeEnum, SelectionDeviceEnum,
/// ShiftStateEnum and TimingEnum. Each has int as its underlying type, so it crosses as a 4-byte
/// value.
/// </summary>
internal enum CommandIDEnum { }
internal struct CommandManager { }
internal enum CommandTypesEnum { }
internal struct ComponentInstanceAllocator { }
internal struct ComponentOccurrence { }
internal struct ComponentOccurrenceAllocator { }
internal struct ComponentOccurrenceConstructor { }
internal struct ConnectorEntry { }
internal struct ConnectorEntryAllocator { }
internal struct ConnectorEntryConstIterator { }
internal struct ConnectorEntryIterator { }
internal struct ConnectorEntryList { }
internal struct ConnectorEntryTree { }
internal struct ConnectorEntryVectorBase { }
internal struct ConnectorLinkIterator { }
internal struct ConnectorNode { }
internal struct ConnectorNodeAllocator { }
internal struct ConnectorNodeVectorBase { }
internal struct ConstraintOptionsType { }
/// <summary>
/// ControlDefinition* appears in ExecuteImportContent and kyq, each time right after a
/// NameValueMap*. Both structs are empty, so these are typed addresses with nothing readable behind
/// them on the managed side.
/// </summary>
internal struct ControlDefinition { }
internal struct ControlDefinitions { }
internal struct CurveEvaluator { }
internal struct CurveGraphics { }
internal struct DesignProject { }
internal struct DesignViewRepresentation { }
/// <summary>
/// Document* is taken by every Construct...Data function, SaveDrawing, RollBackDrawingSave, kyg and
/// mdt, and GetActiveDocumentCore returns one. That result can be passed straight into any of them
/// without a cast.
/// </summary>
internal struct Document { }
internal struct DragComponentConstIterator { }
internal struct DragComponentIterator { }
internal struct DragComponentList { }
internal struct DragComponentListBase { }
internal struct DragComponentNode { }
internal struct DragComponentNodeAllocator { }
/// <summary>
/// obf takes DragStateEnum first and ShiftStateEnum second, and HandleCommandMouseDown takes
/// MouseButtonEnum and ShiftStateEnum. None of these enums has named members, so values come from
/// casts, for example (ShiftStateEnum)1.
/// </summary>
internal enum DragStateEnum { }
internal struct Edge { }
internal struct EllipseFull { }
internal struct EllipticalArc { }
internal enum EnvironmentStateEnum { }
internal enum EventTimingEnum { }
internal struct ExportLayoutHandle { }
namespace FW
{
	/// <summary>
	/// FW.CBaseCommand* is taken by DisposeBaseCommand, ExecuteBaseCommand, GetBaseCommandResult,
	/// GetCommandHost, RunBaseCommand, puc, pue, qfl and qpv, which takes two. These structs share
	/// the FW namespace with FWUtils, so code in FW can name them without qualification.
	/// </summary>
	internal struct CBaseCommand { }
	/// <summary>
	/// HandleCommandMouseDown and ResetMouseTarget take FW.CCommandMouse*. ResetMouseTarget pairs
	/// it with a long, so a pointer-valued second argument would go across as (long)p.
	/// </summary>
	internal struct CCommandMouse { }
	internal struct IDesignApplication { }
}
namespace Factory
{
	// One copy for both halves: Module1 uses the type, the data classes (CFactoryDeleteData.cs, ...) these members.
	internal enum DataObjectTypeEnum { FactoryAddSolidFloorData, FactoryBOMAssetControlData, FactoryBOMData, FactoryConvertData, FactoryCreateSubLayoutData, FactoryDWGUnderlayData, FactoryDeleteData }
}
internal struct FamilyHandle { }
internal struct GeneralOptions { }
internal struct GraphicsNode { }
internal struct HandleVectorAllocator { }
internal struct HandleVectorBase { }
/// <summary>
/// The single member is 0. obf and qqx take a HandlingCodeEnum*, so the callee can store any int
/// there, including values with no name in this enum. A test against kEventNotHandled checks for 0
/// only.
/// </summary>
internal enum HandlingCodeEnum { kEventNotHandled }
internal struct IAddInApplication { }
/// <summary>
/// This type is named like the COM interface but declared as a struct. IDispatch* in
/// CompareDispatchPointers and ljm is therefore a raw address: the runtime does no COM marshalling,
/// AddRef or Release when it crosses.
/// </summary>
internal struct IDispatch { }
namespace ITS
{
	namespace CG
	{
		/// <summary>
		/// DisposeSharedNode takes ITS.CG.CGiSharedNode*. The ITS namespace also holds the CXMLNode
		/// class used by the job-data code, so this type is written with its CG segment to keep the
		/// two apart.
		/// </summary>
		internal struct CGiSharedNode { }
	}
	namespace UI
	{
		/// <summary>
		/// DoTabCommandDataExchange and ExchangeTabCommandDialogData have the same signature,
		/// (ITS.UI.CUITabCommandDialog*, CDataExchange*). The compiler cannot catch a call made to
		/// the wrong one of the two.
		/// </summary>
		internal struct CUITabCommandDialog { }
		/// <summary>
		/// The default numbering gives AlignDialog = 0, eNew = 1, eOpenTemplate = 2 and eSaveAs =
		/// 3. Inserting a member before eSaveAs would move it to 4.
		/// </summary>
		internal enum ControlsEnum { AlignDialog, eNew, eOpenTemplate, eSaveAs }
	}
}
internal struct IUtilApplicationEventsHandler { }
internal struct IUtilCameraEventsHandler { }
internal struct IUtilDocumentEventsHandler { }
internal struct IUtilFileAccessEventsHandler { }
internal struct IUtilFileDialogEventsHandler { }
internal struct IUtilMiniToolbarEventsHandler { }
internal struct IUtilModelingEventsHandler { }
internal struct IUtilRepresentationEventsHandler { }
internal struct IUtilTransactionEventsHandler { }
internal struct IUtilUserInputEventsHandler { }
internal struct IUtilUserInterfaceEventsHandler { }
internal struct ImportAssetPropertiesHandle { }
internal struct ImportLayoutHandle { }
internal struct LandingSurfaceMapConstIterator { }
internal struct LandingSurfaceMapIterator { }
internal struct LevelOfDetailRepresentation { }
internal struct Line { }
internal struct LineGraphics { }
internal struct LineSegment { }
internal struct LineSegment2d { }
internal struct ListConstIterator { }
internal struct LocatorConstIterator { }
internal struct LocatorIterator { }
/// <summary>
/// ComputeConnectorMatrix takes a Matrix** third. The caller passes &amp;m, where m is a local
/// Matrix*, so the callee can store an address into m; m should start as null so that its value
/// afterwards can be checked.
/// </summary>
internal struct Matrix { }
internal struct MeshEdge { }
internal struct MiniToolbarValueEditorObject { }
internal struct ModelingSettings { }
internal enum MouseButtonEnum { }
/// <summary>
/// NameValueMap* appears in ExecuteImportContent, kyq, obf and qqx. In ExecuteImportContent and kyq
/// it comes first, and in obf and qqx it comes after the geometry or timing arguments.
/// </summary>
internal struct NameValueMap { }
/// <summary>
/// Each NativeRecord type is empty, so sizeof is 1 and p + 1 moves one byte. Several are passed
/// with a uint: DestroyBlock with 102, DestroyNativeRecord with 120, DestroyRefreshRecord with 057,
/// ReleaseGuHandle with 013 and kxl with 121. With int n = -1 in the default unchecked context,
/// (uint)n is 4294967295.
/// </summary>
internal struct NativeRecord007 { }
internal struct NativeRecord008 { }
internal struct NativeRecord011 { }
internal struct NativeRecord012 { }
internal struct NativeRecord013 { }
internal struct NativeRecord015 { }
internal struct NativeRecord016 { }
internal struct NativeRecord017 { }
internal struct NativeRecord018 { }
internal struct NativeRecord019 { }
internal struct NativeRecord022 { }
internal struct NativeRecord024 { }
internal struct NativeRecord026 { }
internal struct NativeRecord028 { }
internal struct NativeRecord029 { }
internal struct NativeRecord031 { }
internal struct NativeRecord033 { }
internal struct NativeRecord036 { }
internal struct NativeRecord037 { }
internal struct NativeRecord038 { }
internal struct NativeRecord040 { }
internal struct NativeRecord042 { }
internal struct NativeRecord044 { }
internal struct NativeRecord045 { }
internal struct NativeRecord047 { }
internal struct NativeRecord048 { }
internal struct NativeRecord051 { }
internal struct NativeRecord054 { }
internal struct NativeRecord057 { }
internal struct NativeRecord058 { }
internal struct NativeRecord059 { }
internal struct NativeRecord060 { }
internal struct NativeRecord061 { }
internal struct NativeRecord063 { }
internal struct NativeRecord073 { }
internal struct NativeRecord075 { }
internal struct NativeRecord077 { }
internal struct NativeRecord078 { }
internal struct NativeRecord084 { }
internal struct NativeRecord085 { }
internal struct NativeRecord086 { }
internal struct NativeRecord087 { }
internal struct NativeRecord088 { }
internal struct NativeRecord089 { }
internal struct NativeRecord092 { }
internal struct NativeRecord093 { }
internal struct NativeRecord094 { }
internal struct NativeRecord095 { }
internal struct NativeRecord097 { }
internal struct NativeRecord098 { }
internal struct NativeRecord101 { }
internal struct NativeRecord102 { }
internal struct NativeRecord103 { }
internal struct NativeRecord106 { }
internal struct NativeRecord107 { }
internal struct NativeRecord112 { }
internal struct NativeRecord113 { }
internal struct NativeRecord114 { }
internal struct NativeRecord115 { }
internal struct NativeRecord120 { }
internal struct NativeRecord121 { }
internal struct NativeRecord124 { }
internal struct NativeRecord125 { }
internal struct NativeRecord126 { }
internal struct NativeRecord127 { }
internal struct NativeRecord131 { }
internal struct NativeRecord135 { }
internal struct NativeRecord137 { }
internal struct NativeRecord139 { }
/// <summary>
/// DestroyNodeArrayBase takes NodeArrayBase*. Because the struct is empty, the pointer is the only
/// thing that identifies the object to the callee.
/// </summary>
internal struct NodeArrayBase { }
internal struct ObjectCollection { }
internal struct ObjectsEnumerator { }
internal enum OperationModeEnum { }
internal struct Parameter { }
internal struct PartFeature { }
internal struct Plane { }
/// <summary>
/// Point, Point2d and View are taken by pointer in both HandleCommandMouseDown and obf, in that
/// order. A caller with a managed value must first get a fixed address for it.
/// </summary>
internal struct Point { }
internal struct Point2d { }
internal struct PointGraphics { }
internal struct Polyline3d { }
internal struct PositionalRepresentation { }
internal struct RefreshAssetsHandle { }
internal struct ReplaceWithAssetHandle { }
internal struct ResultHandle { }
internal struct SafeArrayHandle { }
internal enum SelectionDeviceEnum { }
internal struct SendToNavisworksHandle { }
internal struct SettingsPageVectorBase { }
internal enum ShiftStateEnum { }
internal struct SketchLine { }
internal struct SnapConnectionList { }
internal struct SnapConnectionNode { }
internal struct SnapConnectionNodeAllocator { }
internal struct SnapInfo { }
/// <summary>
/// GetStringBuffer returns void* and IsStringEmpty returns bool, and both take StringBase*. This
/// top-level StringBase is a different type from ATL.SimpleStringBase, which GetStringData takes.
/// </summary>
internal struct StringBase { }
internal struct SurfaceInfoAllocator { }
internal struct SurfaceInfoConstructor { }
internal struct SurfaceInfoVectorBase { }
internal enum TimingEnum { }
/// <summary>
/// GlobalFunction.IsTransactionEnded takes Transaction*, so this empty struct is the type used
/// there. TransactionManager and TransactionsEnumerator beside it are separate types.
/// </summary>
internal struct Transaction { }
internal struct TransactionManager { }
internal struct TransactionsEnumerator { }
internal struct ValueConstIterator { }
internal struct ValueTree { }
internal struct ValueTreeNode { }
internal struct ValueTreeNodeAllocator { }
internal struct View { }
internal struct WorkAxis { }
/// <summary>
/// Data_t is nested, and a nested type adds no storage to its container. So sizeof(_bstr_t) is 1
/// while sizeof(_bstr_t.Data_t) is 24. GetBstrLength takes the outer _bstr_t*, whereas ioy takes
/// and returns _bstr_t.Data_t*, and the two pointers do not convert into each other without a cast.
/// </summary>
internal struct _bstr_t
{
	[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct Data_t { }
}
/// <summary>
/// AssignVariant takes a _variant_t* after a NativeRecord078*. VariantInit takes tagVARIANT*, a
/// separate type, so a _variant_t* passes to VariantInit only through a cast.
/// </summary>
internal struct _variant_t { }
/// <summary>
/// By declaration order, ConnectPoint = 0, DwgUnderlay = 1, FloorSketch = 2, Grid = 3, MoveOnFloor
/// = 4, MoveOnSurface = 5, PointCloud = 6, TrailLine = 7, VertexEdge = 8 and kSnapModeLocators = 9.
/// DisableSnap, EnableSnap, IsSnapEnabled and IsSetToSnapType receive these ints, so inserting a
/// member shifts every later value by one.
/// </summary>
internal enum eSnapType { ConnectPoint, DwgUnderlay, FloorSketch, Grid, MoveOnFloor, MoveOnSurface, PointCloud, TrailLine, VertexEdge, kSnapModeLocators }
namespace msclr
{
	internal struct ExportLayoutAutoRoot { }
	internal struct ImportAssetPropertiesAutoRoot { }
	internal struct ImportLayoutAutoRoot { }
	internal struct RefreshAssetsAutoRoot { }
	internal struct ReplaceWithAssetAutoRoot { }
	internal struct ke { }
	internal struct qj { }
	internal struct so { }
	internal struct sq { }
	internal struct tb { }
	internal struct td { }
}
internal struct sp { }
namespace std
{
	/// <summary>
	/// The std types are C# types of this assembly, named from Module1 with the std. prefix, for
	/// example std.Block110Size24* for ConstructItem and DestroyItemStorage. Being inside namespace
	/// std, they never clash with the top-level Block types.
	/// </summary>
	internal struct AceArray { }
	internal struct AceBufferOwner { }
	internal struct AceNode { }
	internal struct AceTarget { }
	internal struct Block02Size8 { }
	internal struct Block05Size8 { }
	internal struct Block07Size8 { }
	internal struct Block102Size24 { }
	internal struct Block103Size24 { }
	internal struct Block104Size24 { }
	internal struct Block106Size24 { }
	internal struct Block107Size24 { }
	internal struct Block109Size24 { }
	internal struct Block110Size24 { }
	internal struct Block111Size24 { }
	internal struct Block112Size24 { }
	internal struct Block113Size24 { }
	internal struct Block114Size24 { }
	internal struct Block11Size8 { }
	internal struct Block13Size8 { }
	internal struct Block14Size8 { }
	internal struct Block16Size8 { }
	internal struct Block17Size8 { }
	internal struct Block20Size8 { }
	internal struct Block21Size8 { }
	internal struct Block24Size8 { }
	internal struct Block26Size8 { }
	internal struct Block27Size8 { }
	internal struct Block30Size8 { }
	internal struct Block31Size8 { }
	internal struct Block34Size16 { }
	internal struct Block35Size16 { }
	/// <summary>
	/// MoveItems takes three std.Block82Size16* and returns one, and DestroyItems takes two; both
	/// also take a std.ItemAllocator*. Since sizeof is 1, p1 - p0 between two such pointers is a
	/// long count of bytes.
	/// </summary>
	internal struct Block82Size16 { }
	internal struct Block86Size8 { }
	internal struct Block87Size8 { }
	internal struct Block92Size24 { }
	internal struct Block94Size24 { }
	internal struct Block96Size24 { }
	internal struct Block98Size24 { }
	internal struct Block99Size24 { }
	internal struct BlockArray { }
	internal struct BlockHandleSource { }
	internal struct BlockHandleTarget { }
	internal struct BlockSource { }
	internal struct Buffer24Allocator { }
	internal struct Buffer24Holder { }
	internal struct Buffer24Node { }
	internal struct Buffer32Allocator { }
	internal struct Buffer32Holder { }
	internal struct Buffer32Node { }
	internal struct Buffer48Allocator { }
	internal struct Buffer48Holder { }
	internal struct Buffer48Node { }
	internal struct BufferOwner { }
	internal struct ButtonAllocator { }
	internal struct ButtonAllocatorHelper { }
	internal struct ButtonVectorPair { }
	internal struct ComponentAllocator { }
	internal struct ComponentAllocatorWrapper { }
	internal struct ComponentPointerPair { }
	internal struct HandleSource { }
	internal struct HandleTarget { }
	internal struct IndexAllocator { }
	internal struct IndexConstructor { }
	internal struct IndexVectorStorage { }
	internal struct ItemAllocator { }
	internal struct ItemAllocatorWrapper { }
	internal struct ItemListAllocator { }
	internal struct ItemListAllocatorWrapper { }
	internal struct ItemListConstructor { }
	internal struct LinkList { }
	internal struct LinkListConstIterator { }
	internal struct LinkListIterator { }
	internal struct LinkListNode { }
	internal struct LinkNodeAllocator { }
	internal struct LinkNodeAllocatorWrapper { }
	internal struct LinkReference { }
	internal struct ListIteratorHolder { }
	internal struct ListIteratorValue { }
	internal struct NodeReference { }
	internal struct NodeReferenceAlt { }
	internal struct NodeVectorStorage { }
	internal struct OccurrencePointerAllocator { }
	internal struct OccurrenceVectorStorage { }
	internal struct PageRef { }
	internal struct PageRefSource { }
	internal struct RecordAllocator { }
	internal struct RecordAllocatorWrapper { }
	internal struct RefreshAllocator { }
	internal struct RefreshAllocatorWrapper { }
	internal struct RefreshPointerPair { }
	internal struct SetTree { }
	internal struct SnapPointerAllocator { }
	internal struct SnapPointerConstructor { }
	internal struct SnapVectorStorage { }
	internal struct StringHandleAllocator { }
	internal struct StringHandleAllocatorBase { }
	internal struct StringHandleVectorStorage { }
	internal struct StringReference { }
	internal struct TreeReference { }
	internal struct ValueSource { }
	internal struct ValueTarget { }
	internal struct WireNodeArray { }
	internal struct WireNodeIteratorSource { }
	internal struct WireNodeSource { }
	internal struct _Nil { }
	internal struct _Ref_count_base { }
	internal struct bm { }
	internal struct bn
	{
		internal struct _Bxty { }
	}
	internal struct jq { }
	internal struct ma { }
	internal struct qg { }
	internal struct qo { }
	internal struct qp { }
	internal struct ts { }
	internal struct tu { }
	internal struct tz { }
	internal struct ua { }
	internal struct uc { }
	internal struct ud { }
	internal struct ue { }
	internal struct uj { }
	internal struct x { }
}
internal struct tagHELPINFO { }
internal struct tagMSG { }
internal struct tagNMHDR { }
internal struct tagSAFEARRAY { }
/// <summary>
/// VariantInit takes tagVARIANT*, and qqx takes tagSAFEARRAY* as its third parameter. Neither
/// struct has fields, so any memory behind these pointers is laid out and owned outside the managed
/// code.
/// </summary>
internal struct tagVARIANT { }
internal struct tc { }
internal struct tf { }
internal struct tl { }
internal struct tm { }
internal struct tn { }
internal struct to { }
internal struct tp { }
internal struct tq { }
internal struct type_info { }

internal sealed partial class Module1
{
	/// <summary>
	/// Each static field of Module1 exists once per application domain and is shared by all
	/// callers. Until assigned, an int reads 0, a bool false, a pointer null and an enum its 0
	/// member, and reads and writes carry no locking of their own. So a *CommandKey, *Result or
	/// *RequestId of 0 cannot be told apart from one never set.
	/// </summary>
	internal static int AddDwgUnderlayCommandKey;
	internal static int AddDwgUnderlayFromVaultCommandKey;
	/// <summary>
	/// The *DataId int fields are declared beside a *DataType field of Factory.DataObjectTypeEnum,
	/// and the pair here is AlignDataId and AlignDataType. Both start at 0.
	/// </summary>
	internal static int AlignDataId;
	/// <summary>
	/// Factory.DataObjectTypeEnum has default numbering, from FactoryAddSolidFloorData = 0 to
	/// FactoryDeleteData = 6. So this field, and every other DataObjectTypeEnum field here, reads
	/// FactoryAddSolidFloorData until assigned. A comparison against that member cannot tell an
	/// unset field from one set to it.
	/// </summary>
	internal static Factory.DataObjectTypeEnum AlignDataType;
	internal static int AnnotationsSearchCommandKey;
	/// <summary>
	/// The *CmdResult and *Result ints start at 0, so a check like AssetBrowserCmdResult != 0 is
	/// false both before any assignment and after one that stores 0.
	/// </summary>
	internal static int AssetBrowserCmdResult;
	internal static int AssetChainBuilderCommandKey;
	internal static int AssetPreviewCmdResult;
	internal static int BaseContentCmdResult;
	internal static int BomAssetControlCommandKey;
	internal static int ChangeAssetMemberCommandKey;
	internal static int ConnectDataObjectId;
	internal static Factory.DataObjectTypeEnum ConnectDataObjectType;
	internal static int ConnectorLinkCommandKey;
	internal static int ContextMenuHelpCommandKey;
	internal static int ConvertFactoryCommandKey;
	internal static int CreateSolidFloorCommandKey;
	internal static int CreateSubLayoutCommandKey;
	/// <summary>
	/// ConstraintOptionsType is an empty struct, so this field holds no state at all. Every value,
	/// including default(ConstraintOptionsType), is indistinguishable from every other, and
	/// assigning it changes nothing observable.
	/// </summary>
	internal static ConstraintOptionsType DefaultConstraintOptions;
	internal static int DragConnPointDataId;
	internal static Factory.DataObjectTypeEnum DragConnPointDataType;
	internal static int EditFloorDataId;
	internal static Factory.DataObjectTypeEnum EditFloorDataType;
	internal static int ElevateFloorResult;
	internal static int ExportLayoutCommandKey;
	internal static int ExportLayoutDataId;
	internal static Factory.DataObjectTypeEnum ExportLayoutDataType;
	internal static int ExposeConnectorCommandKey;
	internal static int FactoryAboutCommandKey;
	internal static int FactoryBomCommandKey;
	internal static int FactoryDeleteCommandKey;
	internal static int FactoryOptionsCommandKey;
	internal static int FindInLibraryCommandKey;
	internal static int GridSettingDataId;
	internal static Factory.DataObjectTypeEnum GridSettingDataType;
	internal static int HelpCmdResult;
	internal static int ImportAssetPropertiesCommandKey;
	internal static int ImportAssetPropertiesDataId;
	internal static Factory.DataObjectTypeEnum ImportAssetPropertiesDataType;
	internal static int ImportContentCmdResult;
	internal static int ImportDwgSolidCmdResult;
	internal static int ImportDwgSolidFromVaultResult;
	internal static int ImportFromVaultCmdResult;
	internal static int ImportLayoutCommandKey;
	internal static int ImportLayoutDataId;
	internal static Factory.DataObjectTypeEnum ImportLayoutDataType;
	internal static int InferConnectionsCommandKey;
	internal static int InferConnectionsDataId;
	internal static Factory.DataObjectTypeEnum InferConnectionsDataType;
	internal static int InsertModelFromVaultResult;
	internal static int LandingSurfaceDataId;
	internal static Factory.DataObjectTypeEnum LandingSurfaceDataType;
	internal static int LaunchPaCmdResult;
	internal static int LayerManagerCommandKey;
	internal static int LayoutBrowserCmdResult;
	internal static int ManageConnectorLinksDataId;
	internal static Factory.DataObjectTypeEnum ManageConnectorLinksDataType;
	internal static int ModelAsAsmCmdResult;
	internal static int ModelAsPartCmdResult;
	internal static int MoveOnFloorSettingResult;
	internal static int MoveOnSurfaceSettingResult;
	internal static int MultipleDragDataId;
	internal static Factory.DataObjectTypeEnum MultipleDragDataType;
	internal static int NewLayoutCmdResult;
	internal static int OpenNoDirtyDataId;
	internal static Factory.DataObjectTypeEnum OpenNoDirtyDataType;
	internal static int PlaceAssetChainDataId;
	internal static Factory.DataObjectTypeEnum PlaceAssetChainDataType;
	internal static int PlaceDataId;
	internal static Factory.DataObjectTypeEnum PlaceDataType;
	internal static int PreferencesCmdResult;
	internal static int PreferencesDataId;
	internal static Factory.DataObjectTypeEnum PreferencesDataType;
	internal static int PropertiesCmdResult;
	internal static int PropertiesMeasureCmdResult;
	internal static int RePublishCmdResult;
	internal static int RefreshAssetsDataId;
	internal static Factory.DataObjectTypeEnum RefreshAssetsDataType;
	internal static int ReplaceWithAssetDataId;
	internal static Factory.DataObjectTypeEnum ReplaceWithAssetDataType;
	internal static int RepositionDataId;
	internal static Factory.DataObjectTypeEnum RepositionDataType;
	internal static int ResetBomDataId;
	internal static Factory.DataObjectTypeEnum ResetBomDataType;
	internal static int ResizeFloorResult;
	internal static int SelectSameAssetCommandKey;
	internal static int SelectSameConfigurationCommandKey;
	internal static int SendFeedbackCmdResult;
	internal static int SendToAutoCadDataId;
	internal static Factory.DataObjectTypeEnum SendToAutoCadDataType;
	internal static int SnapToConnectPointResult;
	internal static int SnapToDwgUnderlayResult;
	internal static int SnapToFloorSketchResult;
	internal static int SnapToGridResult;
	internal static int SnapToPointCloudResult;
	internal static int SnapToTrailLineResult;
	internal static int SnapToVertexEdgeResult;
	/// <summary>
	/// UndoRedoFlag is a shared static bool that starts false. A value set in one place stays
	/// visible to all later readers until something resets it.
	/// </summary>
	internal static bool UndoRedoFlag;
	internal static int WhatsNewCmdResult;
	internal static int addDwgUnderlayRequestId;
	internal static int addSolidFloorRequestId;
	internal static int alignCmdId;
	internal static int alignRequestId;
	internal static int applyLayerColorId;
	internal static int bomAssetControlRequestId;
	/// <summary>
	/// These untyped static pointers start as null. The garbage collector does not track what they
	/// address, so the memory behind each must stay valid for as long as it is read. C# allows no
	/// arithmetic or dereference on void*, so each needs a cast to a typed pointer first.
	/// </summary>
	internal unsafe static void* bph;
	internal unsafe static void* bpm;
	internal unsafe static void* bqj;
	internal unsafe static void* bqy;
	internal unsafe static void* bsa;
	internal unsafe static void* bzb;
	internal unsafe static void* cae;
	internal unsafe static void* cav;
	internal unsafe static void* cbp;
	internal unsafe static void* cdn;
	internal unsafe static void* cfq;
	internal unsafe static void* cgr;
	internal static int changeIAssetMemberRequestId;
	internal unsafe static void* che;
	internal unsafe static void* chu;
	internal unsafe static void* cij;
	internal unsafe static void* cja;
	internal unsafe static void* ckb;
	internal unsafe static void* cke;
	internal unsafe static void* cla;
	internal unsafe static void* clp;
	internal unsafe static void* cmp;
	internal unsafe static void* cmq;
	internal unsafe static void* cnl;
	internal unsafe static void* cob;
	internal static int connectRequestId;
	internal static int connectorLinkMgrRequestId;
	internal static int convertFactoryRequestId;
	/// <summary>
	/// These ints have no initializer and read 0 until assigned, like the named int fields around
	/// them.
	/// </summary>
	internal static int cot;
	internal static int cpm;
	internal static int createSubLayoutRequestId;
	internal static int cto;
	internal static int cuu;
	internal static int cux;
	internal static int cvo;
	internal static int cwh;
	internal static int cwy;
	internal static int daf;
	internal static int dci;
	internal static int dcx;
	internal static int ddn;
	internal static int defineLandingSurfaceCmdId;
	internal static int dej;
	internal static int dfs;
	internal static int dha;
	internal static int dhs;
	/// <summary>
	/// dht has the type Factory.DataObjectTypeEnum, like the *DataType fields, so it reads
	/// FactoryAddSolidFloorData (0) until assigned.
	/// </summary>
	internal static Factory.DataObjectTypeEnum dht;
	internal static int dig;
	/// <summary>
	/// This long run of untyped static pointers follows the same rules as the group above: each is
	/// null at first, untracked by the garbage collector, and usable only after a cast to a typed
	/// pointer.
	/// </summary>
	internal unsafe static void* dxl;
	internal unsafe static void* dxm;
	internal unsafe static void* dxn;
	internal unsafe static void* dxo;
	internal unsafe static void* dxp;
	internal unsafe static void* dxq;
	internal unsafe static void* dxr;
	internal unsafe static void* dxs;
	internal unsafe static void* dxt;
	internal unsafe static void* dxu;
	internal unsafe static void* dxv;
	internal unsafe static void* dxw;
	internal unsafe static void* dxx;
	internal unsafe static void* dxy;
	internal unsafe static void* dxz;
	internal unsafe static void* dya;
	internal unsafe static void* dyb;
	internal unsafe static void* dyc;
	internal unsafe static void* dyd;
	internal unsafe static void* dye;
	internal unsafe static void* dyf;
	internal unsafe static void* dyg;
	internal unsafe static void* dyh;
	internal unsafe static void* dyi;
	internal unsafe static void* dyj;
	internal unsafe static void* dyk;
	internal unsafe static void* dyl;
	internal unsafe static void* dym;
	internal unsafe static void* dyn;
	internal unsafe static void* dyo;
	internal unsafe static void* dyp;
	internal unsafe static void* dyq;
	internal unsafe static void* dyr;
	internal unsafe static void* dys;
	internal unsafe static void* dyt;
	internal unsafe static void* dyu;
	internal unsafe static void* dyv;
	internal unsafe static void* dyw;
	internal unsafe static void* dyx;
	internal unsafe static void* dyy;
	internal unsafe static void* dyz;
	internal unsafe static void* dza;
	internal unsafe static void* dzb;
	internal unsafe static void* dzc;
	internal unsafe static void* dzd;
	internal unsafe static void* dze;
	internal unsafe static void* dzf;
	internal unsafe static void* dzg;
	internal unsafe static void* dzh;
	internal unsafe static void* dzi;
	internal unsafe static void* dzj;
	internal unsafe static void* dzk;
	internal unsafe static void* dzl;
	internal unsafe static void* dzm;
	internal unsafe static void* dzn;
	internal unsafe static void* dzo;
	internal unsafe static void* dzp;
	internal unsafe static void* dzq;
	internal unsafe static void* dzr;
	internal unsafe static void* dzs;
	internal unsafe static void* dzt;
	internal unsafe static void* dzu;
	internal unsafe static void* dzv;
	internal unsafe static void* dzw;
	internal unsafe static void* dzx;
	internal unsafe static void* dzy;
	internal unsafe static void* dzz;
	internal unsafe static void* eaa;
	internal unsafe static void* eab;
	internal unsafe static void* eac;
	internal unsafe static void* ead;
	internal unsafe static void* eae;
	internal unsafe static void* eaf;
	internal unsafe static void* eag;
	internal unsafe static void* eah;
	internal unsafe static void* eai;
	internal unsafe static void* eaj;
	internal unsafe static void* eak;
	internal unsafe static void* eal;
	internal unsafe static void* eam;
	internal unsafe static void* ean;
	internal unsafe static void* eao;
	internal unsafe static void* eap;
	internal unsafe static void* eaq;
	internal unsafe static void* ear;
	internal unsafe static void* eas;
	internal unsafe static void* eat;
	internal unsafe static void* eau;
	internal unsafe static void* eav;
	internal unsafe static void* eaw;
	internal unsafe static void* eax;
	internal unsafe static void* eay;
	internal unsafe static void* eaz;
	internal unsafe static void* eba;
	internal unsafe static void* ebb;
	internal unsafe static void* ebc;
	internal unsafe static void* ebd;
	internal unsafe static void* ebe;
	internal unsafe static void* ebf;
	internal unsafe static void* ebg;
	internal unsafe static void* ebh;
	internal unsafe static void* ebi;
	internal unsafe static void* ebj;
	internal unsafe static void* ebk;
	internal unsafe static void* ebl;
	internal unsafe static void* ebm;
	internal unsafe static void* ebn;
	internal unsafe static void* ebo;
	internal unsafe static void* ebp;
	internal unsafe static void* ebq;
	internal unsafe static void* ebr;
	internal unsafe static void* ebs;
	internal unsafe static void* ebt;
	internal unsafe static void* ebu;
	internal unsafe static void* ebv;
	internal unsafe static void* ebw;
	internal unsafe static void* ebx;
	internal unsafe static void* eby;
	internal unsafe static void* ebz;
	internal unsafe static void* eca;
	internal unsafe static void* ecb;
	internal unsafe static void* ecc;
	internal unsafe static void* ecd;
	internal unsafe static void* ece;
	internal static int elevateFloorRequestId;
	internal static int exportAssetPropertiesRequestId;
	internal static int exportLayoutRequestId;
	internal static int exposeConnectorRequestId;
	internal static int factoryBomRequestId;
	internal static int factoryDeleteRequestId;
	internal static int factoryDragConnPointCmdId;
	internal static int factoryDragConnPointRequestId;
	internal static int factoryMultipleDragCmdId;
	internal static int factoryMultipleDragRequestId;
	internal static int factoryPlaceAssetRequestId;
	internal static int factoryPlaceRequestId;
	internal static int factoryPreferencesRequestId;
	/// <summary>
	/// This further run of void* statics, through gca, and the separate gmt, got, gsc and gsp
	/// below, are null until assigned, and each needs a typed-pointer cast before use.
	/// </summary>
	internal unsafe static void* fyw;
	internal unsafe static void* fyy;
	internal unsafe static void* fza;
	internal unsafe static void* fzc;
	internal unsafe static void* fze;
	internal unsafe static void* fzg;
	internal unsafe static void* fzi;
	internal unsafe static void* fzk;
	internal unsafe static void* fzm;
	internal unsafe static void* fzo;
	internal unsafe static void* fzq;
	internal unsafe static void* fzs;
	internal unsafe static void* fzu;
	internal unsafe static void* fzw;
	internal unsafe static void* fzy;
	internal unsafe static void* gaa;
	internal unsafe static void* gac;
	internal unsafe static void* gae;
	internal unsafe static void* gag;
	internal unsafe static void* gai;
	internal unsafe static void* gak;
	internal unsafe static void* gam;
	internal unsafe static void* gao;
	internal unsafe static void* gaq;
	internal unsafe static void* gas;
	internal unsafe static void* gau;
	internal unsafe static void* gaw;
	internal unsafe static void* gay;
	internal unsafe static void* gba;
	internal unsafe static void* gbc;
	internal unsafe static void* gbe;
	internal unsafe static void* gbg;
	internal unsafe static void* gbi;
	internal unsafe static void* gbk;
	internal unsafe static void* gbm;
	internal unsafe static void* gbo;
	internal unsafe static void* gbq;
	internal unsafe static void* gbs;
	internal unsafe static void* gbu;
	internal unsafe static void* gbw;
	internal unsafe static void* gby;
	internal unsafe static void* gca;
	internal unsafe static void* gmt;
	internal unsafe static void* got;
	internal static int gridSettingRequestId;
	internal unsafe static void* gsc;
	internal unsafe static void* gsp;
	internal unsafe static void* hah;
	internal unsafe static void* hax;
	internal unsafe static void* hbn;
	internal unsafe static void* hfz;
	internal unsafe static void* hie;
	internal unsafe static void* hif;
	internal unsafe static void* hmf;
	internal unsafe static void* hmi;
	internal unsafe static void* hml;
	internal unsafe static void* hmo;
	internal unsafe static void* hmr;
	internal unsafe static void* hmu;
	internal unsafe static void* hmx;
	internal unsafe static void* hna;
	internal unsafe static void* hqp;
	internal unsafe static void* hqt;
	internal unsafe static void* hqw;
	internal unsafe static void* hqz;
	internal unsafe static void* hrc;
	internal unsafe static void* hrg;
	internal unsafe static void* hrk;
	internal unsafe static void* htp;
	internal unsafe static void* hwd;
	internal unsafe static void* hzn;
	internal unsafe static void* hzq;
	internal unsafe static void* hzt;
	internal unsafe static void* hzw;
	internal unsafe static void* hzz;
	internal unsafe static void* iac;
	internal unsafe static void* iaf;
	internal unsafe static void* iai;
	internal unsafe static void* ial;
	internal static int importAssetPropertiesRequestId;
	internal static int importLayoutRequestId;
	internal static int inferConnectionsRequestId;
	internal static int insertModelCmdType;
	internal static int landingSurfaceRequestId;
	internal static int layerManagerRequestId;
	/// <summary>
	/// listRangeEnd and listRangeStart are raw pointers. Arithmetic on void* is not allowed in C#,
	/// so the distance between them is taken as (byte*)listRangeEnd - (byte*)listRangeStart. That
	/// gives a long count of bytes, for example 48 when they lie 48 bytes apart.
	/// </summary>
	internal unsafe static void* listRangeEnd;
	internal unsafe static void* listRangeStart;
	internal static int migrationRequestId;
	internal static int openNoDirtyRequestId;
	internal static int placeAssetChainRequestId;
	internal static int placeAssetCmdType;
	internal static int placeGroupRequestId;
	internal static int realViewIndicatorRequestId;
	internal static int realViewLabelRequestId;
	internal static int refreshAssetsRequestId;
	internal static int replaceWithAssetRequestId;
	internal static int repositionRequestId;
	internal static int resetBomRequestId;
	internal static int resizeFloorRequestId;
	internal static int sendToAutoCadRequestId;
	internal static int setCurrentLayerRequestId;
	internal static int setLayerVisibilityRequestId;
	internal static int setOccurrenceLayerRequestId;
	/// <summary>
	/// textIsNumeric is a shared static bool that starts false. It keeps its last value across
	/// calls until something assigns it again.
	/// </summary>
	internal static bool textIsNumeric;

	/// <summary>
	/// Every extern here carries the same attributes. Cdecl makes the caller remove the arguments;
	/// it matters on 32-bit x86, and the runtime ignores it on x64. SetLastError = true makes the
	/// runtime save the thread's last Win32 error right after the call, for
	/// Marshal.GetLastWin32Error. SuppressUnmanagedCodeSecurity drops the security stack walk at
	/// each call on .NET Framework. ActivateSubItem and ActivateSubItemAlt share the signature
	/// (CLayerListCtrl*, int, int) and differ only by name.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ActivateSubItem(CLayerListCtrl* p0, int p1, int p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ActivateSubItemAlt(CLayerListCtrl* p0, int p1, int p2);
	/// <summary>
	/// Both parameters are 64-bit signed integers, so a pointer-valued argument is passed as
	/// (long)p and an int widens without a cast. The void* result needs a cast before it can be
	/// dereferenced.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* AfxFindResourceHandle(long p0, long p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void AfxThrowInvalidArgException();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void AfxThrowMemoryException();
	/// <summary>
	/// By default bool marshals as a 4-byte Win32 BOOL: true goes over as 1 and false as 0, and a
	/// returned bool is true for any nonzero value. The same rule holds for every bool parameter
	/// and return in this class. The first two pointers here are of distinct types.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ApplyDefaultTemplatesSettings(CDefaultTemplatesPage* p0, CDefaultTemplatesSettings* p1, bool p2);
	/// <summary>
	/// AssignVariant takes a NativeRecord078* and a _variant_t* and returns an int. HasValueHandle
	/// and ipj also take NativeRecord078*, so one pointer of that type can go to all three without
	/// a cast.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int AssignVariant(NativeRecord078* p0, _variant_t* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int AttachGdiObject(CGdiObject* p0, void* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CallDialogBase(CDialog* p0);
	/// <summary>
	/// The buffer is typed ushort*, which is 16 bits per unit like C# char. A char* from fixed
	/// (char* c = s) converts to it by an explicit cast, and the uint count accepts any
	/// non-negative int only with a cast from a variable.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CharUpperBuffW(ushort* p0, uint p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ClearFieldStorage(std.Block103Size24* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ClearSnapPreview(CCommandSnap* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ClearSnapSelection(CCommandSnap* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ClearStdIteratorCore(Block93Size24* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CommitPendingEdit(CLayerListCtrl* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CommitSnapPage(CSnapSettingsPage* p0);
	/// <summary>
	/// Both arguments are unsigned 64-bit integers rather than pointers, so an address goes across
	/// as (ulong)p, and a comparison of two pointers is made on those integer values.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern int CompareBstrData(ulong p0, ulong p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CompareDispatchPointers(NativeRecord040* p0, IDispatch* p1);
	/// <summary>
	/// The three long parameters take integers, or pointers cast with (long)p; the last two are
	/// plain void*. Any typed pointer converts to void* without a cast, so the compiler checks
	/// nothing about p3 and p4.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CompareListItemData(long p0, long p1, long p2, void* p3, void* p4);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CompleteDesignDocument(CFactoryDesignDocument* p0);
	/// <summary>
	/// The bool comes last, after the Matrix** out-slot, and bool is marshalled as a 4-byte value
	/// as described above. Both CConnectorInstance* arguments have the same type, so swapping them
	/// compiles.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ComputeConnectorMatrix(CConnectorInstance* p0, CConnectorInstance* p1, Matrix** p2, bool p3);
	/// <summary>
	/// Each Construct function whose name ends in Command or Cmd takes one pointer and returns the
	/// same pointer type. Each one ending in Data takes its struct and a Document* and returns the
	/// struct's pointer; ConstructEditFloorData also takes a bool. ConstructItem,
	/// ConstructLandingSurfaceInfoCopy and ConstructStringHandle instead take two pointers of one
	/// type and return nothing. For a sized type, sizeof fixes the block, for example 272 bytes
	/// here.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CAddDWGUnderlayCmd* ConstructAddDwgUnderlayCommand(CAddDWGUnderlayCmd* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CAddDWGUnderlayFromVaultCmd* ConstructAddDwgUnderlayFromVaultCommand(CAddDWGUnderlayFromVaultCmd* p0);
	/// <summary>
	/// The block behind this pointer is 432 bytes when sized with sizeof(CAlignCmd). A stackalloc
	/// of that size lives only until the calling method returns, so a pointer into it must not be
	/// kept in a static field.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CAlignCmd* ConstructAlignCmd(CAlignCmd* p0);
	/// <summary>
	/// ConstructAlignData pairs the align data with a Document*, for example the one
	/// GetActiveDocumentCore returns. CAlignData itself has no Size, so sizeof(CAlignData) is 1.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CAlignData* ConstructAlignData(CAlignData* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBomAssetControlCmd* ConstructBomAssetControlCommand(CBomAssetControlCmd* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CChangeIAssetMemberCmd* ConstructChangeAssetMemberCommand(CChangeIAssetMemberCmd* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFactoryConnectData* ConstructConnectData(CFactoryConnectData* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CConnectorLinkCmd* ConstructConnectorLinkCommand(CConnectorLinkCmd* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CConvertFactoryCmd* ConstructConvertFactoryCommand(CConvertFactoryCmd* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CDefineLandingSurfaceCmd* ConstructDefineLandingSurfaceCmd(CDefineLandingSurfaceCmd* p0);
	/// <summary>
	/// ConstructDeleteData follows the Data shape, taking its struct and a Document* and returning
	/// a CFactoryDeleteData*. The delete command struct, CFactoryDeleteCmd, goes to
	/// ConstructFactoryDeleteCommand instead.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFactoryDeleteData* ConstructDeleteData(CFactoryDeleteData* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFactoryDragConnPointData* ConstructDragConnPointData(CFactoryDragConnPointData* p0, Document* p1);
	/// <summary>
	/// ConstructEditFloorData is the only Construct...Data function with a third parameter, a bool.
	/// That bool crosses as a 4-byte value, 1 for true and 0 for false.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CEditFloorData* ConstructEditFloorData(CEditFloorData* p0, Document* p1, bool p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CElevateFloorCommand* ConstructElevateFloorCommand(CElevateFloorCommand* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CExposeConnectorCmd* ConstructExposeConnectorCommand(CExposeConnectorCmd* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFactoryDeleteCmd* ConstructFactoryDeleteCommand(CFactoryDeleteCmd* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFactoryDragConnPointCmd* ConstructFactoryDragConnPointCmd(CFactoryDragConnPointCmd* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFactoryMultipleDragCmd* ConstructFactoryMultipleDragCmd(CFactoryMultipleDragCmd* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CGridSettingData* ConstructGridSettingData(CGridSettingData* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CImportContentCmd* ConstructImportContentCmd(CImportContentCmd* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CImportContentFromVaultCmd* ConstructImportContentFromVaultCmd(CImportContentFromVaultCmd* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CImportDwgSolidFromVaultCmd* ConstructImportDwgSolidFromVaultCmd(CImportDwgSolidFromVaultCmd* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFactoryInsertModelFromVaultCmd* ConstructInsertModelFromVaultCmd(CFactoryInsertModelFromVaultCmd* p0);
	/// <summary>
	/// Both parameters are std.Block110Size24*, so the compiler cannot catch swapped arguments.
	/// DestroyItemStorage takes the same pointer type.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ConstructItem(std.Block110Size24* p0, std.Block110Size24* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CLandingSurfaceData* ConstructLandingSurfaceData(CLandingSurfaceData* p0, Document* p1);
	/// <summary>
	/// Both pointers are CLandingSurfaceData.CLandingSurfaceObjectInfo*. DestroyLandingSurfaceInfo
	/// takes one pointer of that nested type.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ConstructLandingSurfaceInfoCopy(CLandingSurfaceData.CLandingSurfaceObjectInfo* p0, CLandingSurfaceData.CLandingSurfaceObjectInfo* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CManageConnectorLinksData* ConstructManageConnectorLinksData(CManageConnectorLinksData* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFactoryMulitpleDragData* ConstructMultipleDragData(CFactoryMulitpleDragData* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFactoryPlaceData* ConstructPlaceData(CFactoryPlaceData* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFactoryPreferencesData* ConstructPreferencesData(CFactoryPreferencesData* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRepositionData* ConstructRepositionData(CRepositionData* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CResizeFloorCommand* ConstructResizeFloorCommand(CResizeFloorCommand* p0);
	/// <summary>
	/// Like ConstructItem, ConstructStringHandle takes two pointers of one type, here
	/// ATL.StringHandle*, and returns nothing. Argument order is the only thing telling the two
	/// apart.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ConstructStringHandle(ATL.StringHandle* p0, ATL.StringHandle* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CCreateSubLayoutCmd* ConstructSubLayoutCommand(CCreateSubLayoutCmd* p0);
	/// <summary>
	/// The middle parameter is a 64-bit unsigned integer, so a pointer or handle value goes as
	/// (ulong)p. The last is a CWnd*, and the int return comes back unchanged.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CreateDialogFromTemplate(CDialog* p0, ulong p1, CWnd* p2);
	/// <summary>
	/// DeallocateArray, DeallocateBlock and DeallocateElements, like iou further down, share the
	/// signature (void*, ulong, ulong). Any pointer converts to the void*, and an int variable
	/// reaches the ulong parameters only through a cast; with int n = -1, (ulong)n is
	/// 18446744073709551615.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeallocateArray(void* p0, ulong p1, ulong p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeallocateBlock(void* p0, ulong p1, ulong p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeallocateElements(void* p0, ulong p1, ulong p2);
	/// <summary>
	/// DestroyAlignObject takes void*, so any typed pointer converts without a cast and the
	/// compiler checks nothing about what is passed. The same holds for ExposeConnectorsOf,
	/// IsFileNameAllowed and IsStateActive.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyAlignObject(void* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyAtlArrayBase(ATL.AtlArrayBase* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyAtlMapBase(ATL.AtlMapBase* p0);
	/// <summary>
	/// Each of these functions takes one record pointer plus a uint. An int variable reaches the
	/// uint only by an explicit cast, and a negative value wraps, for example to 4294967295 for -1
	/// in the default unchecked context.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyBlock(NativeRecord102* p0, uint p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyComponentLocator(CComponentLocator* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyConnectorFinder(CNearestConnectorFinder* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyDragComponent(CFactoryMulitpleDragData.CDragComponent* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyHandleStorage(std.Block92Size24* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyItemStorage(std.Block110Size24* p0);
	/// <summary>
	/// DestroyItems takes a pair of std.Block82Size16* and a std.ItemAllocator*. MoveItems takes
	/// three such pointers and the allocator and returns a fourth pointer.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyItems(std.Block82Size16* p0, std.Block82Size16* p1, std.ItemAllocator* p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyIteratorCore(std.Block114Size24* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyIteratorHsCore(Block100Size24* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyIteratorStorage(std.Block113Size24* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyIteratorYeCore(Block105Size24* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyIteratorZwCore(Block101Size24* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyLandingSurfaceInfo(CLandingSurfaceData.CLandingSurfaceObjectInfo* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyLinkStorageCore(std.Block102Size24* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyMeasureImp(CMeasureImp* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyNativeRecord(NativeRecord120* p0, uint p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyNodeArrayBase(NodeArrayBase* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyNodeIteratorCore(std.Block35Size16* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyRefreshRecord(NativeRecord057* p0, uint p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyStringHandle(ATL.StringHandle* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyTreeStorageCore(std.Block104Size24* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyWrapIteratorStorage(std.Block107Size24* p0);
	/// <summary>
	/// DisableSnap, EnableSnap and IsSnapEnabled each take a CSnapManager*, the type GetSnapManager
	/// returns, plus an eSnapType. The enum travels as its int, so DwgUnderlay sends 1.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DisableSnap(CSnapManager* p0, eSnapType p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DisposeBaseCommand(FW.CBaseCommand* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DisposeSharedNode(ITS.CG.CGiSharedNode* p0);
	/// <summary>
	/// This signature is identical to ExchangeTabCommandDialogData's: both take
	/// ITS.UI.CUITabCommandDialog* and CDataExchange*.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DoTabCommandDataExchange(ITS.UI.CUITabCommandDialog* p0, CDataExchange* p1);
	/// <summary>
	/// EnableDialogItem's first parameter is void*, and GetDialogItem returns void*, so that result
	/// passes straight in without a cast.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void EnableDialogItem(void* p0, int p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void EnableSnap(CSnapManager* p0, eSnapType p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ExchangeTabCommandDialogData(ITS.UI.CUITabCommandDialog* p0, CDataExchange* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ExecuteBaseCommand(FW.CBaseCommand* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ExecuteFloorCommand(CFloorCmdBase* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ExecuteImportContent(CImportContentCmd* p0, NameValueMap* p1, ControlDefinition* p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ExposeConnectorsOf(void* p0);
	/// <summary>
	/// FactorySelectHelper takes a CFactorySelectCmdBase* and a bool and returns an int. The bool
	/// crosses as a 4-byte value.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int FactorySelectHelper(CFactorySelectCmdBase* p0, bool p1);
	/// <summary>
	/// GetActiveDocumentCore returns a typed Document*, which the Construct...Data functions,
	/// SaveDrawing, RollBackDrawingSave, kyg and mdt accept without a cast. A null result compares
	/// equal to null.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Document* GetActiveDocumentCore();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetAddInApplicationCore();
	/// <summary>
	/// This is one of the Get...MessageMap functions, each returning an AFX_MSGMAP*. Two such
	/// results can be compared with ==, which compares addresses only.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MSGMAP* GetAlignDlgThisMessageMap();
	/// <summary>
	/// GetAssetBrowserWindow, GetAssetPreviewWindow and GetPropertiesWindow share the shape (bool)
	/// returning void*. Each result needs a cast before any typed use.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetAssetBrowserWindow(bool p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MSGMAP* GetAssetBuilderMessageMapCore();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetAssetPreviewWindow(bool p0);
	/// <summary>
	/// GetAsyncKeyState takes an int and returns a 64-bit long. A caller that tests bits of the
	/// result does so on that long, for example with (r &amp; 0x8000) != 0 for the 0x8000 bit.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern long GetAsyncKeyState(int p0);
	/// <summary>
	/// Each Get...RuntimeClass function here returns a CRuntimeClass* and takes nothing. Results
	/// compare by address with ==, and CRuntimeClass is empty, so nothing can be read through them.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRuntimeClass* GetBaseAssetBuilderRuntimeClass();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetBaseCommandResult(FW.CBaseCommand* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRuntimeClass* GetBaseDialogRuntimeClass();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRuntimeClass* GetBaseRuntimeClass();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRuntimeClass* GetBaseTabRuntimeClass();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRuntimeClass* GetBaseUiDialogRuntimeClass();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MSGMAP* GetBomAssetMessageMapCore();
	/// <summary>
	/// GetBstrLength takes the outer _bstr_t*, not the 24-byte _bstr_t.Data_t that ioy works with.
	/// The result is a uint.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint GetBstrLength(_bstr_t* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetCommandHost(FW.CBaseCommand* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MSGMAP* GetConnectorLinkMessageMapCore();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MSGMAP* GetConstraintsDlgThisMessageMap();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MSGMAP* GetContentSettingsMessageMapCore();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MSGMAP* GetCreateSubLayoutMessageMapCore();
	/// <summary>
	/// GetCurrentSession returns void* and takes no argument. GetSessionState takes a void* and
	/// also returns void*, so either result passes to the other without a cast.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetCurrentSession();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetCurrentSnapMode();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MSGMAP* GetDWGImportOptionsMessageMapCore();
	/// <summary>
	/// The four Get...Flags functions return uint. Values combine with | and &amp; and stay uint,
	/// for example 0x1u | 0x4u is 5u, and comparing with an int variable needs a cast.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern uint GetDefaultCmdFlagsA();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern uint GetDefaultCmdFlagsB();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern uint GetDefaultItemAltFlags();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern uint GetDefaultItemStateFlags();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MSGMAP* GetDefaultTemplatesMessageMapCore();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetDefaultTemplatesSettings();
	/// <summary>
	/// GetDialogItem takes a CWnd* and an int and returns an untyped pointer. Like the other void*
	/// results, it needs a cast before any typed use.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetDialogItem(CWnd* p0, int p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRuntimeClass* GetDialogRuntimeClass();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MSGMAP* GetDistributePageThisMessageMap();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetDocument(void* p0);
	/// <summary>
	/// GetDragComponentAtCore takes the multiple-drag data pointer and a ulong index and returns a
	/// CDragComponent*. An int index i becomes (ulong)i, which keeps 0 through 2147483647
	/// unchanged.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFactoryMulitpleDragData.CDragComponent* GetDragComponentAtCore(CFactoryMulitpleDragData* p0, ulong p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MSGMAP* GetFactoryOptionsMessageMapCore();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MSGMAP* GetLayerDlgBaseMessageMap();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MSGMAP* GetLayerListBaseMessageMap();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void GetManageFactory();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MSGMAP* GetPositionPageThisMessageMap();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MSGMAP* GetPreferencesDlgThisMessageMap();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetPropertiesWindow(bool p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRuntimeClass* GetPropertyPageRuntimeClass();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetSessionState(void* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CSnapManager* GetSnapManager();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MSGMAP* GetSnapPageBaseMessageMap();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRuntimeClass* GetSnapPageBaseRuntimeClass();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetStringBuffer(StringBase* p0);
	/// <summary>
	/// GetStringData returns char*, whose 16-bit units new string(p) reads up to the first zero
	/// char. It takes ATL.SimpleStringBase*, not the top-level StringBase* of GetStringBuffer.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* GetStringData(ATL.SimpleStringBase* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRuntimeClass* GetTabCommandDialogRuntimeClass();
	/// <summary>
	/// HandleCommandMouseDown takes two enums by value, MouseButtonEnum and ShiftStateEnum, then
	/// Point*, Point2d* and View*. The enums cross as ints, and the three pointers must refer to
	/// fixed memory for the length of the call.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int HandleCommandMouseDown(FW.CCommandMouse* p0, MouseButtonEnum p1, ShiftStateEnum p2, Point* p3, Point2d* p4, View* p5);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void HandleKeyDownDefault(CWnd* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool HasActiveInteraction(CFactoryPlaceCmdBase* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool HasComponentOccurrenceHandle(NativeRecord040* p0, int p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool HasDefaultTemplatesChanged(CDefaultTemplatesPage* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool HasValueHandle(NativeRecord078* p0, int p1);
	/// <summary>
	/// InitAlignDlgControls and InitAlignDlgPages both take a CAlignDlg*. Having one signature,
	/// either call compiles where the other is meant.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void InitAlignDlgControls(CAlignDlg* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void InitAlignDlgPages(CAlignDlg* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void InitCommandDialog(CUICommandDialog* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void InitDialogBase(CDialog* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int InitUiDialog(CUIDialog* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void InitUiTab(CUITab* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void InitializeListControl(CListCtrl* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool IsCustomConnectorEnterMode(CCommandSnap* p0);
	/// <summary>
	/// IsFileNameAllowed takes void*, so any pointer converts without a cast, including a char*
	/// from a fixed string. The bool result crosses as a 4-byte value.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool IsFileNameAllowed(void* p0);
	/// <summary>
	/// IsNumericText takes a char*. A pointer from fixed (char* p = s) addresses the string's
	/// UTF-16 units, and .NET keeps a zero char after the last one, so the text is zero-terminated.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool IsNumericText(char* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool IsSetToSnapType(void* p0, eSnapType p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool IsSnapEnabled(CSnapManager* p0, eSnapType p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool IsSnapPageChanged(CSnapSettingsPage* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool IsStateActive(void* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool IsStringEmpty(StringBase* p0);
	/// <summary>
	/// LoadBitmapW takes a void* and a long and returns a void*. AttachGdiObject takes a
	/// CGdiObject* and a void*, so that untyped result fits its second parameter.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* LoadBitmapW(void* p0, long p1);
	/// <summary>
	/// LoadPersistentData and SavePersistentData share the signature (void*, void*). Any typed
	/// pointers convert into both slots, so swapped arguments compile.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void LoadPersistentData(void* p0, void* p1);
	/// <summary>
	/// MoveItems returns a std.Block82Size16*. Its three Block82Size16* inputs have one type, so
	/// only argument order distinguishes them.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.Block82Size16* MoveItems(std.Block82Size16* p0, std.Block82Size16* p1, std.Block82Size16* p2, std.ItemAllocator* p3);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void OnWindowActivate(CWnd* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void PrepareContentCommand();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PrepareDesignDocument(CFactoryDesignDocument* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ProcessCommand(CLayerListCtrl* p0, int p1);
	/// <summary>
	/// RaiseCommandEvent takes and returns plain ints, so a command key field such as
	/// ConvertFactoryCommandKey, which reads 0 until assigned, can be passed directly.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern int RaiseCommandEvent(int p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void RefreshGraphics();
	/// <summary>
	/// ReleaseBlock109Storage, ReleaseBlock98Storage and ReleaseBlock99Storage each take their own
	/// std.Block type. Mixing them up needs an explicit cast and does not compile otherwise.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleaseBlock109Storage(std.Block109Size24* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleaseBlock98Storage(std.Block98Size24* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleaseBlock99Storage(std.Block99Size24* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleaseGuHandle(NativeRecord013* p0, uint p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleasePlaceCmdBase(CFactoryPlaceCmdBase* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ResetMouseTarget(FW.CCommandMouse* p0, long p1);
	/// <summary>
	/// ResolveDefaultTemplatesSettings takes a void* and returns a typed
	/// CDefaultTemplatesSettings*. GetDefaultTemplatesSettings returns only a void*, which converts
	/// to that typed pointer only by an explicit cast.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CDefaultTemplatesSettings* ResolveDefaultTemplatesSettings(void* p0);
	/// <summary>
	/// RestartWithActiveInteraction and RestartWithoutActiveInteraction share the signature
	/// (CFactoryPlaceCmdBase*, bool) returning int. HasActiveInteraction, with the same first
	/// parameter, returns a bool.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RestartWithActiveInteraction(CFactoryPlaceCmdBase* p0, bool p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RestartWithoutActiveInteraction(CFactoryPlaceCmdBase* p0, bool p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RestoreWorkingPlane(CDefineLandingSurfaceCmd* p0);
	/// <summary>
	/// RollBackDrawingSave takes the same two parameters as SaveDrawing, a Document* and an
	/// ATL.StringHandle*, but returns nothing, while SaveDrawing returns an int.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RollBackDrawingSave(Document* p0, ATL.StringHandle* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RunBaseCommand(FW.CBaseCommand* p0);
	/// <summary>
	/// SafeArrayDestroy takes a signed long and SafeArrayUnlock an unsigned ulong, so the same
	/// address goes as (long)p to one and (ulong)p to the other.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern int SafeArrayDestroy(long p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern int SafeArrayUnlock(ulong p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SaveAssetBuilderSettings(CAssetBuilderSettingsPage* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SaveDefaultTemplates(CDefaultTemplatesPage* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SaveDrawing(Document* p0, ATL.StringHandle* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SavePersistentData(void* p0, void* p1);
	/// <summary>
	/// SetComponentInstanceType, SetInstanceType and qew share the signature (CComponentInstance*,
	/// CComponentInstance.InstanceType). Each receives Asset, Group or Model as 0, 1 or 2.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetComponentInstanceType(CComponentInstance* p0, CComponentInstance.InstanceType p1);
	/// <summary>
	/// SetDllDoSnap and SetDllNoSnap both take a CCommandSnap* and return an int. The same pointer
	/// type goes to ClearSnapPreview, ClearSnapSelection and IsCustomConnectorEnterMode.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetDllDoSnap(CCommandSnap* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetDllNoSnap(CCommandSnap* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetInstanceType(CComponentInstance* p0, CComponentInstance.InstanceType p1);
	/// <summary>
	/// The three SetPreferencesDlg functions each take a CFactoryPreferencesDlg* and a bool. The
	/// bool crosses as 1 or 0.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetPreferencesDlgModified(CFactoryPreferencesDlg* p0, bool p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetPreferencesDlgOptionEnabled(CFactoryPreferencesDlg* p0, bool p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetPreferencesDlgPanelEnabled(CFactoryPreferencesDlg* p0, bool p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ShowDockableWindow(CDockableWindow* p0, bool p1);
	/// <summary>
	/// Module1.ShowHelp returns an int, whereas GlobalFunction.ShowHelp returns void, and the two
	/// have the same parameter list. Inside Module1, an unqualified ShowHelp binds to this one.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern int ShowHelp(int p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern int ShowHelpTopic(int p0);
	/// <summary>
	/// SysStringLen takes a ushort* rather than a char*. A char* converts to it by an explicit
	/// cast, since both are 16-bit units, and the uint result needs a cast before it is compared
	/// with an int variable.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint SysStringLen(ushort* p0);
	/// <summary>
	/// The parameter is a signed int. A constant above int.MaxValue, such as 0x80000000, passes
	/// only as unchecked((int)0x80000000), which is -2147483648.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void ThrowOnFailedHresult(int p0);
	/// <summary>
	/// TidyIterator takes std.Block96Size24* and TidyVector takes std.Block112Size24*. Both types
	/// are empty, so sizeof gives 1 for either.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TidyIterator(std.Block96Size24* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TidyVector(std.Block112Size24* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void UpdateLayerList(CLayerManagerDlg* p0);
	/// <summary>
	/// ValidateAssetBuilderSettings and the two ValidatePreferencesDlg functions return bool,
	/// marshalled as a 4-byte value where any nonzero result means true.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool ValidateAssetBuilderSettings(CAssetBuilderSettingsPage* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool ValidatePreferencesDlgInput(CFactoryPreferencesDlg* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool ValidatePreferencesDlgSettings(CFactoryPreferencesDlg* p0);
	/// <summary>
	/// ValidateSnapPageSection1 through ValidateSnapPageSection4 are four separate externs with one
	/// signature each, (CSnapSettingsPage*) returning bool.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool ValidateSnapPageSection1(CSnapSettingsPage* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool ValidateSnapPageSection2(CSnapSettingsPage* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool ValidateSnapPageSection3(CSnapSettingsPage* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool ValidateSnapPageSection4(CSnapSettingsPage* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void VariantInit(tagVARIANT* p0);
	/// <summary>
	/// _atexit_m takes void*, so any typed pointer converts to it without a cast.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _atexit_m(void* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void _com_issue_error(int p0);
	/// <summary>
	/// _errno returns an int*, so the int is read or written through the pointer, for example
	/// *Module1._errno() = 0.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int* _errno();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void _invalid_parameter_noinfo();
	/// <summary>
	/// _wtoi takes a char* of 16-bit units, such as one from fixed (char* p = s), and returns an
	/// int.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _wtoi(char* p0);
	/// <summary>
	/// delete has three overloads. delete(p, q) with two pointers picks (void*, void*), delete(p,
	/// 8) picks (void*, ulong) because the constant 8 converts to ulong, and delete(p) picks the
	/// single-pointer form.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0, void* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0, ulong p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0);
	/// <summary>
	/// inh, ipj and jbw share one shape: a record pointer and a void* in, and the same record
	/// pointer type out.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern NativeRecord088* inh(NativeRecord088* p0, void* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void iou(void* p0, ulong p1, ulong p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern _bstr_t.Data_t* ioy(_bstr_t.Data_t* p0, char* p1, bool p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern NativeRecord078* ipj(NativeRecord078* p0, void* p1);
	/// <summary>
	/// ipm takes one unsigned 64-bit value. An int variable reaches it only by an explicit cast,
	/// while a non-negative int constant converts without one.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void ipm(ulong p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern NativeRecord131* jbw(NativeRecord131* p0, void* p1);
	/// <summary>
	/// kth takes and returns a CPlaceAssetChainCmd*, whose sizeof is 296. kxv does the same for the
	/// 1096-byte CPlaceGroupCmd, lav for the 888-byte CRepositionCmd, lnc for the 104-byte
	/// CSendToNavisworksCmd and lod for the 576-byte CConnectCmd.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPlaceAssetChainCmd* kth(CPlaceAssetChainCmd* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void kvf(std.qg* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void kxl(NativeRecord121* p0, uint p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPlaceGroupCmd* kxv(CPlaceGroupCmd* p0);
	/// <summary>
	/// kyg takes a NativeRecord016* and a Document* and returns an int, so a Document* from
	/// GetActiveDocumentCore passes without a cast.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int kyg(NativeRecord016* p0, Document* p1);
	/// <summary>
	/// kyq takes a NameValueMap*, a ControlDefinition* and the access-point enum by value, where
	/// Indicator sends 0 and Label sends 1.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int kyq(NameValueMap* p0, ControlDefinition* p1, CPointCloudAccessPointVisibilityData.PointCloudAccessPointSubGeometryType p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRepositionCmd* lav(CRepositionCmd* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void lip(ATL.nn* p0);
	/// <summary>
	/// ljm takes a NativeRecord095* and an IDispatch*. Since IDispatch is declared as a struct, no
	/// COM reference counting happens when the pointer crosses.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ljm(NativeRecord095* p0, IDispatch* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CSendToNavisworksCmd* lnc(CSendToNavisworksCmd* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CConnectCmd* lod(CConnectCmd* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void lpt(Block97Size24* p0);
	/// <summary>
	/// ltb has two overloads. The second argument picks one: ltb(a, 0, q) binds the int overload,
	/// because the constant 0 is an int, while ltb(a, null, q) or a pointer argument binds the
	/// void* overload. ltc has the same parameters as the void* overload.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ltb(CFactoryDesignApplication* p0, void* p1, void* p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ltb(CFactoryDesignApplication* p0, int p1, void* p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ltc(CFactoryDesignApplication* p0, void* p1, void* p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void lxf(std.ua* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.ue* lzc(std.uj* p0, void* p1, std.x p2);
	/// <summary>
	/// mdt takes a Document* and returns a CComponentManager*. qoq takes a CComponentManager*, so
	/// mdt's result passes to it without a cast.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CComponentManager* mdt(Document* p0);
	/// <summary>
	/// memcpy and memmove share the signature (void*, void*, ulong), and memset takes (void*, int,
	/// ulong). A byte count from an int variable n passes as (ulong)n.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void memcpy(void* p0, void* p1, ulong p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void memmove(void* p0, void* p1, ulong p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void memset(void* p0, int p1, ulong p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* @new(ulong p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void nlv(CContentBrowser* p0);
	/// <summary>
	/// obf takes the two stateless enums by value, then Point*, Point2d*, View* and NameValueMap*,
	/// and last a HandlingCodeEnum* that the callee can write through.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int obf(DragStateEnum p0, ShiftStateEnum p1, Point* p2, Point2d* p3, View* p4, NameValueMap* p5, HandlingCodeEnum* p6);
	/// <summary>
	/// operator_delete takes (void*, ulong), like one of the delete overloads, and operator_new
	/// takes a ulong and returns void*. A typed result needs a cast, for example
	/// (CAlignCmd*)Module1.operator_new((ulong)sizeof(CAlignCmd)), which asks for 432.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void operator_delete(void* p0, ulong p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* operator_new(ulong p0);
	/// <summary>
	/// puc, pue, qfl and qpv take FW.CBaseCommand*, and qpv takes two of them. pue and qfl return
	/// an int, and puc and qpv return nothing.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void puc(FW.CBaseCommand* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int pue(FW.CBaseCommand* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void puf();
	/// <summary>
	/// pug has two overloads: pug(5) binds the int overload, and pug(null) or a pointer argument
	/// binds the void* overload. Both return an int.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern int pug(int p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int pug(void* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void qac();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void qew(CComponentInstance* p0, CComponentInstance.InstanceType p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int qfl(FW.CBaseCommand* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void qoq(CComponentManager* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void qpv(FW.CBaseCommand* p0, FW.CBaseCommand* p1);
	/// <summary>
	/// qqs takes an int and returns an untyped pointer that needs a cast before typed use.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* qqs(int p0);
	/// <summary>
	/// qqx takes two char*, a tagSAFEARRAY*, an EventTimingEnum by value and a NameValueMap*. Then
	/// it takes a char** and a HandlingCodeEnum*: the caller passes &amp;s for a local char* s and
	/// &amp;h for a local h, so the callee can store into both.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int qqx(char* p0, char* p1, tagSAFEARRAY* p2, EventTimingEnum p3, NameValueMap* p4, char** p5, HandlingCodeEnum* p6);
	/// <summary>
	/// wcscmp takes two char* and returns an int, with each pointer addressing 16-bit units such as
	/// those from fixed strings.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int wcscmp(char* p0, char* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void OnModuleExit();
	/// <summary>
	/// SetCommandTimer's last parameter is a ulong*, so the caller passes &amp;t for a local ulong
	/// t. The middle values are a ulong and a uint, so an int variable needs a cast for each.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetCommandTimer(CCommandTimer* p0, ulong p1, uint p2, ulong* p3);
	/// <summary>
	/// RefreshLayerList takes a CLayerListCtrl* and two void*. It joins ActivateSubItem,
	/// ActivateSubItemAlt, CommitPendingEdit and ProcessCommand in taking that control pointer
	/// first.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RefreshLayerList(CLayerListCtrl* p0, void* p1, void* p2);
}

// The host API's Environment, named like System.Environment, which `using System;` would bring in.
internal struct Environment { }
