// Stand-in declarations for the native side of this part's mixed-mode glue (Module1*.cs): the native
// types its bodies use through pointers (empty value types; a size where the code implies one), the
// native functions it calls (bodiless DllImport externs, as the glue's own declarations are written)
// and the native globals and constants it reads. Declarations only: none of it runs here.
using System.Runtime.InteropServices;
using System.Security;

/// <summary>
/// Every struct declared with an empty body and no StructLayout Size, like this one, has sizeof
/// equal to 1 in C#, so it carries no native layout: it only names what a pointer points at, and p
/// + 1 on such a pointer advances a single byte, not one native object.
/// </summary>
internal struct AFX_EXCEPTION_LINK { }
/// <summary>
/// AFX_MSGMAP* is the return type of several parameterless externs further down
/// (GetVerifyDialogMessageMap, abyb, abyu, vio and others), so this name types those returned
/// pointers.
/// </summary>
internal struct AFX_MSGMAP { }
namespace ATL
{
	/// <summary>
	/// Types inside namespace ATL are written ATL.AssetFolderHandle and so on from Module1;
	/// AssetFolderHandle and AssetFolderPath recur in many string and path externs below, and being
	/// separate types, a pointer to one needs an explicit cast to go where the other is expected.
	/// </summary>
	internal struct AssetFolderHandle { }
	internal struct AssetFolderPath { }
	internal struct AtlBrowserBase { }
	internal struct AtlBuffer { }
	internal struct AtlBufferBlock { }
	/// <summary>
	/// ATL.AtlHandle and the global AtlHandle declared further down are unrelated types sharing a
	/// name; inside namespace ATL the short name binds to this one, elsewhere to the global one,
	/// and ReleaseAtlHandle takes only ATL.AtlHandle*.
	/// </summary>
	internal struct AtlHandle { }
	internal struct AtlPointValue { }
	internal struct AtlSafeArray { }
	/// <summary>
	/// ATL.CComBSTR is taken by AssignComBstr and aacq; with sizeof 1 it holds no string itself, so
	/// both externs only ever receive its address.
	/// </summary>
	internal struct CComBSTR { }
	internal struct CComVariant { }
	internal struct ComPtrBase { }
	internal struct ComponentHandle { }
	internal struct ComponentHandleCast { }
	internal struct ComponentRefCast { }
	internal struct ComponentRefHandle { }
	internal struct OccurrenceComPtr { }
	internal struct VectorHandle { }
	internal struct aam { }
	internal struct aan { }
	internal struct aap { }
	internal struct aas { }
	internal struct aet { }
	internal struct aew { }
	internal struct afa { }
	internal struct afb { }
	internal struct asm { }
	internal struct atn { }
	internal struct axa { }
	internal struct axb { }
	internal struct gf { }
	internal struct qq { }
	internal struct sj { }
	internal struct sl { }
}
internal struct AcCmTransparency { }
/// <summary>
/// AcGeEntity3d* is what DestroyGeEntity3d takes; AcGeLine3d, declared next, is a distinct struct,
/// and C# structs have no inheritance, so a pointer to it does not convert to AcGeEntity3d* without
/// a cast.
/// </summary>
internal struct AcGeEntity3d { }
internal struct AcGeLine3d { }
/// <summary>
/// Module1 sits in the global namespace, so a bare Application there binds to this struct before
/// any type of that name brought in by a using directive.
/// </summary>
internal struct Application { }
internal struct ApplicationAddIns { }
internal struct ApplicationHandle { }
internal struct Arc2d { }
internal struct Arc2dHandle { }
internal struct Arc3d { }
internal struct Arc3dHandle { }
internal struct AssemblyConstraint { }
internal struct AssemblyConstraints { }
internal struct Asset { }
internal struct Assets { }
internal struct AtlHandle { }
internal struct AtlObjectHolder { }
internal struct AtlStringHolder { }
internal struct AttributeManager { }
internal struct AttributeSet { }
internal struct AttributeSets { }
internal struct BSplineCurve { }
internal struct BoolHandleA { }
internal struct BoolHandleB { }
internal struct BoolHandleD { }
internal struct BoolHandleE { }
internal struct BoolHandleF { }
internal struct BoolHandleG { }
/// <summary>
/// Box* is taken by aeqt and aequ, each alongside a Point**.
/// </summary>
internal struct Box { }
internal struct Box2d { }
internal struct BrowserFolder { }
internal struct BrowserNode { }
internal struct CActivationContext { }
internal struct CAnnotationSearchWnd { }
internal struct CAnnotationSettings { }
internal struct CAssetServiceUtils { }
internal struct CAutoComponentSuppressOverride { }
internal struct CAutoDynamicPromptOverride { }
internal struct CAutoScreenUpdatingOverride { }
internal struct CAutoSilentOperationOverride { }
internal struct CBOMSettings { }
internal struct CBOMUtils { }
internal struct CBaseCommand { }
internal struct CBitmap { }
internal struct CBoundingBoxPivotImp { }
internal struct CBrowserFolder { }
internal struct CButton { }
internal struct CCBPropertiesWnd { }
internal struct CCameraUtils { }
internal struct CClientFeatureInstance { }
internal struct CClientFeatureObject { }
internal struct CCommonUtils { }
/// <summary>
/// StructLayout with Size = 216 makes sizeof(CComponent) 216 although no field is declared, so
/// memory reserved with sizeof and pointer steps such as p + 1 cover 216 bytes; ConstructComponent
/// takes and returns CComponent*, so a block for it reserved by sizeof has this size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 216)] internal struct CComponent
{
	/// <summary>
	/// Implicit values kCableComponent = 0 and kConnectorComponent = 1; GetComponentType returns
	/// this enum, so a native 1 reads as kConnectorComponent and any other number as an unnamed
	/// value, and inserting a member before kConnectorComponent would shift it to 2.
	/// </summary>
	internal enum ComponentType { kCableComponent, kConnectorComponent }
}
internal struct CComponentFactory { }
/// <summary>
/// sizeof(CComponentInstance) is 304, so indexing a CComponentInstance* by i moves i × 304 bytes (i
/// = 2 gives 608); MoveInstances, soo and the other externs that take CComponentInstance** instead
/// step through pointer slots of IntPtr.Size bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 304)] internal struct CComponentInstance { }
internal struct CComponentManager { }
internal struct CComponentManagerEventSink { }
internal struct CComponentManagers { }
internal struct CComponentUtils { }
internal struct CComponents { }
internal struct CCompositeMigrator { }
/// <summary>
/// sizeof(CConnector) is 152, the same as CPivot, yet the two stay distinct types, so a CConnector*
/// never converts implicitly to CPivot* and SetFaceConnectorToTarget and SetXyzPivotToTarget, which
/// share a parameter shape, cannot be swapped by mistake.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 152)] internal struct CConnector
{
	/// <summary>
	/// Implicit values Face = 0, Undefined = 1, Unknown = 2; GetConnectorType returns this, so a
	/// native 2 maps to Unknown and a number above 2 has no name.
	/// </summary>
	internal enum Type { Face, Undefined, Unknown }
}
internal struct CConnectorFaceEdgeImp { }
internal struct CConnectorGraphicsObject { }
internal struct CConnectorImp { }
internal struct CConnectorInstance { }
/// <summary>
/// sizeof(CConnectorLink) is 184; GetFirstConnector, GetSecondConnector, GetSourceConnectorInstance
/// and GetDestinationConnectorInstance each take a CConnectorLink* and return CConnectorInstance*,
/// whose struct, declared without a Size, has sizeof 1.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 184)] internal struct CConnectorLink { }
internal struct CConnectorLinkImp { }
internal struct CConnectorLinks { }
internal struct CConstraintRedundancyAnalysisOverrider { }
internal struct CContentBrowserActionData { }
internal struct CContentBrowserWnd { }
internal struct CContentGraphicsUtils { }
internal struct CContentPreviewWnd { }
internal struct CContentSettings { }
internal struct CContentUtils { }
internal struct CContextMenuUtils { }
internal struct CCurveBasedSnap { }
/// <summary>
/// sizeof(CDWGOverlay) is 1080, second only to CFactoryRectFloorDefinition in this file; qjr takes
/// and returns CDWGOverlay* alongside a Document*.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1080)] internal struct CDWGOverlay { }
internal struct CDWGOverlayLightWeight { }
internal struct CDWGOverlayUtils { }
/// <summary>
/// CDWGUnderlaySnap, CEdgeSnap, CMeshEdgeSnap, CSketchArcSnap, CSketchCircleSnap,
/// CSketchEllipseSnap, CSketchLineSnap, CSketchSplineSnap and CWorkAxisSnap all declare Size = 64,
/// and each has a Construct…Snap extern of the form (pointer, int, CBaseCommand*) returning the
/// same pointer type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct CDWGUnderlaySnap { }
internal struct CDWGUnderlaySnapFactory { }
internal struct CDWGUnderlayUtils { }
internal struct CDataExchange { }
internal struct CDataObject { }
internal struct CDataObjectFactory { }
internal struct CDefaultDesignViewSetter { }
internal struct CDefaultTemplatesSettings { }
internal struct CDesignViewLockOverrider { }
internal struct CDialog { }
internal struct CDockableWindow { }
internal struct CDragContext { }
internal struct CDrawingEnableBackgroundUpdatsOverrider { }
internal struct CDrawingMemorySavingModeOverrider { }
internal struct CDrawingViewBlockInsertionPointOverrider { }
internal struct CDwgSettings { }
internal struct CEdgeLoopsInference { }
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct CEdgeSnap { }
internal struct CEdgeSnapFactory { }
internal struct CEdit { }
internal struct CException { }
/// <summary>
/// sizeof(CExposeConnectorData) is 80; qmx takes it with a Document* and returns the same pointer
/// type, and qog takes it alone and returns an int.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 80)] internal struct CExposeConnectorData { }
internal struct CFacePivotImp { }
internal struct CFactoryCircularFloorDefinition { }
/// <summary>
/// sizeof(CFactoryDataModelData) is 72; qqb takes it with a Document* and returns the same pointer
/// type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 72)] internal struct CFactoryDataModelData { }
internal struct CFactoryDesignUtility { }
internal struct CFactoryEdit { }
internal struct CFactoryEditMsgHandler { }
/// <summary>
/// sizeof(CFactoryFloorData) is 88; ConstructFloorData takes a CFactoryFloorData* plus an untyped
/// void* and returns CFactoryFloorData*.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 88)] internal struct CFactoryFloorData { }
/// <summary>
/// CFactoryFloorDefinition has no Size, so sizeof is 1, while CFactoryRectFloorDefinition declares
/// 1200; they are unrelated C# types, and EqualsFloorDefinition, ResetFloorDefinition and
/// ReadFloorDefinitionNode accept only this one.
/// </summary>
internal struct CFactoryFloorDefinition
{
	/// <summary>
	/// Declared with no members, so it names no values: default(FloorDefinitionType) is 0 and any
	/// int can be cast to it without error.
	/// </summary>
	internal enum FloorDefinitionType { }
}
internal struct CFactoryFloorManager { }
internal struct CFactoryGeneralSettings { }
internal struct CFactoryGeometryUtils { }
internal struct CFactoryGizmo { }
internal struct CFactoryGlobalSettings { }
/// <summary>
/// sizeof(CFactoryGridData) is 1024; ConstructGridData, ReadGridData and WriteGridData take this
/// pointer, the last two alongside an ITS.CXMLNode*.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1024)] internal struct CFactoryGridData { }
internal struct CFactoryGridManager { }
internal struct CFactoryGrid_AttrXMLSerializer { }
internal struct CFactoryGuide { }
internal struct CFactoryLayerData { }
internal struct CFactoryLayerManager { }
internal struct CFactoryLine2dUtil { }
internal struct CFactoryMathUtils { }
internal struct CFactoryPitData { }
internal struct CFactoryPitPlatformUtility { }
internal struct CFactoryPlatformData { }
internal struct CFactoryPnPDataBase { }
internal struct CFactoryPropertiesWnd { }
/// <summary>
/// sizeof(CFactoryRectFloorDefinition) is 1200, the largest Size in this file;
/// ConstructRectFloorDefinition takes two such pointers, and LoadRectFloorVersion1 and
/// LoadRectFloorVersion2 each pair one with an ITS.CXMLNode*.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1200)] internal struct CFactoryRectFloorDefinition { }
internal struct CFactoryRequest { }
internal struct CFactoryUCS { }
internal struct CFamiliesDownloader { }
internal struct CFamiliesDownloaderImpl { }
internal struct CFamily { }
/// <summary>
/// sizeof(CFamilyImpl) is 8 while CFamily, declared just above without a Size, is 1; orn returns
/// CFamilyImpl* from a CFamilyImpl* and a char*, whereas ory and osa each take two CFamily*.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CFamilyImpl { }
internal struct CFilePath { }
internal struct CFileVerifyData { }
internal struct CFileVerifyDlg { }
internal struct CFloorControlPointsController { }
internal struct CFloorSketchArcSnap { }
internal struct CFloorSketchArcSnapFactory { }
internal struct CFloorSketchCircleSnap { }
internal struct CFloorSketchCircleSnapFactory { }
internal struct CFloorSketchEllipseSnap { }
internal struct CFloorSketchEllipseSnapFactory { }
internal struct CFloorSketchLineSnap { }
internal struct CFloorSketchLineSnapFactory { }
internal struct CFloorSketchPointSnap { }
internal struct CFloorSketchPointSnapFactory { }
internal struct CFloorSketchSplineSnap { }
internal struct CFloorSketchSplineSnapFactory { }
internal struct CFloorSnap { }
internal struct CFloorSnapFactory { }
internal struct CGdiObject { }
internal struct CGeometricInference { }
internal struct CGeometricInferenceInputs { }
internal struct CGeometricInferencingManager { }
internal struct CGiCubeNoTopFacePrimitive { }
internal struct CGiGizmoHighlightNode { }
internal struct CGiLinesSubNode { }
internal struct CGiSubNode { }
internal struct CGizmoDragHandler { }
internal struct CGizmoHUD { }
internal struct CGizmoHUDBase { }
internal struct CGizmoSettings { }
internal struct CGraphicsContext { }
/// <summary>
/// sizeof(CGraphicsGroup) is 80, but ConstructGraphicsGroup returns void* rather than
/// CGraphicsGroup*, so a caller that wants the typed pointer must cast the result explicitly.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 80)] internal struct CGraphicsGroup { }
internal struct CGraphicsObject { }
internal struct CGridSnap { }
internal struct CGridSnapFactory { }
internal struct CHSButton { }
internal struct CInferenceInputLine { }
internal struct CInferenceInputObject { }
/// <summary>
/// sizeof(CInsertPoint) is 160; ConstructInsertPoint takes it with a Document* and returns the same
/// pointer type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 160)] internal struct CInsertPoint { }
internal struct CInsertPointGraphicsObject { }
internal struct CInsertPoints { }
internal struct CInvFileNameUtilsNative { }
internal struct CInvFileUtils { }
internal struct CInvProjectUtils { }
internal struct CInvViewingUtils { }
internal struct CLayer { }
internal struct CLayerAttribute { }
internal struct CLayerColorImpl { }
internal struct CLayerStateAttribute { }
internal struct CLayerUtils { }
internal struct CLayoutBrowserWnd { }
internal struct CLineTranslateDragHandler { }
internal struct CMEventListenSuppressor { }
internal struct CMachineKit { }
internal struct CMachineKitManager { }
internal struct CMachineKitRule { }
internal struct CMeasureFlag { }
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct CMeshEdgeSnap { }
internal struct CMeshEdgeSnapFactory { }
internal struct CMeshPage { }
internal struct CMeshSurfaceSnap { }
internal struct CMeshSurfaceSnapFactory { }
internal struct CMeshVertexSnap { }
internal struct CMeshVertexSnapFactory { }
internal struct CMigrationData { }
internal struct CMigrationService { }
internal struct CMultiOccurrenceTransformer { }
internal struct CMultiTransformer { }
internal struct CNearestConnectorFinder { }
internal struct CNoConstraintConnectorLinkImp { }
internal struct CObject { }
internal struct COldVersionsToKeepOverrider { }
internal struct COleVariant { }
internal struct COrientationInference { }
internal struct COrientationInferenceCircle { }
internal struct COrientationInferenceEllipse { }
internal struct COrientationInferenceLineMiddle { }
internal struct COrientationInferenceOval { }
internal struct COrientationInferencePoint { }
internal struct COrientationInferenceRectangle { }
internal struct COrientationInferenceRegularPolygon { }
internal struct COutputDWGUtility { }
internal struct CPaintDC { }
internal struct CPersistentDataObject { }
/// <summary>
/// sizeof(CPivot) is 152; ConstructPivot returns void*, unlike ConstructConnector which returns a
/// typed CConnector*, so results of the two need different handling.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 152)] internal struct CPivot
{
	/// <summary>
	/// Implicit values FaceAxis = 0, FaceVertex = 1, Undefined = 2, XYZ = 3; GetPivotType returns
	/// this, so a native 3 reads as XYZ, and adding a name in the middle renumbers every name after
	/// it.
	/// </summary>
	internal enum PivotType { FaceAxis, FaceVertex, Undefined, XYZ }
}
internal struct CPivotConstraint { }
internal struct CPivotGraphicsObject { }
internal struct CPivotImp { }
/// <summary>
/// sizeof(CPivotInstance) is 232; ConstructPivotInstance also returns void*, and
/// GetPivotInstanceName takes only a void*, so no typed CPivotInstance* is needed to call it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 232)] internal struct CPivotInstance { }
internal struct CPivotUtils { }
internal struct CPlaceCmdSettings { }
internal struct CPlaneConnectorLinkImp { }
internal struct CPlanePivotImp { }
internal struct CPlaneTranslateDragHandler { }
internal struct CPlannerEdgeLoopsInference { }
internal struct CPoint { }
internal struct CPoint3dInference { }
internal struct CPoint3dInferenceLineEnd { }
internal struct CPoint3dInferenceLineMiddle { }
internal struct CPoint3dInferenceLineStart { }
internal struct CPointBasedSnap { }
internal struct CPointCloudAccessPoint { }
internal struct CPointCloudAccessPointGraphicsObject { }
internal struct CPointCloudAccessPointManager { }
internal struct CPointCloudAccessPointManagers { }
/// <summary>
/// sizeof is 64; ConstructVisibilityData takes this pointer with a Document* and returns the same
/// type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct CPointCloudAccessPointVisibilityData { }
internal struct CPointCloudAccessPointVisibilityUtils { }
/// <summary>
/// sizeof(CPointCloudAccessPoints) is 112, as is CSetLayerData's; ConstructAccessPoints,
/// GetAccessPointsState and UpdateAccessPoints take this pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 112)] internal struct CPointCloudAccessPoints { }
internal struct CPointCloudPlaneSnap { }
internal struct CPointCloudPlaneSnapFactory { }
internal struct CPointCloudPointSnap { }
internal struct CPointCloudPointSnapFactory { }
internal struct CPrivateEventUtils { }
internal struct CProductVersion { }
internal struct CRangeEdit { }
internal struct CRect { }
internal struct CRepositionSettings { }
internal struct CResizeFloorHUD { }
internal struct CRuntimeClass { }
[StructLayout(LayoutKind.Sequential, Size = 112)] internal struct CSetLayerData { }
internal struct CShrinkwrapAssemblyPage { }
internal struct CSimplificationUtility { }
internal struct CSimplifyOptionsDlg { }
internal struct CSingleTypeDragHandler { }
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct CSketchArcSnap { }
internal struct CSketchArcSnapFactory { }
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct CSketchCircleSnap { }
internal struct CSketchCircleSnapFactory { }
internal struct CSketchCreationOnNewPart { }
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct CSketchEllipseSnap { }
internal struct CSketchEllipseSnapFactory { }
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct CSketchLineSnap { }
internal struct CSketchLineSnapFactory { }
internal struct CSketchPointSnap { }
internal struct CSketchPointSnapFactory { }
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct CSketchSplineSnap { }
internal struct CSketchSplineSnapFactory { }
internal struct CSnap { }
/// <summary>
/// sizeof(CSnapManager) is 24; the static field gwg holds a CSnapManager*, uis takes and returns
/// one, and uiu and ujq each take one.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CSnapManager { }
internal struct CSnapSettings { }
internal struct CStorageServerUtils { }
internal struct CSurfaceSnap { }
internal struct CSurfaceSnapFactory { }
/// <summary>
/// sizeof(CTrailLineSnap) is 56, eight bytes under the 64 of the other sized snap structs, so a
/// block reserved with sizeof for one snap kind is not the size of another; ConstructTrailLineSnap
/// still has the shared (pointer, int, CBaseCommand*) shape.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 56)] internal struct CTrailLineSnap { }
internal struct CTrailLineSnapFactory { }
internal struct CTransactionManager { }
internal struct CVariant { }
/// <summary>
/// sizeof(CVariantImpl) is 8; ouu pairs it with a std.VariantParameterList*.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CVariantImpl { }
internal struct CVertexSnap { }
internal struct CVertexSnapFactory { }
internal struct CWnd { }
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct CWorkAxisSnap { }
internal struct CWorkAxisSnapFactory { }
internal struct CWorkPointSnap { }
internal struct CWorkPointSnapFactory { }
internal struct CWorldSpaceDistanceCalculator { }
internal struct CXYPlaneDistanceCalculator { }
internal struct Camera { }
internal struct Circle { }
internal struct Circle2d { }
internal struct ClientFeature { }
internal struct ColorAssetValue { }
internal struct ComObjectHandleK { }
internal struct ComObjectHandleR { }
internal struct ComObjectHandleV { }
internal struct ComObjectHandleW { }
internal struct ComObjectHandleX { }
internal struct ComResultHandle { }
internal struct CommandCallbacksHandle { }
internal struct ComponentDefinition { }
internal struct ComponentOccurrence { }
internal struct ComponentOccurrenceProxy { }
internal struct ComponentOccurrences { }
internal struct ComponentOccurrencesEnumerator { }
internal struct ConfigStringHandle { }
internal struct ConnectorHandle { }
internal struct CurveEvaluator { }
internal struct CurveGraphics { }
internal struct DWGArc { }
internal struct DWGEllipticalArc { }
internal struct DWGEntitiesEnumerator { }
internal struct DWGEntityArcSegment { }
internal struct DWGEntityEllipticalArcSegment { }
internal struct DWGEntityLineSegment { }
internal struct DWGEntitySegment { }
internal struct DWGEntitySegmentsEnumerator { }
internal struct DWGEntitySplineSegment { }
internal struct DWGLine { }
internal struct DWGPoint { }
internal struct DWGPolyline { }
internal struct DWGPolyline2D { }
internal struct DWGPolyline3D { }
internal struct DWGSpline { }
internal struct DataMedium { }
internal struct DerivePartUtils { }
/// <summary>
/// Implicit values kDerivedBoundingBox = 0, kDerivedExcludeAll = 1, kDerivedIncludeAll = 2,
/// kDerivedIndividualDefined = 3, kDerivedIntersect = 4, kDerivedSubtractAll = 5.
/// </summary>
internal enum DerivedComponentOptionEnum { kDerivedBoundingBox, kDerivedExcludeAll, kDerivedIncludeAll, kDerivedIndividualDefined, kDerivedIntersect, kDerivedSubtractAll }
/// <summary>
/// kDeriveAsMultipleBodies = 0 through kDeriveAsWorkSurface = 3, in declaration order.
/// </summary>
internal enum DerivedComponentStyleEnum { kDeriveAsMultipleBodies, kDeriveAsSingleBodyNoSeams, kDeriveAsSingleBodyWithSeams, kDeriveAsWorkSurface }
/// <summary>
/// kDerivedRemoveNone = 0, kDerivedRemovePartsAndFaces = 1, kDerivedRemovePartsOnly = 2.
/// </summary>
internal enum DerivedGeometryRemovalEnum { kDerivedRemoveNone, kDerivedRemovePartsAndFaces, kDerivedRemovePartsOnly }
/// <summary>
/// kDerivedPatchAll = 0, kDerivedPatchNone = 1, kDerivedPatchRange = 2;
/// default(DerivedHolePatchEnum) is therefore kDerivedPatchAll, not kDerivedPatchNone.
/// </summary>
internal enum DerivedHolePatchEnum { kDerivedPatchAll, kDerivedPatchNone, kDerivedPatchRange }
internal struct DesignProject { }
internal struct DesignProjectManager { }
internal struct DesignViewRepresentation { }
/// <summary>
/// No members, so its default is 0 and any int may be cast to it.
/// </summary>
internal enum DesignViewTypeEnum { }
internal struct DimensionConstraints { }
internal struct DistanceCalculator { }
/// <summary>
/// kDockBottom = 0, kDockLastKnown = 1, kFloat = 2; an unassigned field of this type reads as
/// kDockBottom.
/// </summary>
internal enum DockingStateEnum { kDockBottom, kDockLastKnown, kFloat }
/// <summary>
/// In each Construct… extern that takes a Document* (ConstructComponent, ConstructConnector,
/// ConstructInsertPoint and others), it comes second, after the pointer being constructed.
/// </summary>
internal struct Document { }
internal struct DocumentDescriptor { }
internal struct DocumentDirtySuppressor { }
internal struct DocumentVersionHolder { }
internal struct Documents { }
internal struct DocumentsEnumerator { }
internal struct DownloaderGcHandle { }
internal struct DownloaderHandlerGcHandle { }
internal struct DrawingDocument { }
internal struct DrawingView { }
internal struct DrawingViews { }
internal struct Edge { }
internal struct EdgeLoop { }
internal struct EdgeLoops { }
internal struct Edges { }
internal struct EllipseFull { }
internal struct EllipseFull2d { }
internal struct EllipticalArc { }
internal struct EventHandlerGcHandle { }
/// <summary>
/// afterSelectionRemoved = 0, kAfter = 1, kBeforeOperation = 2; adiv takes this enum by value, so
/// kBeforeOperation reaches the native side as the integer 2.
/// </summary>
internal enum EventTimingEnum { afterSelectionRemoved, kAfter, kBeforeOperation }
internal struct ExtrudeFeatures { }
internal struct FWxEdit { }
internal struct FWxHUDPreferences { }
internal struct FWxHeadsUpDisplay { }
internal struct FWxHeadsUpDisplayCallback { }
internal struct FWxHeadsUpDisplayEditField { }
internal struct FWxHeadsUpDisplayFactory { }
internal struct FWxHeadsUpDisplayField { }
internal struct FWxHeadsUpDisplayImageField { }
internal struct FWxHeadsUpDisplayInformationField { }
internal struct FWxHeadsUpDisplayPositionField { }
internal struct FWxHeadsUpDisplayRVECField { }
internal struct Face { }
internal struct FaceProxy { }
internal struct Faces { }
namespace Factory
{
	/// <summary>
	/// Factory.DataObjectTypeEnum has one named member, DWGOVERLAY_LIGHTWEIGHT_DATAOBJECT = 0, yet
	/// CreateDataObject, RegisterDataObject, UnregisterDataObject and many Module1 fields use this
	/// enum; any other value they carry is an unnamed integer cast to it.
	/// </summary>
	internal enum DataObjectTypeEnum { DWGOVERLAY_LIGHTWEIGHT_DATAOBJECT }
	/// <summary>
	/// No members; default(Factory.OperationModeEnum) is 0.
	/// </summary>
	internal enum OperationModeEnum { }
}
internal struct FactoryGlobal { }
internal struct FamilyObjectHandle { }
internal struct Features { }
internal struct File { }
internal struct FileDescriptor { }
internal struct FileDescriptorsEnumerator { }
internal struct FileLocations { }
internal struct FileManager { }
internal struct FlushConstraint { }
internal struct FoHandle { }
namespace Framework
{
	/// <summary>
	/// Framework.CGiNode is taken by GetGraphicsNode, aahf and adiv; Framework.IAddInApplication
	/// types the two g_p…AddinApplication pointer fields of Module1.
	/// </summary>
	internal struct CGiNode { }
	internal struct FwValue { }
	internal struct IAddInApplication { }
	internal struct ValueRecordH { }
	internal struct ValueRecordM { }
	internal struct ViewHandle { }
	internal struct abe { }
	internal struct abj { }
	internal struct afq { }
}
internal struct GcHandleRef { }
internal struct GeLibMath { }
internal struct GenericHandle { }
internal struct GkHandle { }
internal struct GraphicsCoordinateSet { }
internal struct GraphicsIndexSet { }
internal struct GzHandle { }
internal struct HUDFieldDialog { }
internal struct HWND__ { }
internal struct HandleSlot { }
/// <summary>
/// kEventCanceled = 0, kEventHandled = 1, kEventNotHandled = 2; default(HandlingCodeEnum) is
/// kEventCanceled.
/// </summary>
internal enum HandlingCodeEnum { kEventCanceled, kEventHandled, kEventNotHandled }
internal struct IDispatch { }
internal struct IFactoryDesignAPI { }
internal struct IFloorControlPoint { }
internal struct IFloorControlPointsController { }
internal struct IFloorDataObserver { }
internal struct IFloorGraphicsController { }
internal struct IGeometryMatcher { }
internal struct IMigrator { }
namespace ITS
{
	namespace CG
	{
		/// <summary>
		/// ITS.CG is a namespace nested in ITS, so CGiBasePrimitive, CGiCubeFacePrimitive and
		/// CGiRectangleData are written ITS.CG.… in Module1, while CXMLNode and CXMLNodeArray sit
		/// directly in ITS.
		/// </summary>
		internal struct CGiBasePrimitive { }
		internal struct CGiCubeFacePrimitive { }
		/// <summary>
		/// ITS.CG.CGiRectangleData** is the element-pointer type of FillElementsUninitialized,
		/// MoveElementsUninitialized, InsertValueCore, RemoveValueCore, rld and rle: it points into
		/// an array of CGiRectangleData* slots, so p + 1 steps one pointer width.
		/// </summary>
		internal struct CGiRectangleData { }
	}
	/// <summary>
	/// ITS.CXMLNode* is taken by IsValidNode, LoadDataObject, SaveDataObject, ReadGridData,
	/// WriteGridData, ReadFloorDefinitionNode, LoadFloorDefinitionVersion, ywx and ywy, among
	/// others.
	/// </summary>
	internal struct CXMLNode { }
	internal struct CXMLNodeArray { }
}
internal struct IUtilChangeProcessorHandler { }
internal struct IUtilMiniToolbarEventsHandler { }
internal struct ImportedComponent { }
internal struct ImportedComponents { }
internal struct ImportedDWGComponent { }
internal struct ImportedDWGComponentDefinition { }
internal struct ImportedDWGLayer { }
internal struct ImportedDWGLayersEnumerator { }
internal struct ImportedGenericComponent { }
internal struct InterfaceHandle { }
internal struct InventorServerObject { }
namespace KDTree
{
	internal struct BinateKdNode { }
	internal struct BinateKdTree { }
	/// <summary>
	/// SortPredicate is taken by ablh with two binate pointers and TripletPredicate by ablj with
	/// two triplet pointers, each returning bool.
	/// </summary>
	internal struct SortPredicate { }
	internal struct TripletKdNode { }
	internal struct TripletKdTree { }
	internal struct TripletPredicate { }
}
internal struct LevelOfDetailRepresentation { }
internal struct Line { }
internal struct LineGraphics { }
internal struct LineSegment { }
internal struct LineSegment2d { }
internal struct LineSegment2dHandle { }
internal struct LineSegmentHandle { }
internal struct LineSnapHandle { }
internal struct LodHandle { }
internal struct MateConstraint { }
internal struct Materials { }
internal struct MaterialsHandle { }
internal struct Matrix { }
internal struct MatrixHandle { }
internal struct MeshEdge { }
internal struct MeshEdgeHandle { }
internal struct MeshVertex { }
internal struct MeshVertexHandle { }
internal struct MiniToolbarValueEditorObject { }
internal struct NameValueMap { }
internal struct NameValueMapPtr { }
/// <summary>
/// Despite the numbering, the NativeBlock structs are unrelated types with sizeof 1 each;
/// NativeBlock042, NativeBlock079 and NativeBlock129 recur in several externs (HasComponentHandle
/// and pgk, CheckDocument and zov, soc and sod).
/// </summary>
internal struct NativeBlock001 { }
internal struct NativeBlock002 { }
internal struct NativeBlock003 { }
internal struct NativeBlock004 { }
internal struct NativeBlock005 { }
internal struct NativeBlock006 { }
internal struct NativeBlock008 { }
internal struct NativeBlock009 { }
internal struct NativeBlock010 { }
internal struct NativeBlock012 { }
internal struct NativeBlock013 { }
internal struct NativeBlock014 { }
internal struct NativeBlock017 { }
internal struct NativeBlock018 { }
internal struct NativeBlock019 { }
internal struct NativeBlock023 { }
internal struct NativeBlock025 { }
internal struct NativeBlock026 { }
internal struct NativeBlock027 { }
internal struct NativeBlock034 { }
internal struct NativeBlock035 { }
internal struct NativeBlock040 { }
internal struct NativeBlock041 { }
internal struct NativeBlock042 { }
internal struct NativeBlock043 { }
internal struct NativeBlock044 { }
internal struct NativeBlock045 { }
internal struct NativeBlock046 { }
internal struct NativeBlock048 { }
internal struct NativeBlock049 { }
internal struct NativeBlock050 { }
internal struct NativeBlock051 { }
internal struct NativeBlock052 { }
internal struct NativeBlock053 { }
internal struct NativeBlock054 { }
internal struct NativeBlock055 { }
internal struct NativeBlock056 { }
internal struct NativeBlock057 { }
internal struct NativeBlock058 { }
internal struct NativeBlock059 { }
internal struct NativeBlock060 { }
internal struct NativeBlock061 { }
internal struct NativeBlock062 { }
internal struct NativeBlock063 { }
internal struct NativeBlock064 { }
internal struct NativeBlock065 { }
internal struct NativeBlock066 { }
internal struct NativeBlock067 { }
internal struct NativeBlock071 { }
internal struct NativeBlock072 { }
internal struct NativeBlock074 { }
internal struct NativeBlock076 { }
internal struct NativeBlock078 { }
internal struct NativeBlock079 { }
internal struct NativeBlock080 { }
internal struct NativeBlock082 { }
internal struct NativeBlock083 { }
internal struct NativeBlock084 { }
internal struct NativeBlock085 { }
internal struct NativeBlock086 { }
internal struct NativeBlock087 { }
internal struct NativeBlock088 { }
internal struct NativeBlock089 { }
internal struct NativeBlock090 { }
internal struct NativeBlock091 { }
internal struct NativeBlock092 { }
internal struct NativeBlock093 { }
internal struct NativeBlock094 { }
internal struct NativeBlock095 { }
internal struct NativeBlock096 { }
internal struct NativeBlock102 { }
internal struct NativeBlock103 { }
internal struct NativeBlock104 { }
internal struct NativeBlock105 { }
internal struct NativeBlock106 { }
internal struct NativeBlock107 { }
internal struct NativeBlock108 { }
internal struct NativeBlock109 { }
internal struct NativeBlock110 { }
internal struct NativeBlock111 { }
internal struct NativeBlock116 { }
internal struct NativeBlock117 { }
internal struct NativeBlock118 { }
internal struct NativeBlock119 { }
internal struct NativeBlock120 { }
internal struct NativeBlock123 { }
internal struct NativeBlock124 { }
internal struct NativeBlock126 { }
internal struct NativeBlock127 { }
internal struct NativeBlock128 { }
internal struct NativeBlock129 { }
internal struct NativeBlock131 { }
internal struct NativeBlock132 { }
internal struct NativeBlock133 { }
internal struct NativeBlock134 { }
internal struct NativeBlock135 { }
internal struct NativeBlock136 { }
internal struct NativeBlock137 { }
internal struct NativeBlock138 { }
internal struct NativeBlock139 { }
internal struct ObjectCollection { }
internal struct ObjectsEnumerator { }
internal struct ObjectsEnumeratorHandle { }
internal struct OccurrencePatternElement { }
internal struct OccurrencePatternElements { }
internal struct OccurrencePatternElementsHandle { }
internal struct OccurrencePatternHandle { }
internal struct OccurrencePatternListHandle { }
internal struct Parameter { }
internal struct Parameters { }
internal struct PartFeature { }
internal struct PartFeatureHandle { }
internal struct PartFeatures { }
internal struct PartFeaturesHandle { }
internal struct PathPointerRecord { }
internal struct PlanarSketch { }
internal struct PlanarSketches { }
internal struct PlanarSketchesHandle { }
internal struct Plane { }
internal struct PlaneHandle { }
internal struct Point { }
internal struct Point2d { }
internal struct PointCloudComHandle { }
internal struct PointGraphics { }
internal struct Polyline3d { }
internal struct Polyline3dHandle { }
internal struct PositionalRepresentation { }
internal struct PositionalRepresentationPtr { }
internal struct PostRawDllMain { }
internal struct Profiles { }
internal struct ProfilesHandle { }
internal struct ProgressHandlerGcHandle { }
internal struct PutStatusBarText { }
internal struct ReferencedOLEFileDescriptor { }
internal struct ReleasableHandle { }
internal struct RenderStyle { }
internal struct RenderStyleHandle { }
internal struct RepresentationsManager { }
internal struct RmHandle { }
internal struct RuHandle { }
/// <summary>
/// No members; default(SelectionFilterEnum) is 0.
/// </summary>
internal enum SelectionFilterEnum { }
internal struct SetWindowsMessageHook { }
internal struct Sheet { }
internal struct SheetHandle { }
internal struct Sheets { }
internal struct SheetsHandle { }
internal struct Sketch3D { }
internal struct SketchArc { }
internal struct SketchArcHandle { }
internal struct SketchCircle { }
internal struct SketchCircleHandle { }
/// <summary>
/// No members: ApplySketchCreationOnNewPart passes whatever integer is cast to this type, 0 by
/// default.
/// </summary>
internal enum SketchCreationOnNewPartEnum { }
internal struct SketchEllipse { }
internal struct SketchEllipseHandle { }
internal struct SketchEntitiesEnumHandle { }
internal struct SketchEntitiesEnumerator { }
internal struct SketchLine { }
internal struct SketchLineHandle { }
internal struct SketchLines { }
internal struct SketchLinesHandle { }
internal struct SketchPoint { }
internal struct SketchPoint3D { }
internal struct SketchPoint3DPtr { }
internal struct SketchPointHandle { }
internal struct SketchPoints { }
internal struct SketchPointsHandle { }
internal struct SnapInfo { }
internal struct SnapInfoEx { }
internal struct SnapUtils { }
internal struct SoftwareVersion { }
internal struct SoftwareVersionHandle { }
internal struct SurfaceBodies { }
internal struct SurfaceBody { }
internal struct SurfaceEvaluator { }
internal struct SurfaceEvaluatorHandle { }
internal struct Transaction { }
internal struct TransformTarget { }
internal struct TransientGeometry { }
internal struct TransientGeometryHandle { }
internal struct TransientHandle { }
internal struct TransientObjects { }
internal struct TranslationContext { }
internal struct TranslatorAddIn { }
internal struct TwoPointDimHandle { }
internal struct TwoPointDistanceDimConstraint { }
internal struct UnitVector { }
internal struct UnitVector2d { }
internal struct UnitsOfMeasure { }
internal struct UnitsOfMeasureHandle { }
internal struct UserCoordinateSystem { }
internal struct ValueHandleB { }
internal struct ValueHandleF { }
internal struct ValueHandleL { }
internal struct ValueHandleM { }
internal struct ValueHandleN { }
internal struct ValueHandleO { }
internal struct VariantObjectHandle { }
internal struct Vector { }
internal struct Vector2d { }
internal struct Vertex { }
internal struct VertexHandle { }
internal struct View { }
/// <summary>
/// No members: ApplyViewBlockInsertionPoint passes whatever integer is cast to this type, 0 by
/// default.
/// </summary>
internal enum ViewBlockInsertionPointEnum { }
internal struct Views { }
internal struct ViewsHandle { }
internal struct WorkPlane { }
internal struct WorkPlaneProxy { }
internal struct WorkPlaneProxyHandle { }
internal struct WorkPlanes { }
internal struct WorkPlanesHandle { }
internal struct ZIMUtils { }
internal enum _BrowserFolderType { }
/// <summary>
/// Implicit values in declaration order from _kIncidenceEdgeLoops = 0 to
/// _kIncidencePoint3dLineStart = 14, fifteen in all; for example _kIncidenceOrientationCircle is 2
/// and _kIncidencePlannerEdgeLoops is 9, the integers CreateOrientationInference passes on.
/// </summary>
internal enum _GeometricInferenceType { _kIncidenceEdgeLoops, _kIncidenceOrientation, _kIncidenceOrientationCircle, _kIncidenceOrientationEllipse, _kIncidenceOrientationLineMiddle, _kIncidenceOrientationOval, _kIncidenceOrientationPoint, _kIncidenceOrientationRectangle, _kIncidenceOrientationRegularPolygon, _kIncidencePlannerEdgeLoops, _kIncidencePoint, _kIncidencePoint3d, _kIncidencePoint3dLineEnd, _kIncidencePoint3dLineMiddle, _kIncidencePoint3dLineStart }
/// <summary>
/// _bstr_t has no Size and sizeof 1, but its nested Data_t declares Size = 24, so
/// sizeof(_bstr_t.Data_t) is 24; ConstructBstrData takes and returns a Data_t*, while peo takes the
/// outer _bstr_t*.
/// </summary>
internal struct _bstr_t
{
	[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct Data_t { }
}
internal struct _variant_t { }
internal struct aar { }
internal struct abh { }
internal struct adr { }
internal struct aeo { }
internal struct afl { }
internal struct afn { }
internal struct afo { }
internal struct agn { }
internal struct asr { }
internal struct asw { }
internal struct asx { }
internal struct atc { }
internal struct atk { }
internal struct atl { }
internal struct bes { }
/// <summary>
/// binate and triplet (declared further down) each have Construct… and Destroy… externs taking
/// their pointers, and abqb and abqd take two pointers of one kind each.
/// </summary>
internal struct binate { }
internal struct df { }
internal struct dq { }
/// <summary>
/// Forty-seven members with implicit values 0 to 46: eCSketchArcSnap = 0, eGridSnap = 10, eVertex =
/// 23, snapBoltPattern = 26, snapWorkParts = 46. EnableSnap and DisableSnap take it by value, so
/// the integer sent is its position here, and inserting or reordering a member changes what every
/// later name sends.
/// </summary>
internal enum eSnapType { eCSketchArcSnap, eDWGUnderlaySnap, eEdge, eFloorSketchArcSnap, eFloorSketchCircleSnap, eFloorSketchEllipseSnap, eFloorSketchLineSnap, eFloorSketchPointSnap, eFloorSketchSplineSnap, eFloorSnap, eGridSnap, eMeshEdgeSnap, eMeshSurfaceSnap, eMeshVertex, ePointCloudPlaneSnap, ePointCloudPointSnap, eSketchCircleSnap, eSketchEllipseSnap, eSketchLineSnap, eSketchPointSnap, eSketchSplineSnap, eSurfaceSnap, eTrailLineSnap, eVertex, eWorkAxis, eWorkPoint, snapBoltPattern, snapCenter, snapCustomShape, snapEndPoint, snapExistingPart, snapExistingParts, snapHole, snapHorizontalBendLine, snapIntersection, snapMidPoint, snapPartName, snapPartOrigin, snapPerpendicular, snapQuadrant, snapV2WorkPart, snapV2WorkParts, snapVerticalBendLine, snapWeld, snapWeldBead, snapWorkPart, snapWorkParts }
namespace f
{
	internal struct LanguageSupport { }
	/// <summary>
	/// Progress has the single member NotStarted = 0, so the f.Progress fields olo, olq, oly and
	/// oma of Module1 start as NotStarted.
	/// </summary>
	internal enum Progress { NotStarted }
}
internal struct gv { }
internal struct gw { }
internal struct hb { }
internal struct ku { }
namespace msclr
{
	/// <summary>
	/// interop and details further down are structs, not namespaces, so asq is reached through
	/// nested types as msclr.interop.details.asq.
	/// </summary>
	internal struct CommandCallbacksSlot { }
	internal struct FamilyHandleSlot { }
	internal struct abf { }
	internal struct da { }
	internal struct db { }
	internal struct interop
	{
		internal struct details
		{
			internal struct asq { }
		}
	}
}
internal struct nz { }
internal struct pq { }
internal struct pr { }
internal struct qd { }
internal struct rs { }
namespace std
{
	/// <summary>
	/// Types in this std namespace are referenced as std.… from Module1, for example
	/// std.AccessPointTree in ClearAccessPointTree and CopyAccessPointTree.
	/// </summary>
	internal struct AccessPointNodeAllocator { }
	internal struct AccessPointTree
	{
		/// <summary>
		/// AccessPointTree, ManagerList, NodeList, PointCloudManagerMap, StdContainer, oe and pn
		/// each nest their own _Copy_tag; these are distinct types, so CopyAccessPointTree rejects
		/// a NodeList._Copy_tag at compile time, and each tag passed by value is an empty one-byte
		/// argument.
		/// </summary>
		internal struct _Copy_tag { }
	}
	internal struct AccessPointTreeValue { }
	internal struct AccessPointsAllocator { }
	internal struct AccessPointsAllocatorProxy { }
	internal struct AllocatorBase { }
	internal struct AllocatorPointer { }
	internal struct AllocatorTag { }
	internal struct BufferHolder { }
	internal struct ComHandleAllocator { }
	internal struct ComponentInstanceAllocator { }
	internal struct ComponentInstancePointerAllocator { }
	internal struct ConnectorInstanceAllocator { }
	internal struct ConnectorInstancePointerAllocator { }
	internal struct ConnectorLinkAllocator { }
	internal struct ConnectorLinkPointerAllocator { }
	internal struct ContainerProxy { }
	internal struct EdgeLoopAllocator { }
	internal struct EdgeLoopIterator { }
	internal struct EntryList { }
	internal struct FamilyComparer { }
	internal struct FamilyNodeArray { }
	internal struct FamilyNodeList { }
	internal struct FeatureAllocator { }
	internal struct FeatureConstructor { }
	internal struct FilePathComparer { }
	internal struct FoVector { }
	internal struct GdVector { }
	internal struct GeometryMatcherAllocator { }
	internal struct GeometryMatcherConstructor { }
	internal struct GiNodeAllocator { }
	internal struct GiNodeAllocatorProxy { }
	internal struct InferenceContainer { }
	internal struct InsertPointAllocator { }
	internal struct InsertPointAllocatorProxy { }
	internal struct IntSlot { }
	internal struct LayerNodeAllocator { }
	internal struct LayerNodeList { }
	internal struct LayerNodeTreeValue { }
	internal struct ManagerAllocator { }
	internal struct ManagerBuffer { }
	internal struct ManagerList
	{
		internal struct _Copy_tag { }
	}
	internal struct MapIteratorSource { }
	internal struct MatchList { }
	internal struct MigratorAllocator { }
	internal struct MigratorRange { }
	internal struct NativeAllocator40 { }
	internal struct NativeAllocator40Records { }
	internal struct NativeAllocator48 { }
	internal struct NativeAllocatorBinates { }
	internal struct NativeAllocatorEdgeLoops { }
	internal struct NativeAllocatorInferenceLines { }
	internal struct NativeAllocatorInferenceObjects { }
	internal struct NativeAllocatorOrientations { }
	internal struct NativeAllocatorTriplets { }
	internal struct NativeAllocatorValueHandles { }
	/// <summary>
	/// No Size is declared, so despite the 24 in the name sizeof(std.NativeBlob24Bytes01) is 1; the
	/// same holds for every NativeBlob, NativeHandle and NativeRecord type below, and most of them
	/// reach externs only as pointers.
	/// </summary>
	internal struct NativeBlob24Bytes01 { }
	internal struct NativeBlob24Bytes02 { }
	internal struct NativeBlob24Bytes03 { }
	internal struct NativeBlob24Bytes05 { }
	internal struct NativeBlob24Bytes06 { }
	internal struct NativeBlob24Bytes07 { }
	internal struct NativeBlob24Bytes08 { }
	internal struct NativeBlob24Bytes09 { }
	internal struct NativeBlob24Bytes11 { }
	internal struct NativeBlob24Bytes12 { }
	internal struct NativeBlob24Bytes13 { }
	internal struct NativeBlob24Bytes14 { }
	internal struct NativeBlob24Bytes15 { }
	internal struct NativeBlob24Bytes16 { }
	internal struct NativeBlob24Bytes17 { }
	internal struct NativeBlob24Bytes18 { }
	internal struct NativeBlob24Bytes19 { }
	internal struct NativeBlob24Bytes20 { }
	internal struct NativeBlob24Bytes21 { }
	internal struct NativeBlob24Bytes23 { }
	internal struct NativeBlob24Bytes24 { }
	internal struct NativeBlob24Bytes25 { }
	internal struct NativeBlob24Bytes26 { }
	internal struct NativeBlob24Bytes27 { }
	internal struct NativeBlob24Bytes28 { }
	internal struct NativeBlob24Bytes29 { }
	internal struct NativeBlob24Bytes31 { }
	internal struct NativeBlob24Bytes34 { }
	internal struct NativeBlob24Bytes37 { }
	internal struct NativeBlob24Bytes38 { }
	internal struct NativeBlob24Bytes39 { }
	internal struct NativeBlob24Bytes40 { }
	internal struct NativeBlob24Bytes41 { }
	internal struct NativeBlob24Bytes42 { }
	internal struct NativeBlob24Bytes44 { }
	internal struct NativeBlob24Bytes45 { }
	internal struct NativeBlob24Bytes46 { }
	internal struct NativeBlob24Bytes47 { }
	internal struct NativeBlob24Bytes48 { }
	internal struct NativeBlob24Bytes49 { }
	internal struct NativeBlob24Bytes50 { }
	internal struct NativeBlob24Bytes51 { }
	internal struct NativeBlob32Bytes01 { }
	internal struct NativeBlob8Bytes02 { }
	internal struct NativeBlob8Bytes05 { }
	internal struct NativeBlob8Bytes06 { }
	internal struct NativeBlob8Bytes07 { }
	internal struct NativeBlob8Bytes08 { }
	internal struct NativeBlob8Bytes09 { }
	internal struct NativeBlob8Bytes10 { }
	internal struct NativeBlob8Bytes11 { }
	internal struct NativeBlob8Bytes12 { }
	internal struct NativeBlob8Bytes13 { }
	internal struct NativeHandle8A { }
	internal struct NativeHandle8AH { }
	internal struct NativeHandle8AJ { }
	internal struct NativeHandle8AL { }
	internal struct NativeHandle8AM { }
	internal struct NativeHandle8AO { }
	internal struct NativeHandle8AP { }
	internal struct NativeHandle8AQ { }
	internal struct NativeHandle8AR { }
	internal struct NativeHandle8AS { }
	internal struct NativeHandle8AT { }
	internal struct NativeHandle8AU { }
	internal struct NativeHandle8AV { }
	internal struct NativeHandle8AW { }
	internal struct NativeHandle8AX { }
	internal struct NativeHandle8AY { }
	internal struct NativeHandle8AZ { }
	internal struct NativeHandle8BA { }
	internal struct NativeHandle8BC { }
	internal struct NativeHandle8BD { }
	internal struct NativeHandle8BE { }
	internal struct NativeHandle8BF { }
	internal struct NativeHandle8BG { }
	internal struct NativeHandle8BH { }
	internal struct NativeHandle8BI { }
	internal struct NativeHandle8BJ { }
	internal struct NativeHandle8BM { }
	internal struct NativeHandle8BO { }
	internal struct NativeHandle8BP { }
	internal struct NativeHandle8BQ { }
	internal struct NativeHandle8BR { }
	internal struct NativeHandle8BS { }
	internal struct NativeHandle8BU { }
	internal struct NativeHandle8BV { }
	internal struct NativeHandle8BW { }
	internal struct NativeHandle8BX { }
	internal struct NativeHandle8C { }
	internal struct NativeHandle8F { }
	internal struct NativeHandle8H { }
	internal struct NativeHandle8M { }
	internal struct NativeHandle8Q { }
	internal struct NativeHandle8V { }
	internal struct NativeHandle8Z { }
	internal struct NativeInferenceTypeList { }
	internal struct NativeRecord16A { }
	/// <summary>
	/// NativeRecord16D goes to zzd once as a pointer and three times by value; each by-value copy
	/// is a one-byte empty struct regardless of the 16 in its name.
	/// </summary>
	internal struct NativeRecord16D { }
	internal struct NativeRecord16_02 { }
	internal struct NativeRecord16_03 { }
	internal struct NativeRecord16_04 { }
	internal struct NativeRecord16_06 { }
	internal struct NativeRecord16_07 { }
	internal struct NativeRecord16_08 { }
	internal struct NativeRecord16_09 { }
	internal struct NativeRecord16_10 { }
	internal struct NativeRecord16_11 { }
	internal struct NativeRecord16_12 { }
	internal struct NativeRecord16_13 { }
	internal struct NativeRecord24A { }
	internal struct NativeRecord24AA { }
	internal struct NativeRecord24AB { }
	internal struct NativeRecord24AC { }
	internal struct NativeRecord24AH { }
	internal struct NativeRecord24AI { }
	internal struct NativeRecord24AJ { }
	internal struct NativeRecord24AK { }
	internal struct NativeRecord24AL { }
	internal struct NativeRecord24AM { }
	internal struct NativeRecord24AN { }
	internal struct NativeRecord24AO { }
	internal struct NativeRecord24AQ { }
	internal struct NativeRecord24AR { }
	internal struct NativeRecord24AS { }
	internal struct NativeRecord24AT { }
	internal struct NativeRecord24AU { }
	internal struct NativeRecord24AV { }
	internal struct NativeRecord24AW { }
	internal struct NativeRecord24AX { }
	internal struct NativeRecord24B { }
	internal struct NativeRecord24D { }
	internal struct NativeRecord24F { }
	internal struct NativeRecord24I { }
	internal struct NativeRecord24J { }
	internal struct NativeRecord24K { }
	internal struct NativeRecord24L { }
	internal struct NativeRecord24M { }
	internal struct NativeRecord24N { }
	internal struct NativeRecord24O { }
	internal struct NativeRecord24P { }
	internal struct NativeRecord24Q { }
	internal struct NativeRecord24R { }
	internal struct NativeRecord24S { }
	internal struct NativeRecord24T { }
	internal struct NativeRecord24V { }
	internal struct NativeRecord24W { }
	internal struct NativeRecord24X { }
	internal struct NativeRecord24Y { }
	internal struct NativeRecord24Z { }
	internal struct NativeRecord32A { }
	internal struct NativeRecord32_77 { }
	internal struct NativeRecord40_102 { }
	internal struct NativeRecord40_72 { }
	internal struct NativeRecord40_73 { }
	internal struct NativeRecord40_74 { }
	internal struct NativeRecord40_75 { }
	internal struct NativeRecord40_76 { }
	internal struct NativeRecord48_100 { }
	internal struct NativeRecord48_101 { }
	internal struct NativeRecord48_103 { }
	internal struct NativeRecord48_78 { }
	internal struct NativeRecord48_79 { }
	internal struct NativeRecord48_82 { }
	internal struct NativeRecord48_85 { }
	internal struct NativeRecord48_86 { }
	internal struct NativeRecord48_87 { }
	internal struct NativeRecord48_88 { }
	internal struct NativeRecord48_89 { }
	internal struct NativeRecord48_91 { }
	internal struct NativeRecord48_92 { }
	internal struct NativeRecord48_93 { }
	internal struct NativeRecord48_95 { }
	internal struct NativeRecord48_96 { }
	internal struct NativeRecord48_98 { }
	internal struct NativeRecord48_99 { }
	internal struct NativeRecord56_90 { }
	internal struct NativeRecord8_124 { }
	internal struct NativeRecord8_14 { }
	internal struct NativeRecord8_15 { }
	internal struct NativeRecord8_16 { }
	internal struct NativeRecord8_17 { }
	internal struct NativeRecord8_18 { }
	internal struct NativeRecord8_19 { }
	internal struct NativeRecord8_21 { }
	internal struct NativeRecord8_23 { }
	internal struct NativeRecord8_24 { }
	internal struct NativeRecord8_25 { }
	internal struct NativeRecord8_26 { }
	internal struct NativeRecord8_27 { }
	internal struct NativeRecord8_29 { }
	internal struct NativeRecord8_30 { }
	internal struct NativeRecord8_33 { }
	internal struct NativeRecord8_35 { }
	internal struct NativeRecord8_36 { }
	internal struct NativeRecord8_38 { }
	internal struct NativeRecord8_46 { }
	internal struct NativeRecord8_47 { }
	/// <summary>
	/// NativeRecord8_48 and NativeRecord8_49 are passed by value to ComputeDistance and
	/// DistanceByTag respectively, each with a std.input_iterator_tag, and both return a 64-bit
	/// long.
	/// </summary>
	internal struct NativeRecord8_48 { }
	internal struct NativeRecord8_49 { }
	internal struct NativeRecord8_50 { }
	internal struct NativeRecord8_54 { }
	internal struct NativeRecord8_55 { }
	internal struct NativeRecord8_56 { }
	internal struct NativeRecord8_57 { }
	internal struct NativeRecord8_59 { }
	internal struct NativeRecord8_60 { }
	internal struct NativeRecord8_61 { }
	internal struct NativeRecord8_62 { }
	internal struct NativeRecord8_64 { }
	internal struct NativeRecord8_66 { }
	internal struct NativeRecord8_67 { }
	internal struct NativeRecord8_68 { }
	internal struct NativeRecord8_69 { }
	internal struct NativeRecord8_70 { }
	internal struct NativeRecord8_71 { }
	internal struct NativeVectorBinates { }
	internal struct NativeVectorEdgeLoops { }
	internal struct NativeVectorInferenceLines { }
	internal struct NativeVectorInferenceObjects { }
	internal struct NativeVectorOrientations { }
	internal struct NativeVectorTriplets { }
	internal struct NativeVectorValueHandles { }
	internal struct NilTag { }
	internal struct NodeAllocator { }
	internal struct NodeAllocator40 { }
	internal struct NodeAllocator48 { }
	internal struct NodeAllocatorA { }
	internal struct NodeAllocatorB { }
	internal struct NodeBuffer { }
	internal struct NodeChain { }
	internal struct NodeHandle { }
	internal struct NodeIteratorSource { }
	internal struct NodeList
	{
		internal struct _Copy_tag { }
	}
	internal struct NodeListSource48 { }
	internal struct ObjectIdStringHandle { }
	internal struct OccurrenceAllocator { }
	internal struct OccurrenceBuffer { }
	internal struct OccurrenceList { }
	internal struct OccurrenceStateList { }
	internal struct PathHandleRecord { }
	internal struct PatternAllocator { }
	internal struct PatternBuffer { }
	internal struct PersistentAllocator { }
	internal struct PersistentSlotAllocator { }
	internal struct PointCloudManagerMap
	{
		internal struct _Copy_tag { }
	}
	internal struct PointCloudNodeAllocator { }
	internal struct PointCloudTreeValue { }
	internal struct PointerSlot { }
	internal struct PointerValueSource { }
	internal struct RectangleDataAllocator { }
	internal struct RectangleDataAllocatorProxy { }
	internal struct RectangleDataVector { }
	internal struct RefCountUses { }
	internal struct RefCountUsesSource { }
	internal struct RefCountWeaks { }
	internal struct StdComponentAllocator { }
	internal struct StdComponentArray { }
	internal struct StdComponentIterator { }
	internal struct StdComponentRange { }
	internal struct StdContainer
	{
		internal struct _Copy_tag { }
	}
	internal struct StdDocArray { }
	internal struct StdDoubleAllocator { }
	internal struct StdDoubleSlot { }
	internal struct StdFloorObserverArray { }
	internal struct StdFloorPointArray { }
	internal struct StdHudArray { }
	internal struct StdHudStorage { }
	internal struct StdIteratorBase { }
	internal struct StdListAllocator { }
	internal struct StdListBlock { }
	internal struct StdNodeAllocator { }
	internal struct StdStringStorage { }
	internal struct StringSlot { }
	internal struct UIntVector { }
	internal struct VariantArrayAllocator { }
	internal struct VariantNodeAllocator { }
	internal struct VariantNodeList { }
	internal struct VariantPairAllocator { }
	internal struct VariantParameterList { }
	internal struct WideStringValue
	{
		internal struct _Bxty { }
	}
	internal struct _Container_base12 { }
	internal struct _Iterator_base12 { }
	internal struct _Loop_vals_t { }
	internal struct _Node_base { }
	/// <summary>
	/// _Node_flags has only _Fl_none = 0 and _Node_type only _N_class = 0; aaat takes the first and
	/// aaau both.
	/// </summary>
	internal enum _Node_flags { _Fl_none }
	internal enum _Node_type { _N_class }
	internal struct aae { }
	internal struct aaf { }
	internal struct abb { }
	internal struct acd { }
	internal struct aco { }
	internal struct acp { }
	internal struct acw { }
	internal struct adc { }
	internal struct agh { }
	internal struct agj { }
	internal struct ao { }
	internal struct aqp { }
	internal struct aqw { }
	internal struct aqx { }
	internal struct asl { }
	internal struct atp { }
	internal struct att { }
	internal struct atx
	{
		internal struct _Grp_t { }
	}
	internal struct auc { }
	internal struct auf { }
	internal struct auj { }
	internal struct aup { }
	/// <summary>
	/// sizeof is 80 for aus and 48 for auu, the only sized structs in std; aaau and aaat take and
	/// return pointers to them.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 80)] internal struct aus { }
	[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct auu { }
	internal struct avq { }
	internal struct avu { }
	internal struct aw { }
	internal struct awd { }
	internal struct awe { }
	internal struct bdp { }
	internal struct bdq { }
	internal struct bdr { }
	internal struct bds { }
	internal struct beb { }
	internal struct bef { }
	internal struct beq { }
	internal struct ber { }
	internal struct ds { }
	internal struct input_iterator_tag { }
	internal struct nc { }
	internal struct nk { }
	internal struct nl { }
	internal struct ns { }
	internal struct nu { }
	internal struct oe
	{
		internal struct _Copy_tag { }
	}
	internal struct og { }
	internal struct oh { }
	internal struct ok { }
	internal struct ol { }
	internal struct oq { }
	internal struct ou { }
	internal struct ov { }
	internal struct ow { }
	internal struct ox { }
	internal struct oy { }
	internal struct pd { }
	internal struct pf { }
	internal struct pn
	{
		internal struct _Copy_tag { }
	}
	internal struct qa { }
	internal struct qb { }
	internal struct qo { }
	internal struct qs { }
	/// <summary>
	/// regex_constants is a struct, not a namespace, with a nested error_type; aeuu takes a
	/// regex_constants.error_type by value.
	/// </summary>
	internal struct regex_constants
	{
		internal struct error_type { }
	}
	internal struct wc { }
	internal struct wd
	{
		internal struct _Bxty { }
	}
}
internal struct tagMSG { }
internal struct tagVARIANT { }
internal struct triplet { }

internal partial class Module1
{
	/// <summary>
	/// All fields below are static and writable: one slot per AppDomain shared by all code that
	/// reaches Module1, each starting at its type's default. A Factory.DataObjectTypeEnum field
	/// such as this one therefore starts as 0, equal to DWGOVERLAY_LIGHTWEIGHT_DATAOBJECT, that
	/// enum's only named member.
	/// </summary>
	internal static Factory.DataObjectTypeEnum AccessPointDataObjectType;
	/// <summary>
	/// The int-typed …TypeCode fields are slots apart from the enum-typed …DataObjectType fields;
	/// C# does not convert between int and an enum implicitly, so copying one into the other needs
	/// a cast.
	/// </summary>
	internal static int AccessPointDataTypeCode;
	internal static Factory.DataObjectTypeEnum AccessPointsDataObjectType;
	internal static int AccessPointsDataTypeCode;
	internal static Factory.DataObjectTypeEnum ComponentDataObjectType;
	internal static int ComponentTypeCode;
	internal static Factory.DataObjectTypeEnum ConnectorDataObjectType;
	internal static Factory.DataObjectTypeEnum ConnectorInstanceDataObjectType;
	internal static int ConnectorInstanceTypeCode;
	internal static Factory.DataObjectTypeEnum ConnectorLinksDataType;
	/// <summary>
	/// ConnectorLinksVersion and MigrationDataVersion are plain ints, 0 until assigned.
	/// </summary>
	internal static int ConnectorLinksVersion;
	internal static int ConnectorTypeCode;
	/// <summary>
	/// DATAOBJECT_FACTORY_FLOOR is enum-typed and DATAOBJECT_FACTORY_FLOOR_1 an int; likewise
	/// LONG_DATAOBJECT_GRID is enum-typed while DATAOBJECT_GRID_1 is an int.
	/// </summary>
	internal static Factory.DataObjectTypeEnum DATAOBJECT_FACTORY_FLOOR;
	internal static int DATAOBJECT_FACTORY_FLOOR_1;
	internal static int DATAOBJECT_GRAPHICS_CONTEXT;
	internal static int DATAOBJECT_GRID_1;
	internal static int DATAOBJECT_PIVOT_1;
	internal static int DATAOBJECT_PIVOT_INSTANCE;
	/// <summary>
	/// EventListenEnabled, PointCloudEventsEnabled and SuppressorListenEnabled are bools that start
	/// false.
	/// </summary>
	internal static bool EventListenEnabled;
	/// <summary>
	/// Declared as int rather than System.Guid, so it holds a 32-bit number, 0 by default; NmsGuid
	/// and NmuGuid are ints as well.
	/// </summary>
	internal static int GUID_NULL;
	internal static Factory.DataObjectTypeEnum InsertPointDataObjectType;
	internal static int InsertPointDataTypeCode;
	internal static Factory.DataObjectTypeEnum InstanceDataObjectType;
	internal static int InstanceTypeCode;
	internal static Factory.DataObjectTypeEnum LONG_DATAOBJECT_GRAPHICS_CONTEXT;
	internal static Factory.DataObjectTypeEnum LONG_DATAOBJECT_GRAPHICS_GROUP;
	internal static Factory.DataObjectTypeEnum LONG_DATAOBJECT_GRID;
	internal static Factory.DataObjectTypeEnum LONG_DATAOBJECT_PIVOT;
	internal static Factory.DataObjectTypeEnum LONG_DATAOBJECT_PIVOT_INSTANCE;
	internal static Factory.DataObjectTypeEnum LinkDataObjectType;
	internal static int LinkTypeCode;
	internal static Factory.DataObjectTypeEnum MigrationDataType;
	internal static int MigrationDataVersion;
	internal static int NmsGuid;
	internal static int NmuGuid;
	internal static bool PointCloudEventsEnabled;
	internal static Factory.DataObjectTypeEnum SetLayerDataObjectType;
	internal static int SetLayerDataTypeCode;
	internal static bool SuppressorListenEnabled;
	internal static Factory.DataObjectTypeEnum VisibilityDataObjectType;
	internal static int VisibilityDataTypeCode;
	/// <summary>
	/// Starts at uninitialized, value 0 of __scrt_native_startup_state at the end of this file;
	/// initializing is 1 and initialized is 2.
	/// </summary>
	internal static __scrt_native_startup_state __scrt_current_native_startup_state;
	/// <summary>
	/// Unsigned, so it cannot hold a negative number; 0 until assigned.
	/// </summary>
	internal static uint __scrt_native_dllmain_reason;
	internal static bool bMeasuring;
	/// <summary>
	/// boo through fvb mix int and Factory.DataObjectTypeEnum fields; cqt, cuj, cwr, czn, czs and
	/// czu are the enum-typed ones.
	/// </summary>
	internal static int boo;
	internal static int bsr;
	internal static int bxs;
	internal static int cqs;
	internal static Factory.DataObjectTypeEnum cqt;
	internal static int cui;
	internal static Factory.DataObjectTypeEnum cuj;
	internal static int cwq;
	internal static Factory.DataObjectTypeEnum cwr;
	internal static int czm;
	internal static Factory.DataObjectTypeEnum czn;
	internal static int czr;
	internal static Factory.DataObjectTypeEnum czs;
	internal static int czt;
	internal static Factory.DataObjectTypeEnum czu;
	internal static int eax;
	internal static int egs;
	internal static int egu;
	internal static int fvb;
	/// <summary>
	/// Unsafe pointer fields hold raw addresses: each starts null, the garbage collector neither
	/// tracks nor frees what they point to, and reading them needs an unsafe context.
	/// </summary>
	internal unsafe static void* g_factoryGlobal;
	/// <summary>
	/// g_pContentBuilderAddinApplication and g_pFactoryAddinApplication share the type
	/// Framework.IAddInApplication* but are separate slots.
	/// </summary>
	internal unsafe static Framework.IAddInApplication* g_pContentBuilderAddinApplication;
	internal unsafe static Framework.IAddInApplication* g_pFactoryAddinApplication;
	internal unsafe static IFactoryDesignAPI* g_pFactoryDesignAPI;
	/// <summary>
	/// The pointer type ConstructGlobalSettings returns and DestroyGlobalSettings takes.
	/// </summary>
	internal unsafe static CFactoryGlobalSettings* globalSettingsInstance;
	internal unsafe static CSnapManager* gwg;
	/// <summary>
	/// Twenty untyped void* slots, iqx through irq, each starting null.
	/// </summary>
	internal unsafe static void* iqx;
	internal unsafe static void* iqy;
	internal unsafe static void* iqz;
	internal unsafe static void* ira;
	internal unsafe static void* irb;
	internal unsafe static void* irc;
	internal unsafe static void* ird;
	internal unsafe static void* ire;
	internal unsafe static void* irf;
	internal unsafe static void* irg;
	internal unsafe static void* irh;
	internal unsafe static void* iri;
	internal unsafe static void* irj;
	internal unsafe static void* irk;
	internal unsafe static void* irl;
	internal unsafe static void* irm;
	internal unsafe static void* irn;
	internal unsafe static void* iro;
	internal unsafe static void* irp;
	internal unsafe static void* irq;
	/// <summary>
	/// irx through mwi are ints starting at 0.
	/// </summary>
	internal static int irx;
	internal static int iur;
	internal static int jfs;
	internal static int jsd;
	internal static int juw;
	internal static int juy;
	internal static int kwg;
	internal static int lbt;
	internal static int lvm;
	internal static int mce;
	internal static int mwa;
	internal static int mwe;
	internal static int mwg;
	internal static int mwi;
	/// <summary>
	/// FWxHeadsUpDisplay*, the type abyj returns and accs takes.
	/// </summary>
	internal unsafe static FWxHeadsUpDisplay* nug;
	internal static bool nvl;
	/// <summary>
	/// oim is a 64-bit long and oin a 32-bit int: int to long widens implicitly, long to int needs
	/// a cast.
	/// </summary>
	internal static long oim;
	internal static int oin;
	internal static bool ojn;
	/// <summary>
	/// sbyte is signed 8-bit, range −128 to 127; olv, a few lines down, has the same type.
	/// </summary>
	internal static sbyte olm;
	internal static f.Progress olo;
	internal static f.Progress olq;
	internal static bool olr;
	internal static bool olt;
	internal static sbyte olv;
	internal static bool olw;
	internal static bool olx;
	internal static f.Progress oly;
	internal static bool olz;
	internal static f.Progress oma;

	/// <summary>
	/// Each extern here carries the same attributes: Cdecl means the caller removes the arguments
	/// after the call and must match the native declaration; SetLastError = true makes the runtime
	/// save the thread's last-error value right after the call, readable through
	/// Marshal.GetLastWin32Error until the next such call overwrites it;
	/// SuppressUnmanagedCodeSecurity, under .NET Framework code access security, drops the per-call
	/// stack walk for unmanaged-code permission.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* AfxFindResourceHandle(long p0, long p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void AfxThrowInvalidArgException();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void AfxThrowMemoryException();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void AfxThrowOleException(int p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void AfxTryCleanup();
	/// <summary>
	/// The ulong count is 64-bit unsigned, so a negative int needs an explicit cast; the void*
	/// result is raw native memory the garbage collector does not track.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* AllocateNative(ulong p0);
	/// <summary>
	/// The Apply… externs from here to ApplyViewBlockInsertionPoint each take a pointer to their
	/// own overrider struct and one value: an int for most, an empty enum for the last two, whose
	/// default is 0.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ApplyBackgroundUpdates(CDrawingEnableBackgroundUpdatsOverrider* p0, int p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ApplyConstraintRedundancyAnalysis(CConstraintRedundancyAnalysisOverrider* p0, int p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ApplyDynamicPromptState(CAutoDynamicPromptOverride* p0, int p1);
	/// <summary>
	/// Returns int and takes a MatrixHandle*, unlike the void Apply… externs around it.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ApplyFeatureInstanceMatrix(CClientFeatureInstance* p0, MatrixHandle* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ApplyMemorySavingMode(CDrawingMemorySavingModeOverrider* p0, int p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ApplyOldVersionsToKeep(COldVersionsToKeepOverrider* p0, int p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ApplySketchCreationOnNewPart(CSketchCreationOnNewPart* p0, SketchCreationOnNewPartEnum p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ApplyViewBlockInsertionPoint(CDrawingViewBlockInsertionPointOverrider* p0, ViewBlockInsertionPointEnum p1);
	/// <summary>
	/// char* points at 2-byte UTF-16 units and is passed unchanged; a managed string must be pinned
	/// for the call, and fixed on a string yields a pointer to its characters followed by a zero.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void AssignAssetFolderPath(ATL.AssetFolderPath* p0, char* p1);
	/// <summary>
	/// The source is an untyped void*, so any pointer converts to it implicitly.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void AssignComBstr(ATL.CComBSTR* p0, void* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void AssignDesignViewLockHandle(NativeBlock074* p0, long p1);
	/// <summary>
	/// AssignPath takes two ATL.AssetFolderPath* while AssignString takes the same target with a
	/// void* source; acqu and acqx share AssignPath's shape.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void AssignPath(ATL.AssetFolderPath* p0, ATL.AssetFolderPath* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void AssignPivotImp(CPivotImp* p0, CPivotImp* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void AssignString(ATL.AssetFolderPath* p0, void* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void AutoLinkComponent(CComponentInstance* p0);
	/// <summary>
	/// A bool result uses the default Win32 BOOL marshaling: four bytes, any nonzero value reading
	/// as true.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool BringPointOntoFloorPlane(CSnap* p0, Point* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool CheckDocument(NativeBlock079* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ClearAccessPointTree(std.AccessPointTree* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ClearComponentManager(CComponentManager* p0);
	/// <summary>
	/// The Clear… externs take pointers to distinct std types, so a pointer meant for
	/// ClearListNodes (NativeBlob24Bytes17) does not compile as an argument to ClearListener
	/// (NativeBlob24Bytes31).
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ClearContainer(std.NativeBlob24Bytes06* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ClearHashMapNodes(std.NativeBlob24Bytes28* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ClearInferenceTypeList(std.NativeInferenceTypeList* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ClearListNodes(std.NativeBlob24Bytes17* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ClearListener(std.NativeBlob24Bytes31* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ClearPointCloudTree(std.PointCloudManagerMap* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ClearQueueCore(std.NativeBlob24Bytes03* p0);
	/// <summary>
	/// ComparePathString and CompareStrings return an int; CompareStrings takes an untyped void*
	/// first argument rather than an AssetFolderPath*.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ComparePathString(ATL.AssetFolderPath* p0, char* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CompareStrings(void* p0, char* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CompareVersions(CProductVersion* p0, CProductVersion* p1);
	/// <summary>
	/// The three arguments are empty structs passed by value, each marshaled as one byte; the
	/// result is a 64-bit long, and no pointer is involved, so no unsafe modifier.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern long ComputeDistance(std.NativeRecord8_48 p0, std.NativeRecord8_48 p1, std.input_iterator_tag p2);
	/// <summary>
	/// Takes the 112-byte CPointCloudAccessPoints* and a Document*, and returns the same pointer
	/// type.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPointCloudAccessPoints* ConstructAccessPoints(CPointCloudAccessPoints* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ConstructBinate(binate* p0, binate* p1);
	/// <summary>
	/// The bool argument is marshaled as a four-byte BOOL, so true arrives as 1 and false as 0; the
	/// result is a Data_t*, whose sizeof is 24.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern _bstr_t.Data_t* ConstructBstrData(_bstr_t.Data_t* p0, char* p1, bool p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CComponent* ConstructComponent(CComponent* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CComponentInstance* ConstructComponentInstance(CComponentInstance* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CConnector* ConstructConnector(CConnector* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CConnectorLink* ConstructConnectorLink(CConnectorLink* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CConnectorLinks* ConstructConnectorLinks(CConnectorLinks* p0, Document* p1);
	/// <summary>
	/// ConstructDwgUnderlaySnap and the other Construct…Snap externs below share the shape (snap
	/// pointer, int, CBaseCommand*) and return a pointer of the same snap type; swapping two of
	/// them fails to compile because each names its own snap struct.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CDWGUnderlaySnap* ConstructDwgUnderlaySnap(CDWGUnderlaySnap* p0, int p1, CBaseCommand* p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CEdgeSnap* ConstructEdgeSnap(CEdgeSnap* p0, int p1, CBaseCommand* p2);
	/// <summary>
	/// ConstructFloorData and ConstructGridData take an untyped void* second argument, not the
	/// Document* most Construct… externs take.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFactoryFloorData* ConstructFloorData(CFactoryFloorData* p0, void* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFactoryGlobalSettings* ConstructGlobalSettings(CFactoryGlobalSettings* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* ConstructGraphicsGroup(CGraphicsGroup* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFactoryGridData* ConstructGridData(CFactoryGridData* p0, void* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CInsertPoint* ConstructInsertPoint(CInsertPoint* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CMeshEdgeSnap* ConstructMeshEdgeSnap(CMeshEdgeSnap* p0, int p1, CBaseCommand* p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* ConstructPivot(CPivot* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* ConstructPivotInstance(CPivotInstance* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* ConstructRectFloorDefinition(CFactoryRectFloorDefinition* p0, CFactoryRectFloorDefinition* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CSetLayerData* ConstructSetLayerData(CSetLayerData* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CSketchArcSnap* ConstructSketchArcSnap(CSketchArcSnap* p0, int p1, CBaseCommand* p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CSketchCircleSnap* ConstructSketchCircleSnap(CSketchCircleSnap* p0, int p1, CBaseCommand* p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CSketchEllipseSnap* ConstructSketchEllipseSnap(CSketchEllipseSnap* p0, int p1, CBaseCommand* p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CSketchLineSnap* ConstructSketchLineSnap(CSketchLineSnap* p0, int p1, CBaseCommand* p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CSketchSplineSnap* ConstructSketchSplineSnap(CSketchSplineSnap* p0, int p1, CBaseCommand* p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CTrailLineSnap* ConstructTrailLineSnap(CTrailLineSnap* p0, int p1, CBaseCommand* p2);
	/// <summary>
	/// ConstructTriplet takes two triplet pointers, as ConstructBinate does for binate;
	/// DestroyTriplet and DestroyBinate take one.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ConstructTriplet(triplet* p0, triplet* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPointCloudAccessPointVisibilityData* ConstructVisibilityData(CPointCloudAccessPointVisibilityData* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CWorkAxisSnap* ConstructWorkAxisSnap(CWorkAxisSnap* p0, int p1, CBaseCommand* p2);
	/// <summary>
	/// The third argument is the empty AccessPointTree._Copy_tag by value; CopyInferenceContainer,
	/// which follows, takes two InferenceContainer pointers and no tag.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CopyAccessPointTree(std.AccessPointTree* p0, std.AccessPointTree* p1, std.AccessPointTree._Copy_tag p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CopyInferenceContainer(std.InferenceContainer* p0, std.InferenceContainer* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CopyManagerBuffer(std.ManagerList* p0, std.ManagerList* p1, std.ManagerList._Copy_tag p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CopyNodeBuffer(std.NodeList* p0, std.NodeList* p1, std.NodeList._Copy_tag p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CopyPointCloudTree(std.PointCloudManagerMap* p0, std.PointCloudManagerMap* p1, std.PointCloudManagerMap._Copy_tag p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CopyUcsCore(CFactoryUCS* p0, CFactoryUCS* p1);
	/// <summary>
	/// The enum argument travels as its integer value; while a Module1 enum field is unassigned it
	/// is 0, so passing it sends DWGOVERLAY_LIGHTWEIGHT_DATAOBJECT.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CDataObject* CreateDataObject(Factory.DataObjectTypeEnum p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeactivateActivationContext(CActivationContext* p0);
	/// <summary>
	/// Deallocate, DeallocateBlock, DeallocateElements and DeallocateMemory share the shape (void*,
	/// ulong, ulong), as does ono, so the compiler accepts the same arguments for each.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void Deallocate(void* p0, ulong p1, ulong p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeallocateBlock(void* p0, ulong p1, ulong p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeallocateElements(void* p0, ulong p1, ulong p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeallocateMemory(void* p0, ulong p1, ulong p2);
	/// <summary>
	/// DefaultPathStorageA, B and C take no arguments and each return an ATL.AssetFolderPath*.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.AssetFolderPath* DefaultPathStorageA();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.AssetFolderPath* DefaultPathStorageB();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.AssetFolderPath* DefaultPathStorageC();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int DeleteFileW(char* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyBinate(binate* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyBinateKdTree(KDTree.BinateKdTree* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyComponentManagers(CComponentManagers* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyComponents(CComponents* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyCompositeMigrator(CCompositeMigrator* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyContentSettings(CContentSettings* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyGeEntity3d(AcGeEntity3d* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyGlobalSettings(CFactoryGlobalSettings* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyPointCloudAccessPointManagers(CPointCloudAccessPointManagers* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyPreviewWindow(CContentPreviewWnd* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyTransactionManager(CTransactionManager* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyTriplet(triplet* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyTripletKdTree(KDTree.TripletKdTree* p0);
	/// <summary>
	/// The uint second argument cannot be negative; a negative int reaches it only through an
	/// unchecked cast, which wraps, e.g. −1 becomes 4294967295.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyValueHandle(ValueHandleM* p0, uint p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestructOrientationInference(COrientationInference* p0);
	/// <summary>
	/// The eSnapType argument is sent as its integer: DisableSnap(settings, eSnapType.eGridSnap)
	/// passes 10, and EnableSnap takes the same pair.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DisableSnap(CSnapSettings* p0, eSnapType p1);
	/// <summary>
	/// Same shape as ComputeDistance but with NativeRecord8_49 instead of NativeRecord8_48, so the
	/// two cannot take each other's arguments.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern long DistanceByTag(std.NativeRecord8_49 p0, std.NativeRecord8_49 p1, std.input_iterator_tag p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void EnableSnap(CSnapSettings* p0, eSnapType p1);
	/// <summary>
	/// Returns bool marshaled as a four-byte BOOL; FilePathEquals, MatchesNodeBinate and
	/// MatchesNodeTriplet follow the same rule.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool EqualsFloorDefinition(CFactoryFloorDefinition* p0, CFactoryFloorDefinition* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool FilePathEquals(CFilePath* p0, CFilePath* p1);
	/// <summary>
	/// Returns an ITS.CG.CGiRectangleData** and takes two of them, a ulong count, a
	/// std.RectangleDataAllocator* and an empty std.AllocatorTag by value; pointer results like
	/// this are raw addresses with no managed lifetime.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ITS.CG.CGiRectangleData** FillElementsUninitialized(ITS.CG.CGiRectangleData** p0, ulong p1, ITS.CG.CGiRectangleData** p2, std.RectangleDataAllocator* p3, std.AllocatorTag p4);
	/// <summary>
	/// FillQhFromVector takes a NativeHandle8Z* second, while FillQvFromVector and
	/// FillQvFromVectorAlt both take a NativeBlob8Bytes02* with identical signatures, so only the
	/// name selects between those two.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void FillQhFromVector(std.RectangleDataVector* p0, std.NativeHandle8Z* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void FillQvFromVector(std.RectangleDataVector* p0, std.NativeBlob8Bytes02* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void FillQvFromVectorAlt(std.RectangleDataVector* p0, std.NativeBlob8Bytes02* p1);
	/// <summary>
	/// FindComponentManager takes an untyped void* key, while OpenComponentManagerCore takes a
	/// Document*; both return CComponentManager*.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CComponentManager* FindComponentManager(CComponentManagers* p0, void* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* FindGraphicsGroup(CGraphicsContext* p0, ATL.AssetFolderPath* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CGraphicsObject* FindGraphicsObjectCore(void* p0, ATL.AssetFolderPath* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CComponentInstance* FindInstanceByOccurrence(CComponentManager* p0, ComponentOccurrence* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPointCloudAccessPointManager* FindPointCloudManager(CPointCloudAccessPointManagers* p0, Document* p1);
	/// <summary>
	/// Two FreeNative overloads differ only in the second parameter: a ulong argument picks this
	/// one and a pointer or null picks the next, so FreeNative(p, 16UL) and FreeNative(p, null)
	/// bind differently; an int literal such as 16 also converts to ulong and picks this one.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void FreeNative(void* p0, ulong p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void FreeNative(void* p0, void* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetAccessPointsState(CPointCloudAccessPoints* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* GetCString(ATL.AssetFolderHandle* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CComponent* GetComponent(CComponentInstance* p0, bool p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong GetComponentFlagValue(CComponent* p0);
	/// <summary>
	/// Returns CComponent.ComponentType, so a native 0 reads as kCableComponent and 1 as
	/// kConnectorComponent; the argument is a CComponentInstance*, not a CComponent*.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CComponent.ComponentType GetComponentType(CComponentInstance* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CConnectorInstance* GetConnectedTarget(CConnectorInstance* p0, bool p1);
	/// <summary>
	/// p2 is the address of a double the native side can write; GetConnectorInstanceDistanceInView
	/// adds a View* between the two instances.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetConnectorInstanceDistance(CConnectorInstance* p0, CConnectorInstance* p1, double* p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetConnectorInstanceDistanceInView(CConnectorInstance* p0, View* p1, CConnectorInstance* p2, double* p3);
	/// <summary>
	/// Point** passes the address of a Point* variable, so the native side can store a pointer in
	/// it; GetConnectorLocationInView does the same with Point2d** and a View*.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetConnectorLocation(CConnectorInstance* p0, Point** p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetConnectorLocationInView(CConnectorInstance* p0, View* p1, Point2d** p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CConnector.Type GetConnectorType(CConnector* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetCurrentProductVersion();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Factory.DataObjectTypeEnum GetDataObjectTypeFromDispatch(IDispatch* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetDefaultInferenceType(std.NativeInferenceTypeList* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CConnectorInstance* GetDestinationConnectorInstance(CConnectorLink* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetDynamicPromptState(CAutoDynamicPromptOverride* p0);
	/// <summary>
	/// Four pointer-to-pointer slots follow the imp, one Point** and three UnitVector**;
	/// GetPivotFrame has the same tail with a CPivot* first.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetFaceEdgeFrame(CConnectorFaceEdgeImp* p0, Point** p1, UnitVector** p2, UnitVector** p3, UnitVector** p4);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetFeatureName(CClientFeatureInstance* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CConnectorInstance* GetFirstConnector(CConnectorLink* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetGraphicsNode(Framework.CGiNode* p0, ulong p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint GetInferenceData(void* p0);
	/// <summary>
	/// Takes and returns a plain int with no pointer, so it is declared without unsafe, unlike most
	/// externs here.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern int GetKeyState(int p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetMainOccurrence(CMultiOccurrenceTransformer* p0);
	/// <summary>
	/// The long index is 64-bit; the result is the same MatrixHandle* type it receives.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern MatrixHandle* GetMatrixHandleAt(MatrixHandle* p0, long p1);
	/// <summary>
	/// GetOwnerComponent and GetOwnerComponentInstance have identical signatures
	/// (CClientFeatureInstance* in, CComponentInstance* out), so the compiler cannot catch one used
	/// in place of the other.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CComponentInstance* GetOwnerComponent(CClientFeatureInstance* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CComponentInstance* GetOwnerComponentInstance(CClientFeatureInstance* p0);
	/// <summary>
	/// GetPathChars, GetCString, GetStringChars and acqv share the signature ATL.AssetFolderHandle*
	/// to char*; the result is a raw pointer, and new string(p) copies the UTF-16 units up to the
	/// first zero.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* GetPathChars(ATL.AssetFolderHandle* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetPivotFrame(CPivot* p0, Point** p1, UnitVector** p2, UnitVector** p3, UnitVector** p4);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetPivotInstanceName(void* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPivot.PivotType GetPivotType(CPivot* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetPointX(Point* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetPointY(Point* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetPointZ(Point* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CConnectorInstance* GetSecondConnector(CConnectorLink* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CConnectorInstance* GetSourceConnectorInstance(CConnectorLink* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* GetStringChars(ATL.AssetFolderHandle* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetStringLength(ATL.AssetFolderHandle* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MSGMAP* GetVerifyDialogMessageMap();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRuntimeClass* GetVerifyDialogRuntimeClass();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool HasComponentHandle(NativeBlock042* p0, int p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool HasConnectorId(CConnectorInstance* p0, ATL.AssetFolderPath* p1);
	/// <summary>
	/// InitializeDefaultPaths, like RegisterPreferences, takes and returns nothing and so is
	/// declared without unsafe.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void InitializeDefaultPaths();
	/// <summary>
	/// InsertValueCore and InsertValueCoreCopy share a signature, as do RemoveValueCore and
	/// RemoveValueCoreCopy; std.NativeHandle8Z is passed by value as a one-byte empty struct
	/// between pointer arguments.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void InsertValueCore(std.RectangleDataVector* p0, std.NativeHandle8BJ* p1, std.NativeHandle8Z p2, ITS.CG.CGiRectangleData** p3);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void InsertValueCoreCopy(std.RectangleDataVector* p0, std.NativeHandle8BJ* p1, std.NativeHandle8Z p2, ITS.CG.CGiRectangleData** p3);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool IsComponentEnabled(CComponentInstance* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool IsConnectorBlocked(CConnectorInstance* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool IsConnectorConnected(CConnectorInstance* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool IsEmptyString(ATL.AssetFolderHandle* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool IsGraphicsNodeInGroup(CGraphicsContext* p0, void* p1, ATL.AssetFolderPath* p2, ATL.AssetFolderPath* p3);
	/// <summary>
	/// Two doubles by value and a bool marshaled as a four-byte BOOL; no pointers, so declared
	/// without unsafe.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern bool IsLessThan(double p0, double p1);
	/// <summary>
	/// The five IsSketch…SnapHit externs share the tail (IDispatch*, Point*, Point2d*, View*) and
	/// differ only in the snap pointer type first, which is what keeps them apart at compile time.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool IsSketchArcSnapHit(CSketchArcSnap* p0, IDispatch* p1, Point* p2, Point2d* p3, View* p4);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool IsSketchCircleSnapHit(CSketchCircleSnap* p0, IDispatch* p1, Point* p2, Point2d* p3, View* p4);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool IsSketchEllipseSnapHit(CSketchEllipseSnap* p0, IDispatch* p1, Point* p2, Point2d* p3, View* p4);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool IsSketchLineSnapHit(CSketchLineSnap* p0, IDispatch* p1, Point* p2, Point2d* p3, View* p4);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool IsSketchSplineSnapHit(CSketchSplineSnap* p0, IDispatch* p1, Point* p2, Point2d* p3, View* p4);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool IsValidNode(ITS.CXMLNode* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int LinkConnectors(CConnectorInstance* p0, CConnectorInstance* p1, bool p2, void* p3);
	/// <summary>
	/// LoadBitmapW takes (void*, long) and LoadCursorW (long, long); both return void*.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* LoadBitmapW(void* p0, long p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int LoadClientFeatureInstanceXml(CClientFeatureInstance* p0, ITS.CXMLNode* p1, bool p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* LoadCursorW(long p0, long p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int LoadDataObject(CDataObject* p0, ITS.CXMLNode* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void LoadDwgSettingsDefaults(CDwgSettings* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int LoadFloorDefinitionVersion(CFactoryFloorDefinition* p0, ITS.CXMLNode* p1, int p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void LoadRectFloorVersion1(CFactoryRectFloorDefinition* p0, ITS.CXMLNode* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void LoadRectFloorVersion2(CFactoryRectFloorDefinition* p0, ITS.CXMLNode* p1);
	/// <summary>
	/// The ulong fourth argument is 64-bit unsigned; MatchesNodeTriplet mirrors this for the
	/// triplet tree types.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool MatchesNodeBinate(KDTree.BinateKdTree* p0, KDTree.BinateKdNode* p1, binate* p2, ulong p3);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool MatchesNodeTriplet(KDTree.TripletKdTree* p0, KDTree.TripletKdNode* p1, triplet* p2, ulong p3);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ITS.CG.CGiRectangleData** MoveElementsUninitialized(ITS.CG.CGiRectangleData** p0, ITS.CG.CGiRectangleData** p1, ITS.CG.CGiRectangleData** p2, std.RectangleDataAllocator* p3);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void MoveInferenceContainer(std.InferenceContainer* p0, std.InferenceContainer* p1);
	/// <summary>
	/// MoveInstances takes a std.ComponentInstanceAllocator* and MoveInstancesSequential a
	/// std.StdComponentAllocator*, with the same three CComponentInstance** otherwise; soo has
	/// MoveInstancesSequential's arguments but returns void.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CComponentInstance** MoveInstances(CComponentInstance** p0, CComponentInstance** p1, CComponentInstance** p2, std.ComponentInstanceAllocator* p3);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CComponentInstance** MoveInstancesSequential(CComponentInstance** p0, CComponentInstance** p1, CComponentInstance** p2, std.StdComponentAllocator* p3);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CComponentManager* OpenComponentManagerCore(CComponentManagers* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ParseVersionString(CProductVersion* p0, char* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PrepareComponentManager(CComponentManager* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int PrepareConnection(CConnectorInstance* p0, CConnectorInstance* p1, bool p2);
	/// <summary>
	/// The Query…FromDispatch externs each pair a handle or block pointer with an IDispatch* and
	/// return int; IDispatch is an empty struct here, so the IDispatch* is a raw pointer and the
	/// marshaler adds no reference counting on the way.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int QueryArc3dFromDispatch(Arc3dHandle* p0, IDispatch* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int QueryBSplineCurveFromDispatch(NativeBlock012* p0, IDispatch* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int QueryCircleFromDispatch(NativeBlock025* p0, IDispatch* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int QueryClientFeature(CClientFeatureObject* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int QueryDocumentInterface(NativeBlock002* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int QueryEllipseFullFromDispatch(NativeBlock094* p0, IDispatch* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int QueryEllipticalArcFromDispatch(NativeBlock096* p0, IDispatch* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int QueryInstanceFlagsCore(CComponentInstance* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int QueryInstanceStateCore(CComponentInstance* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int QueryLineSegmentFromDispatch(LineSegmentHandle* p0, IDispatch* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int QueryPolyline3dFromDispatch(Polyline3dHandle* p0, IDispatch* p1);
	/// <summary>
	/// Three integer arguments (long, uint, long) and no pointers, hence no unsafe modifier.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void RawDllMain(long p0, uint p1, long p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ReadFloorDefinitionNode(CFactoryFloorDefinition* p0, ITS.CXMLNode* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ReadGridData(ITS.CXMLNode* p0, CFactoryGridData* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ReadMatrix(Matrix** p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RefreshComponentCore(CComponent* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RefreshComponentManager(CComponentManager* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RefreshPointCloudAccessPoints(CPointCloudAccessPointManager* p0);
	/// <summary>
	/// Takes an enum value and an untyped void*; UnregisterDataObject takes only the enum, and both
	/// return bool marshaled as a four-byte BOOL.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool RegisterDataObject(Factory.DataObjectTypeEnum p0, void* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void RegisterPreferences();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleaseAssetFolderPath(ATL.AssetFolderPath* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleaseAtlHandle(ATL.AtlHandle* p0);
	/// <summary>
	/// Takes a bare ulong, not a pointer; a pointer converts to ulong only with an explicit cast.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void ReleaseBstrData(ulong p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleaseClientFeature(CClientFeatureObject* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleaseComPointer(ATL.ComPtrBase* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleaseCurveBasedSnap(CCurveBasedSnap* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleaseHandle(ReleasableHandle* p0, uint p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleaseInstanceCore(CComponentInstance* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleasePath(ATL.AssetFolderPath* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleasePointBasedSnap(CPointBasedSnap* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleaseSnap(CSnap* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleaseString(ATL.AssetFolderPath* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RemoveOccurrenceEntity(CMultiOccurrenceTransformer* p0, IDispatch* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RemoveValueCore(std.RectangleDataVector* p0, ITS.CG.CGiRectangleData** p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RemoveValueCoreCopy(std.RectangleDataVector* p0, ITS.CG.CGiRectangleData** p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ResetFloorDefinition(CFactoryFloorDefinition* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ResetOccurrenceTransformCore(CMultiOccurrenceTransformer* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ResetPointer(std.NativeBlob24Bytes21* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RunMigration(CMigrationService* p0, Document* p1);
	/// <summary>
	/// SafeArrayDestroy takes a long and SafeArrayUnlock a ulong, both plain integers, so a pointer
	/// passed to either must be cast first.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern int SafeArrayDestroy(long p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern int SafeArrayUnlock(ulong p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SaveClientFeatureInstanceXml(CClientFeatureInstance* p0, ITS.CXMLNode* p1, bool p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SaveDataObject(CDataObject* p0, ITS.CXMLNode* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetCursor(void* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetDocumentDirtySuppressed(DocumentDirtySuppressor* p0, long p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetFaceConnectorToTarget(CConnector* p0, Document* p1, CConnector* p2, bool p3);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetScreenUpdatingOverride(CAutoScreenUpdatingOverride* p0, bool p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetSilentOperationOverride(CAutoSilentOperationOverride* p0, bool p1);
	/// <summary>
	/// SetUcsX, SetUcsY and SetUcsZ share the shape (ulong, void*).
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetUcsX(ulong p0, void* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetUcsY(ulong p0, void* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetUcsZ(ulong p0, void* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetXyzPivotToTarget(CPivot* p0, Document* p1, CPivot* p2, bool p3);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool ShouldRunMigration(CMigrationService* p0, Document* p1);
	/// <summary>
	/// SuppressComponent takes (ulong, short), short being 16-bit signed, −32768 to 32767;
	/// UnsuppressComponent takes only the ulong.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void SuppressComponent(ulong p0, short p1);
	/// <summary>
	/// SysFreeString takes ushort* while SysStringByteLen takes char*; both point at 2-byte units,
	/// but C# converts between the two pointer types only with an explicit cast.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SysFreeString(ushort* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong SysStringByteLen(char* p0);
	/// <summary>
	/// The Tidy… externs each take a pointer to one specific std type, so each accepts only that
	/// type's pointer.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TidyBlob14(std.NativeBlob24Bytes14* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TidyBlob18(std.NativeBlob24Bytes18* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TidyBlob24Bytes12(std.NativeBlob24Bytes12* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TidyBlob24Bytes13(std.NativeBlob24Bytes13* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TidyBlob24Bytes16(std.NativeBlob24Bytes16* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TidyBlob24Bytes40(std.NativeBlob24Bytes40* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TidyBlob24Bytes41(std.NativeBlob24Bytes41* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TidyBlob24Bytes48(std.NativeBlob24Bytes48* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TidyBlob39(std.NativeBlob24Bytes39* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TidyManagerBuffer(std.ManagerList* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TidyNodeBuffer(std.NodeList* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TidyNodes(std.NativeBlob24Bytes24* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TidyVector(std.RectangleDataVector* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ToVersionCode(void* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void UnhookWindowsHookEx(long p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern bool UnregisterDataObject(Factory.DataObjectTypeEnum p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void UnsuppressComponent(ulong p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void UpdateAccessPoints(CPointCloudAccessPoints* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int UpdateLayerManager(CFactoryLayerManager* p0);
	/// <summary>
	/// VariantClear, VariantCopy and VariantInit take tagVARIANT*, which has sizeof 1 here, so
	/// storage for one cannot be sized with sizeof(tagVARIANT).
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void VariantClear(tagVARIANT* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void VariantInit(tagVARIANT* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WriteGridData(ITS.CXMLNode* p0, CFactoryGridData* p1);
	/// <summary>
	/// _app_exit_callback, _cexit, _exit_callback and _invalid_parameter_noinfo take and return
	/// nothing; _atexit_m takes one void*.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void _app_exit_callback();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _atexit_m(void* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();
	/// <summary>
	/// Returns int*: *_errno() reads the int it points at, and the pointer is a raw address with no
	/// managed lifetime.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int* _errno();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void _exit_callback();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void _invalid_parameter_noinfo();
	/// <summary>
	/// aaat and aaau return the same pointer type they take first; the flag and type enums each
	/// pass as their integer, 0 for _Fl_none and _N_class.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.auu* aaat(std.auu* p0, std._Node_flags p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.aus* aaau(std.aus* p0, std._Node_type p1, std._Node_flags p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void aabp(std.NativeBlob24Bytes51* p0);
	/// <summary>
	/// aacq passes a char* with a plain 32-bit int beside it.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int aacq(ATL.CComBSTR* p0, char* p1, int p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void aahf(Framework.CGiNode* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int aaje(hb* p0, ComponentDefinition* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void aako(std.NativeBlob24Bytes42* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool aalk(DocumentVersionHolder* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool aalm(DocumentVersionHolder* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void aalz(Point2d* p0, Point** p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool ablh(KDTree.SortPredicate* p0, binate* p1, binate* p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool ablj(KDTree.TripletPredicate* p0, triplet* p1, triplet* p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void abqb(binate* p0, binate* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void abqd(triplet* p0, triplet* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void absb(std.NativeBlob24Bytes50* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void absc(std.NativeBlob24Bytes37* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void abte(MatrixHandle* p0, uint p1);
	/// <summary>
	/// abtf takes two longs and returns int with no pointers, so it is declared without unsafe.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern int abtf(long p0, long p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void abvq(std.NativeBlob24Bytes38* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void abwf(ATL.ComponentHandleCast* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void abwg(ATL.ComponentRefCast* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void abwt(FoHandle* p0, uint p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MSGMAP* abyb();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern FWxHeadsUpDisplay* abyj(bool p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MSGMAP* abyu();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool acaq(FWxHeadsUpDisplayEditField* p0);
	/// <summary>
	/// CPoint p3 is an empty struct passed by value and marshaled as one byte.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int acas(FWxHeadsUpDisplayEditField* p0, CWnd* p1, CPaintDC* p2, CPoint p3);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void accs(FWxHeadsUpDisplay* p0, CWnd* p1, CPoint p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void acev(std.NativeBlob24Bytes25* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void acew(std.NativeBlob24Bytes23* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void acle(SetWindowsMessageHook* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void acmi(CDockableWindow* p0, bool p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void acny(void* p0, long p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern bool acos();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern bool acot();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void acow();
	/// <summary>
	/// The string argument uses default DllImport marshaling with no CharSet given, so the runtime
	/// passes a temporary zero-terminated copy in the default ANSI encoding for the duration of the
	/// call.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void acpu(bes* p0, string p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void acqu(ATL.AssetFolderPath* p0, ATL.AssetFolderPath* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* acqv(ATL.AssetFolderHandle* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void acqw(ATL.AssetFolderPath* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void acqx(ATL.AssetFolderPath* p0, ATL.AssetFolderPath* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool acrb(ATL.AssetFolderHandle* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void acrg(long p0);
	/// <summary>
	/// actn, actp and actr each take a Point* and return a double; adwi, adwj and adwk take a
	/// Point* and a double and return nothing.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double actn(Point* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double actp(Point* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double actr(Point* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int acut(ATL.AssetFolderHandle* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char acyi(ATL.AssetFolderHandle* p0, int p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool acyl(Point* p0, Point* p1, double p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void adat(ITS.CG.CGiCubeFacePrimitive* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void adau(ITS.CG.CGiCubeFacePrimitive* p0, ITS.CG.CGiCubeFacePrimitive* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void adhd();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int adiv(Framework.CGiNode* p0, EventTimingEnum p1, Point* p2, Point2d* p3, View* p4);
	/// <summary>
	/// adjr and adjt return a double from a Point2d*; adjs and adju take a Point2d* and a double.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double adjr(Point2d* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void adjs(Point2d* p0, double p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double adjt(Point2d* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void adju(Point2d* p0, double p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int adkb(Point* p0, Point* p1, Vector** p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int admf(ITS.CG.CGiBasePrimitive* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void adne(long p0, Matrix* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int adql(ulong p0, Point2d* p1, double* p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HWND__* adrr();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void adwi(Point* p0, double p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void adwj(Point* p0, double p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void adwk(Point* p0, double p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int adyk(CGdiObject* p0, void* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int adys(CWnd* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint adyz(CWnd* p0);
	/// <summary>
	/// adzk, adzl, aeat and afpf take nothing and return CRuntimeClass*, as
	/// GetVerifyDialogRuntimeClass does.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRuntimeClass* adzk();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRuntimeClass* adzl();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* adzy(CWnd* p0, int p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void aeai(void* p0, int p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRuntimeClass* aeat();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int aeqt(Box* p0, Point** p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int aequ(Box* p0, Point** p1);
	/// <summary>
	/// aetc, aete and aetg share (long, short), short being 16-bit signed.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void aetc(long p0, short p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void aete(long p0, short p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void aetg(long p0, short p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void aeuu(std.regex_constants.error_type p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRuntimeClass* afpf();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ajbh(ITS.CG.CGiCubeFacePrimitive* p0, ITS.CG.CGiCubeFacePrimitive* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern double fabs(double p0);
	/// <summary>
	/// Under the C contract memcpy copies p2 bytes from p1 to p0 and leaves the result undefined
	/// when the two ranges overlap; copying one CComponentInstance takes p2 = 304, its sizeof.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void memcpy(void* p0, void* p1, ulong p2);
	/// <summary>
	/// Same arguments as memcpy, but the bytes are copied as if through a temporary buffer, so the
	/// p0 and p1 ranges may overlap.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void memmove(void* p0, void* p1, ulong p2);
	/// <summary>
	/// Fills p2 bytes at p0 with p1 converted to unsigned char: memset(p, 0x1FF, 4) writes four
	/// bytes of 0xFF, and memset(p, 0, 64) clears a 64-byte snap struct.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void memset(void* p0, int p1, ulong p2);
	/// <summary>
	/// The @ prefix lets the keyword new name this method; callers write Module1.@new(size), and
	/// the void* result is raw memory.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* @new(ulong p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ond(std.AllocatorBase* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ono(void* p0, ulong p1, ulong p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void opa(CFamiliesDownloaderImpl* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool orh(CFamilyImpl* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFamilyImpl* orn(CFamilyImpl* p0, char* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void orp(CFamilyImpl* p0, std.NativeBlob24Bytes19* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool orr(Parameters* p0, System.Collections.Generic.IDictionary<string, string> p1, System.Collections.Generic.IDictionary<string, string> p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool orv(CFamilyImpl* p0, ref System.Collections.Generic.IDictionary<string, string> p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool ory(CFamily* p0, CFamily* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool osa(CFamily* p0, CFamily* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void oti(NativeBlock079* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void otv(ulong p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ouu(CVariantImpl* p0, std.VariantParameterList* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool pcs(GzHandle* p0, int p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint peo(_bstr_t* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern NativeBlock042* pgk(NativeBlock042* p0, long p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ku* pry(ku* p0, long p1);
	/// <summary>
	/// qey and qfa take two std.NativeBlob24Bytes05 pointers, qfc one.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void qey(std.NativeBlob24Bytes05* p0, std.NativeBlob24Bytes05* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void qfa(std.NativeBlob24Bytes05* p0, std.NativeBlob24Bytes05* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void qfc(std.NativeBlob24Bytes05* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int qgj(CConnectorLinkImp* p0, MatrixHandle* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CDWGOverlay* qjr(CDWGOverlay* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void qld(std.oe* p0);
	/// <summary>
	/// qml takes two std.oe pointers and an oe._Copy_tag, the same shape qwb and snw use for pn and
	/// StdContainer.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void qml(std.oe* p0, std.oe* p1, std.oe._Copy_tag p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CExposeConnectorData* qmx(CExposeConnectorData* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int qog(CExposeConnectorData* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void qow(dq* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void qpm(std.pd* p0, uint p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFactoryDataModelData* qqb(CFactoryDataModelData* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void qtd(CLayer* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void qvd(std.pn* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void qwb(std.pn* p0, std.pn* p1, std.pn._Copy_tag p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void qwc(qd* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void qzp(FWxHeadsUpDisplayInformationField* p0, long p1, int p2, bool p3);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void qzt(FWxHeadsUpDisplayImageField* p0, long p1, int p2, bool p3);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void rag(FWxHeadsUpDisplayEditField* p0, bool p1, int p2, bool p3, bool p4);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void rcy(CSingleTypeDragHandler* p0, bool p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void rkf(BoolHandleG* p0, View* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ValueHandleM* rkm(ValueHandleM* p0, long p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void rkt(ATL.sl* p0);
	/// <summary>
	/// rld and rle share one signature: three ITS.CG.CGiRectangleData** and a std.qs*.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void rld(ITS.CG.CGiRectangleData** p0, ITS.CG.CGiRectangleData** p1, ITS.CG.CGiRectangleData** p2, std.qs* p3);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void rle(ITS.CG.CGiRectangleData** p0, ITS.CG.CGiRectangleData** p1, ITS.CG.CGiRectangleData** p2, std.qs* p3);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void smh(std.RefCountWeaks* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void smq(std.StdContainer* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void snw(std.StdContainer* p0, std.StdContainer* p1, std.StdContainer._Copy_tag p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int soc(NativeBlock129* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int sod(NativeBlock129* p0, ComponentOccurrence* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void soo(CComponentInstance** p0, CComponentInstance** p1, CComponentInstance** p2, std.StdComponentAllocator* p3);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void spk(CDragContext* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern int sqrt(double p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int sts(CFactoryGizmo* p0, bool p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void svz(std.StdStringStorage* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ter(ATL.AtlBufferBlock* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int tfh(CFactoryFloorManager* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int tfj(CFactoryFloorManager* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void tiy(ATL.AtlBrowserBase* p0, ATL.AtlBrowserBase* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void tkn(std.NativeBlob24Bytes27* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void tko(std.NativeBlob24Bytes26* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int tmi(NativeBlock043* p0, ComponentOccurrence* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int tnw(CFactoryGridManager* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void tre(ATL.aas* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool tsw(IMigrator* p0, IMigrator* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ttm(std.NativeBlob24Bytes29* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void tyz(NativeBlock134* p0, uint p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ugt(std.NativeBlob24Bytes11* p0);
	/// <summary>
	/// uhq takes two SnapInfo pointers and returns bool marshaled as a four-byte BOOL.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool uhq(SnapInfo* p0, SnapInfo* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CSnapManager* uis(CSnapManager* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void uiu(CSnapManager* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ujq(CSnapManager* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void vfj(ATL.sj* p0);
	/// <summary>
	/// vfy, vfz, vga and vgb each take a different NativeBlock pointer with a DWGEntitySegment* and
	/// return int.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int vfy(NativeBlock055* p0, DWGEntitySegment* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int vfz(NativeBlock056* p0, DWGEntitySegment* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int vga(NativeBlock057* p0, DWGEntitySegment* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int vgb(NativeBlock060* p0, DWGEntitySegment* p1);
	/// <summary>
	/// vio, vjc, vkv, vml, vna and voo take nothing and return AFX_MSGMAP*.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MSGMAP* vio();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MSGMAP* vjc();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void vjw(std.NativeBlob24Bytes15* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MSGMAP* vkv();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MSGMAP* vml();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MSGMAP* vna();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MSGMAP* voo();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void vpq(CMeshPage* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void vpr(CMeshPage* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int vpx(CDialog* p0, ulong p1, CWnd* p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CComponentManagers* vsd();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void vsu(int p0);
	/// <summary>
	/// vtq, vts and vtw all take an untyped void* first, so any pointer converts implicitly.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern View* vtq(void* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HWND__* vts(void* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int vtw(void* p0, Document* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void vty();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* vtz(bool p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CConnectorInstance* wcm(CComponentInstance* p0, ATL.AssetFolderPath* p1);
	/// <summary>
	/// Under the C contract it counts the 2-byte units before the first zero: for the characters
	/// abc followed by a zero it returns 3.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int wcslen(char* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void xks();
	/// <summary>
	/// xln and xlp return uint from a long; xlw returns int; xmg, xmi, xmk and xmq return bool
	/// marshaled as a four-byte BOOL.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern uint xln(long p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern uint xlp(long p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern int xlw(long p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern bool xmg(long p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern bool xmi(long p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern bool xmk(long p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern bool xmq(long p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* xpj(bool p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ygv(CGraphicsObject* p0);
	/// <summary>
	/// ywx and ywy share (CPersistentDataObject*, ITS.CXMLNode*).
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ywx(CPersistentDataObject* p0, ITS.CXMLNode* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ywy(CPersistentDataObject* p0, ITS.CXMLNode* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void zks(std.NativeBlob24Bytes02* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void zmi(long p0, long p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int zov(ATL.AssetFolderPath* p0, bool p1, NativeBlock079* p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int zow(ComponentOccurrence* p0, ku* p1, bool p2);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int zpe(NativeBlock079* p0, std.VariantParameterList* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ztw(ATL.atn* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void zuq(std.NativeBlob24Bytes49* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void zvu(std.NativeBlob24Bytes44* p0);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void zxr(std.auj* p0, std._Node_base* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void zzd(std.NativeRecord16D* p0, std.NativeRecord16D p1, std.NativeRecord16D p2, std.NativeRecord16D p3);

	/// <summary>
	/// acbu and aclx take and return nothing.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void acbu();
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void aclx();
	/// <summary>
	/// Its (object, System.EventArgs) to void shape matches System.EventHandler, so the method
	/// group converts to that delegate, the type ModuleUninitializer.AddHandler accepts.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal static extern void acpo(object p0, System.EventArgs p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CountInstanceOccurrences(CComponentInstance* p0, CComponent* p1);
	/// <summary>
	/// ConnectConnectorInstancesWithSelf takes two connector instances;
	/// ConnectConnectorInstancesCascading adds a bool sent as a four-byte BOOL.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ConnectConnectorInstancesWithSelf(CConnectorInstance* p0, CConnectorInstance* p1);
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ConnectConnectorInstancesCascading(CConnectorInstance* p0, CConnectorInstance* p1, bool p2);
	/// <summary>
	/// The _GeometricInferenceType argument goes over as its integer, e.g.
	/// _kIncidenceOrientationEllipse as 3; the result is a COrientationInference*, the type
	/// DestructOrientationInference takes.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern COrientationInference* CreateOrientationInference(CGeometricInferencingManager* p0, _GeometricInferenceType p1, CGeometricInferenceInputs* p2);
}

/// <summary>
/// Implicit values uninitialized = 0, initializing = 1, initialized = 2;
/// Module1.__scrt_current_native_startup_state has this type and so starts as uninitialized.
/// </summary>
internal enum __scrt_native_startup_state { uninitialized, initializing, initialized }

namespace f
{
	// The C++/CLI runtime's load-failure exceptions and unload-handler list.
	internal class ModuleLoadException : System.Exception
	{
		/// <summary>
		/// Passes message to System.Exception, so Message returns it and InnerException is null.
		/// </summary>
		internal ModuleLoadException(string message) : base(message) { }
		/// <summary>
		/// Also records innerException, which InnerException then returns.
		/// </summary>
		internal ModuleLoadException(string message, System.Exception innerException) : base(message, innerException) { }
	}
	/// <summary>
	/// Derives from ModuleLoadException, so a catch for ModuleLoadException also catches this type.
	/// </summary>
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		/// <summary>
		/// Forwards message and innerException to ModuleLoadException's two-argument constructor.
		/// </summary>
		internal ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException) : base(message, innerException) { }
	}
	internal class ModuleUninitializer
	{
		/// <summary>
		/// Static reference field, null until something assigns it.
		/// </summary>
		internal static ModuleUninitializer _ModuleUninitializer;
		/// <summary>
		/// extern with MethodImplOptions.InternalCall and no DllImport binds the body to an
		/// implementation inside the runtime; AddHandler is an instance method, so calling it needs
		/// a ModuleUninitializer instance such as _ModuleUninitializer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		internal extern void AddHandler(System.EventHandler handler);
	}
}
