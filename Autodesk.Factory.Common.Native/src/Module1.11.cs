/*
 * Thin native-interop helpers over raw handle slots, container storage and COM dispatch objects,
 * plus one managed export routine. Most handle helpers treat the first eight bytes of a block as a
 * pointer. HasHandle and IsNull checks compare it with zero, GetXFromHandle methods dereference it
 * and report E_POINTER when it is null, and InitXFromDispatch methods zero the slot before a
 * QueryXFromDispatch call fills it. Container helpers pair Free*Buffer calls, which pass a
 * pointer, a count and an element size to Deallocate, with CastTo* views, pointer moves and
 * per-element destroy calls. ExportNwcForAssetInstance checks its options and files before
 * starting out-of-process nwc generation, and the #define DEBUG above keeps its Debug.WriteLine
 * call compiled in.
 */
#define DEBUG

using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using System.Security;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Factory.FileManagementSystem;

internal partial class Module1
{
/// <summary>
/// HRESULT values returned by ExportNwcForAssetInstance; E_NOINTERFACE is the one failure the
/// InitXFromDispatch methods let through without reporting it.
/// </summary>
private const int S_OK = 0;
private const int S_FALSE = 1;
private const int E_NOINTERFACE = unchecked((int)0x80004002);
private const int E_INVALIDARG = unchecked((int)0x80070057);

internal static unsafe bool HasHandleAxf(NativeBlock092* a, int @null)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return *(long*)a != 0L;
}

internal static unsafe bool HasHandleAxg(Polyline3dHandle* a, int @null)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return *(long*)a != 0L;
}

/// <summary>
/// Reads the pointer stored in the handle's first eight bytes and returns it, and a null slot is
/// reported as E_POINTER. The other GetXFromHandle methods follow the same steps for their own
/// types.
/// </summary>
internal static unsafe Polyline3d* GetPolylineFromHandle(Polyline3dHandle* a)
{
Polyline3d* b = *(Polyline3d**)a;
if (b == null)
{
_com_issue_error(E_POINTER);
}
return b;
}

/// <summary>
/// Same steps as GetPolylineFromHandle.
/// </summary>
internal static unsafe Polyline3d* GetPolylineFromHandleChecked(Polyline3dHandle* a)
{
Polyline3d* b = *(Polyline3d**)a;
if (b == null)
{
_com_issue_error(E_POINTER);
}
return b;
}

internal static unsafe bool HasHandleRp(NativeBlock089* a, int @null)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return *(long*)a != 0L;
}

internal static unsafe Circle* GetCircleFromHandle(NativeBlock025* a)
{
Circle* b = *(Circle**)a;
if (b == null)
{
_com_issue_error(E_POINTER);
}
return b;
}

internal static unsafe EllipticalArc* GetEllipticalArcFromHandle(NativeBlock096* a)
{
EllipticalArc* b = *(EllipticalArc**)a;
if (b == null)
{
_com_issue_error(E_POINTER);
}
return b;
}

internal static unsafe EllipseFull* GetEllipseFullFromHandle(NativeBlock094* a)
{
EllipseFull* b = *(EllipseFull**)a;
if (b == null)
{
_com_issue_error(E_POINTER);
}
return b;
}

internal static unsafe bool HasHandleAxh(NativeBlock012* a, int @null)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return *(long*)a != 0L;
}

internal static unsafe BSplineCurve* GetBSplineFromHandle(NativeBlock012* a)
{
BSplineCurve* b = *(BSplineCurve**)a;
if (b == null)
{
_com_issue_error(E_POINTER);
}
return b;
}

/// <summary>
/// Same steps as GetBSplineFromHandle.
/// </summary>
internal static unsafe BSplineCurve* GetBSplineFromHandleChecked(NativeBlock012* a)
{
BSplineCurve* b = *(BSplineCurve**)a;
if (b == null)
{
_com_issue_error(E_POINTER);
}
return b;
}

internal static unsafe MatrixHandle* GetGdAtZeroOffset(MatrixHandle* a, int @null)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return GetMatrixHandleAt(a, 0L);
}

/// <summary>
/// Opposite sense to the HasHandle checks: returns true when the slot's first eight bytes are zero.
/// IsNullGd uses the same test.
/// </summary>
internal static unsafe bool IsNullAvr(int @null, ComObjectHandleR* p)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return *(long*)p == 0L;
}

/// <summary>
/// The slot is zeroed first, so it starts null whatever the caller passed in. A negative HRESULT is
/// reported through _com_issue_error, except E_NOINTERFACE, and non-negative results such as
/// S_FALSE also pass. Returns the same slot pointer it was given. The other InitXFromDispatch
/// methods repeat this pattern.
/// </summary>
internal static unsafe NativeBlock025* InitAecFromDispatch(NativeBlock025* a, IDispatch* p)
{
*((long*)a) = 0L;
int b = QueryCircleFromDispatch(a, p);
if (b < 0 && b != E_NOINTERFACE)
{
_com_issue_error(b);
}
return a;
}

internal static unsafe Arc3dHandle* InitYsFromDispatch(Arc3dHandle* a, IDispatch* p)
{
*((long*)a) = 0L;
int b = QueryArc3dFromDispatch(a, p);
if (b < 0 && b != E_NOINTERFACE)
{
_com_issue_error(b);
}
return a;
}

internal static unsafe NativeBlock094* InitAehFromDispatch(NativeBlock094* a, IDispatch* p)
{
*((long*)a) = 0L;
int b = QueryEllipseFullFromDispatch(a, p);
if (b < 0 && b != E_NOINTERFACE)
{
_com_issue_error(b);
}
return a;
}

internal static unsafe NativeBlock096* InitAeeFromDispatch(NativeBlock096* a, IDispatch* p)
{
*((long*)a) = 0L;
int b = QueryEllipticalArcFromDispatch(a, p);
if (b < 0 && b != E_NOINTERFACE)
{
_com_issue_error(b);
}
return a;
}

internal static unsafe LineSegmentHandle* InitAepFromDispatch(LineSegmentHandle* a, IDispatch* p)
{
*((long*)a) = 0L;
int b = QueryLineSegmentFromDispatch(a, p);
if (b < 0 && b != E_NOINTERFACE)
{
_com_issue_error(b);
}
return a;
}

internal static unsafe Polyline3dHandle* InitAxgFromDispatch(Polyline3dHandle* a, IDispatch* p)
{
*((long*)a) = 0L;
int b = QueryPolyline3dFromDispatch(a, p);
if (b < 0 && b != E_NOINTERFACE)
{
_com_issue_error(b);
}
return a;
}

internal static unsafe NativeBlock012* InitAxhFromDispatch(NativeBlock012* a, IDispatch* p)
{
*((long*)a) = 0L;
int b = QueryBSplineCurveFromDispatch(a, p);
if (b < 0 && b != E_NOINTERFACE)
{
_com_issue_error(b);
}
return a;
}

internal static unsafe bool IsNullGd(int @null, MatrixHandle* p)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return *(long*)p == 0L;
}

/// <summary>
/// Collapses the UpdateLayerManager result. Any non-negative code becomes 0, so S_FALSE (1) returns
/// 0, while a failure such as E_INVALIDARG is returned unchanged. ToResultCodeFactoryLayerAlt does
/// exactly the same.
/// </summary>
internal static unsafe int ToResultCodeFactoryLayer(CFactoryLayerManager* a)
{
int b = UpdateLayerManager(a);
int c;
if (b >= 0)
{
c = 0;
}
else
{
c = b;
}

return c;
}

internal static unsafe int ToResultCodeFactoryLayerAlt(CFactoryLayerManager* a)
{
int b = UpdateLayerManager(a);
int c;
if (b >= 0)
{
c = 0;
}
else
{
c = b;
}

return c;
}

internal static unsafe bool HasHandleAta(NativeBlock004* a, int @null)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return *(long*)a != 0L;
}

/// <summary>
/// Picks a only when IsLessThan(a, b) holds and otherwise b, so for equal inputs such as 2.0 and
/// 2.0 the second argument is returned.
/// </summary>
internal static double SelectLesserDouble(double a, double b)
{
double c;
if (IsLessThan(a, b))
{
c = a;
}
else
{
c = b;
}

return c;
}

/// <summary>
/// Mirrors SelectLesserDouble: returns b only when IsLessThan(a, b) holds, so on a tie the first
/// argument comes back.
/// </summary>
internal static double SelectGreaterDouble(double a, double b)
{
double c;
if (IsLessThan(a, b))
{
c = b;
}
else
{
c = a;
}

return c;
}

internal static unsafe bool IsComponentKindTwo(CComponentInstance* instance)
{
return GetComponentType(instance) == CComponent.ComponentType.kConnectorComponent;
}

internal static unsafe bool IsComponentKindThree(CComponentInstance* instance)
{
return GetComponentType(instance) == CComponent.ComponentType.kCableComponent;
}

/// <summary>
/// Reads the component type once and accepts both the connector and cable kinds, giving the same
/// answer as IsComponentKindTwo || IsComponentKindThree without a second lookup.
/// </summary>
internal static unsafe bool IsComponentKindTwoOrThree(CComponentInstance* instance)
{
CComponent.ComponentType b = GetComponentType(instance);
switch (b)
{
case CComponent.ComponentType.kConnectorComponent:
case CComponent.ComponentType.kCableComponent:
return true;
default:
return false;
}
}

/// <summary>
/// Destroys the line through its AcGeEntity3d base pointer; the cast only reinterprets the pointer.
/// </summary>
internal static unsafe void ReleaseLine3dAsEntity(AcGeLine3d* a)
{
DestroyGeEntity3d((AcGeEntity3d*)a);
}

/// <summary>
/// Copies the eight-byte pointer from b into _Ptr when _Ptr is non-null. b is left as it was,
/// unlike MoveGlPointer, which clears its source.
/// </summary>
internal static unsafe void CopyHeadsUpFieldPointer(std.StdHudArray* a, FWxHeadsUpDisplayField** _Ptr, FWxHeadsUpDisplayField** b)
{
if (_Ptr != null)
{
*((long*)_Ptr) = *((long*)b);
}
}

/// <summary>
/// Returns 0 unless IsNullRuHandle reports true for the inputs. In that case the pointer in the
/// first eight bytes is dereferenced, with null reported as E_POINTER, and GetInferenceData's
/// result is narrowed to uint.
/// </summary>
internal static unsafe uint GetInferenceDataOrZero(CGeometricInferenceInputs* a)
{
uint c = 0u;
if (IsNullRuHandle((RuHandle*)a, 0))
{
void* b = *(void**)a;
if (b == null)
{
_com_issue_error(E_POINTER);
}
c = (uint)GetInferenceData(b);
}
return c;
}

/// <summary>
/// Copies the first eight bytes of a into b and returns b; the other Copy*Handle methods do the
/// same for their record types.
/// </summary>
internal static unsafe std.NativeRecord8_70* CopyAxpHandle(std.NativeRecord8_71* a, std.NativeRecord8_70* b)
{
*((long*)b) = *((long*)a);
return b;
}

internal static unsafe void ResetAxtState(std.NativeBlob24Bytes40* a)
{
TidyBlob24Bytes40(a);
}

internal static unsafe std.NativeHandle8AV* CopyAxlHandle(std.NativeBlob24Bytes13* a, std.NativeHandle8AV* b)
{
*((long*)b) = *((long*)a);
return b;
}

internal static unsafe void ResetAxlState(std.NativeBlob24Bytes13* a)
{
TidyBlob24Bytes13(a);
}

/// <summary>
/// Returns true when the handle's slot is nonzero, the same test the HasHandle methods use; the
/// IsNull checks through IsNullAtk and IsNullRd to IsNullAsx share it.
/// </summary>
internal static unsafe bool IsNullAdp(MeshVertexHandle* a, int @null)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return *(long*)a != 0L;
}

internal static unsafe MeshVertex* GetMeshVertexFromHandle(MeshVertexHandle* a)
{
MeshVertex* b = *(MeshVertex**)a;
if (b == null)
{
_com_issue_error(E_POINTER);
}
return b;
}

internal static unsafe bool IsNullAdq(MeshEdgeHandle* a, int @null)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return *(long*)a != 0L;
}

internal static unsafe bool IsNullAxv(ComObjectHandleV* a, int @null)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return *(long*)a != 0L;
}

internal static unsafe bool IsNullAmw(ComObjectHandleW* a, int @null)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return *(long*)a != 0L;
}

internal static unsafe bool IsNullAeb(VertexHandle* a, int @null)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return *(long*)a != 0L;
}

internal static unsafe bool IsNullAxw(NativeBlock026* a, int @null)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return *(long*)a != 0L;
}

internal static unsafe Circle2d* GetCircle2dFromHandle(NativeBlock026* a)
{
Circle2d* b = *(Circle2d**)a;
if (b == null)
{
_com_issue_error(E_POINTER);
}
return b;
}

internal static unsafe bool IsNullAed(SketchCircleHandle* a, int @null)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return *(long*)a != 0L;
}

internal static unsafe SketchCircle* GetSketchCircleFromHandle(SketchCircleHandle* a)
{
SketchCircle* b = *(SketchCircle**)a;
if (b == null)
{
_com_issue_error(E_POINTER);
}
return b;
}

internal static unsafe EllipseFull2d* GetEllipseFull2dFromHandle(NativeBlock095* a)
{
EllipseFull2d* b = *(EllipseFull2d**)a;
if (b == null)
{
_com_issue_error(E_POINTER);
}
return b;
}

internal static unsafe bool IsNullAek(LineSegment2dHandle* a, int @null)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return *(long*)a != 0L;
}

internal static unsafe LineSegment2d* GetLineSegment2dFromHandle(LineSegment2dHandle* a)
{
LineSegment2d* b = *(LineSegment2d**)a;
if (b == null)
{
_com_issue_error(E_POINTER);
}
return b;
}

internal static unsafe bool IsNullAem(Arc2dHandle* a, int @null)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return *(long*)a != 0L;
}

internal static unsafe Arc2d* GetArc2dFromHandle(Arc2dHandle* a)
{
Arc2d* b = *(Arc2d**)a;
if (b == null)
{
_com_issue_error(E_POINTER);
}
return b;
}

internal static unsafe bool IsNullZs(SketchPointHandle* a, int @null)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return *(long*)a != 0L;
}

internal static unsafe bool IsNullAen(SketchArcHandle* a, int @null)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return *(long*)a != 0L;
}

internal static unsafe bool IsNullZu(SketchLineHandle* a, int @null)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return *(long*)a != 0L;
}

internal static unsafe bool IsNullRt(PlaneHandle* a, int @null)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return *(long*)a != 0L;
}

internal static unsafe bool IsNullAxx(NativeBlock105* a, int @null)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return *(long*)a != 0L;
}

internal static unsafe Faces* GetFacesFromHandle(NativeBlock105* a)
{
Faces* b = *(Faces**)a;
if (b == null)
{
_com_issue_error(E_POINTER);
}
return b;
}

internal static unsafe bool IsNullAtk(ComObjectHandleK* a, int @null)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return *(long*)a != 0L;
}

/// <summary>
/// Frees the pointer held in the record's first field, passing a count of 1 and a size of 48. That
/// is the same element size FreeStdAyiBuffer and FreeStdAycNode use.
/// </summary>
internal static unsafe void FreeStdAycBuffer(std.NativeRecord16_04* a)
{
Deallocate(*(void**)a, 1ul, 48ul);
}

/// <summary>
/// Same as FreeStdAycBuffer but with a 40-byte size, matching FreeStdAxzBuffer and FreeStdAydNode.
/// </summary>
internal static unsafe void FreeStdAydBuffer(std.NativeRecord16_06* a)
{
Deallocate(*(void**)a, 1ul, 40ul);
}

/// <summary>
/// A pointer cast only; the returned view addresses the same memory as a, and nothing is copied.
/// </summary>
internal static unsafe std.NativeVectorInferenceObjects* CastToStdAygView(std.NativeRecord24L* a)
{
return (std.NativeVectorInferenceObjects*)a;
}

internal static unsafe std.NativeRecord8_68* CopyStdAyaHandle(std.NativeRecord8_69* a, std.NativeRecord8_68* b)
{
*((long*)b) = *((long*)a);
return b;
}

/// <summary>
/// Hands the buffer to Deallocate with its element count and an 8-byte element size, so _Count must
/// be the number of ValueHandleM entries the buffer holds.
/// </summary>
internal static unsafe void FreeGlBuffer(std.NativeVectorValueHandles* a, ValueHandleM* _Ptr, ulong _Count)
{
Deallocate((void*)_Ptr, _Count, 8ul);
}

internal static unsafe std.NativeVectorValueHandles* CastToStdAyjView(std.NativeRecord24AL* a)
{
return (std.NativeVectorValueHandles*)a;
}

internal static unsafe void FreeInferenceInputObjectBuffer(std.NativeVectorInferenceObjects* a, CInferenceInputObject** _Ptr, ulong _Count)
{
Deallocate((void*)_Ptr, _Count, 8ul);
}

internal static unsafe void FreeStdAyiBuffer(std.NativeAllocator48* a, std.NativeRecord48_100* _Ptr, ulong _Count)
{
Deallocate((void*)_Ptr, _Count, 48ul);
}

internal static unsafe std.NativeAllocator48* CastToStdAyl(std.NativeRecord16_04* a)
{
return (std.NativeAllocator48*)a;
}

internal static unsafe void FreeStdAxzBuffer(std.NativeAllocator40* a, std.NativeRecord40_102* _Ptr, ulong _Count)
{
Deallocate((void*)_Ptr, _Count, 40ul);
}

internal static unsafe std.NativeAllocator40* CastToStdAym(std.NativeRecord16_06* a)
{
return (std.NativeAllocator40*)a;
}

internal static unsafe CInferenceInputObject** GetInferenceObjectPtr(CInferenceInputObject** _Ptr)
{
return _Ptr;
}

/// <summary>
/// The body is empty, so the slot and whatever it points to are left untouched.
/// ClearOrientationSlot, ClearInferenceLineSlot, ClearEdgeLoopSlot and ClearComponentOccurrenceSlot
/// are likewise empty.
/// </summary>
internal static unsafe void ClearInferenceObjectSlot(std.NativeVectorInferenceObjects* a, CInferenceInputObject** _Ptr)
{
}

internal static unsafe ValueHandleM* GetGlPtr(ValueHandleM* _Ptr)
{
return _Ptr;
}

/// <summary>
/// Runs DestroyValueHandle with a flag of 0 on the single element at _Ptr; the buffer's storage is
/// not passed to Deallocate here.
/// </summary>
internal static unsafe void ReleaseGlVector(std.NativeVectorValueHandles* a, ValueHandleM* _Ptr)
{
DestroyValueHandle(_Ptr, 0u);
}

/// <summary>
/// Moves the handle: the value in b is copied into _Ptr and b is then zeroed, so only the
/// destination keeps it. A null _Ptr leaves both sides untouched.
/// </summary>
internal static unsafe void MoveGlPointer(std.NativeAllocatorValueHandles* a, ValueHandleM* _Ptr, ValueHandleM* b)
{
if (_Ptr != null)
{
*((long*)_Ptr) = *((long*)b);
*((long*)b) = 0L;
}
}

/// <summary>
/// Copies the raw pointer without clearing b; the orientation, inference-line and edge-loop moves
/// below behave the same way.
/// </summary>
internal static unsafe void MoveInferenceObjectPointer(std.NativeAllocatorInferenceObjects* a, CInferenceInputObject** _Ptr, CInferenceInputObject** b)
{
if (_Ptr != null)
{
*((long*)_Ptr) = *((long*)b);
}
}

/// <summary>
/// Frees one 48-byte node; FreeStdAydNode and FreeStdAxrNode each free one 40-byte node.
/// </summary>
internal static unsafe void FreeStdAycNode(std.NativeRecord16_04* a, std.NativeRecord48_100* _Pnode)
{
Deallocate((void*)_Pnode, 1ul, 48ul);
}

internal static unsafe void FreeStdAydNode(std.NativeRecord16_06* a, std.NativeRecord40_102* _Pnode)
{
Deallocate((void*)_Pnode, 1ul, 40ul);
}

internal static unsafe void FreeStdAxrNode(std.NativeRecord8_71* a, std.NativeRecord40_102* _Newnode)
{
Deallocate((void*)_Newnode, 1ul, 40ul);
}

/// <summary>
/// Clears the inference type list that the manager pointer is reinterpreted as.
/// </summary>
internal static unsafe void ResetInferencingManager(CGeometricInferencingManager* a)
{
ClearInferenceTypeList((std.NativeInferenceTypeList*)a);
}

/// <summary>
/// Reads the first int of the default inference type entry, casts it to _GeometricInferenceType and
/// forwards it to the three-argument overload with the same inputs.
/// </summary>
internal static unsafe COrientationInference* CreateOrientationInference(CGeometricInferencingManager* a, CGeometricInferenceInputs* pInputs)
{
_GeometricInferenceType inferenceType = (_GeometricInferenceType)(*(int*)GetDefaultInferenceType((std.NativeInferenceTypeList*)a));
return CreateOrientationInference(a, inferenceType, pInputs);
}

internal static unsafe void ResetStdAys(std.NativeBlob24Bytes16* a)
{
TidyBlob24Bytes16(a);
}

internal static unsafe std.NativeVectorOrientations* CastToStdAyu(std.NativeRecord24O* a)
{
return (std.NativeVectorOrientations*)a;
}

internal static unsafe void FreeOrientationBuffer(std.NativeVectorOrientations* a, COrientationInference** _Ptr, ulong _Count)
{
Deallocate((void*)_Ptr, _Count, 8ul);
}

/// <summary>
/// Runs the destructor and frees the 24-byte object only when the slot is non-null, then nulls the
/// slot in every case. A second call therefore sees null and skips both steps.
/// </summary>
internal static unsafe void DeleteOrientationInference(COrientationInference** pObject)
{
COrientationInference* inference = *pObject;
if (inference != null)
{
DestructOrientationInference(inference);
delete((void*)inference, 24ul);
}
*pObject = null;
}

internal static unsafe COrientationInference** GetOrientationPtr(COrientationInference** _Ptr)
{
return _Ptr;
}

internal static unsafe void ClearOrientationSlot(std.NativeVectorOrientations* a, COrientationInference** _Ptr)
{
}

internal static unsafe void MoveOrientationPointer(std.NativeAllocatorOrientations* a, COrientationInference** _Ptr, COrientationInference** b)
{
if (_Ptr != null)
{
*((long*)_Ptr) = *((long*)b);
}
}

/// <summary>
/// Returns false for every manager and every input.
/// </summary>
internal static unsafe bool PlannerEdgeLoopsDisabled(CPlannerEdgeLoopsInference* a, CGeometricInferenceInputs* pInputs)
{
return false;
}

internal static unsafe void ResetStdAyx(std.NativeBlob24Bytes12* a)
{
TidyBlob24Bytes12(a);
}

internal static unsafe void FreeInferenceLineBuffer(std.NativeVectorInferenceLines* a, CInferenceInputLine** _Ptr, ulong _Count)
{
Deallocate((void*)_Ptr, _Count, 8ul);
}

internal static unsafe std.NativeVectorInferenceLines* CastToStdAyz(std.NativeRecord24K* a)
{
return (std.NativeVectorInferenceLines*)a;
}

internal static unsafe bool IsNullRd(NativeBlock091* a, int @null)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return *(long*)a != 0L;
}

internal static unsafe bool IsNullRn(NativeBlock090* a, int @null)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return *(long*)a != 0L;
}

internal static unsafe bool IsNullRo(NativeBlock093* a, int @null)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return *(long*)a != 0L;
}

internal static unsafe CInferenceInputLine** GetInferenceLinePtr(CInferenceInputLine** _Ptr)
{
return _Ptr;
}

internal static unsafe void ClearInferenceLineSlot(std.NativeVectorInferenceLines* a, CInferenceInputLine** _Ptr)
{
}

internal static unsafe EdgeLoop** GetEdgeLoopPtr(EdgeLoop** _Ptr)
{
return _Ptr;
}

internal static unsafe void ClearEdgeLoopSlot(std.NativeVectorEdgeLoops* a, EdgeLoop** _Ptr)
{
}

internal static unsafe void MoveInferenceLinePointer(std.NativeAllocatorInferenceLines* a, CInferenceInputLine** _Ptr, CInferenceInputLine** b)
{
if (_Ptr != null)
{
*((long*)_Ptr) = *((long*)b);
}
}

internal static unsafe void MoveEdgeLoopPointer(std.NativeAllocatorEdgeLoops* a, EdgeLoop** _Ptr, EdgeLoop** b)
{
if (_Ptr != null)
{
*((long*)_Ptr) = *((long*)b);
}
}

internal static unsafe COutputDWGUtility* IdentityOutputDwgUtility(COutputDWGUtility* a, COutputDWGUtility* other)
{
return a;
}

/// <summary>
/// Decides whether to produce an nwc file next to an asset. A null option gives E_INVALIDARG.
/// S_FALSE is returned when generation is switched off, when the asset file does not exist, or when
/// the nwc file already exists and ForceRegenerate is false. The asset path must be read first,
/// because the nwc path is derived from it.
/// </summary>
internal static unsafe int ExportNwcForAssetInstance(Autodesk.Factory.Core.AssetInstance.AssetInstanceNWCOption nwcOption, ATL.AssetFolderPath* targetAssetFilePath)
{
if (nwcOption == null)
{
return E_INVALIDARG;
}
if (!nwcOption.GenerateNWC)
{
return S_FALSE;
}
// Builds a managed copy of the native path with GetCString; File.Exists returns false for an empty
// path, which leads to S_FALSE.
string assetFilePath = new string(GetCString((ATL.AssetFolderHandle*)targetAssetFilePath));
if (!System.IO.File.Exists(assetFilePath))
{
return S_FALSE;
}
// ChangeExtension adds the dot itself, so an asset path ending in pump.ipt maps to pump.nwc in the
// same folder.
string nwcFilePath = System.IO.Path.ChangeExtension(assetFilePath, "nwc");
if (!nwcOption.ForceRegenerate && System.IO.File.Exists(nwcFilePath))
{
return S_FALSE;
}
// Generation runs out of process: IsSynchronous selects between waiting on CreateNWCModel and
// starting CreateNWCModelAsync.
try
{
Autodesk.Factory.Common.Utility.OutofProcessAssetInstanceNWCUtility nwcUtility = new Autodesk.Factory.Common.Utility.OutofProcessAssetInstanceNWCUtility(Autodesk.Factory.Common.Utility.OutofProcessAssetInstanceNWCUtility.Mode.eSingleAssetInstance, assetFilePath, nwcOption.ForceRegenerate);
if (nwcOption.IsSynchronous)
{
nwcUtility.CreateNWCModel();
}
else
{
nwcUtility.CreateNWCModelAsync();
}
}
catch (Exception e)
{
// Any exception thrown while constructing or starting the utility is only written to the debug
// output, and the method still returns S_OK.
Debug.WriteLine(e);
}
return S_OK;
}

/// <summary>
/// Stores the pointer b itself, not a copy of its string, so the path storage must outlive a.
/// </summary>
internal static unsafe std.NativeBlob8Bytes05* AssignAtlFromSource(std.NativeBlob8Bytes05* a, ATL.AssetFolderPath* b)
{
StoreAtlHandle(a, b);
return a;
}

internal static unsafe std.NativeBlob8Bytes05* StoreAtlHandle(std.NativeBlob8Bytes05* a, ATL.AssetFolderPath* _This_arg)
{
*(ATL.AssetFolderPath**)a = _This_arg;
return a;
}

/// <summary>
/// Fills the default path lazily: an empty stored string triggers InitializeDefaultPaths before the
/// storage is returned. GetAtlDefaultB and GetAtlDefaultC test their own storage but call the same
/// initializer. A path that is still empty after initialization makes every call run the
/// initializer again.
/// </summary>
internal static unsafe ATL.AssetFolderPath* GetAtlDefaultA()
{
if (GetStringLength((ATL.AssetFolderHandle*)DefaultPathStorageA()) == 0)
{
InitializeDefaultPaths();
}
return DefaultPathStorageA();
}

internal static unsafe ATL.AssetFolderPath* GetAtlDefaultB()
{
if (GetStringLength((ATL.AssetFolderHandle*)DefaultPathStorageB()) == 0)
{
InitializeDefaultPaths();
}
return DefaultPathStorageB();
}

internal static unsafe ATL.AssetFolderPath* GetAtlDefaultC()
{
if (GetStringLength((ATL.AssetFolderHandle*)DefaultPathStorageC()) == 0)
{
InitializeDefaultPaths();
}
return DefaultPathStorageC();
}

/// <summary>
/// True when ComparePathString orders pcSrc before the C string of pcDest, that is, when its result
/// is negative.
/// </summary>
internal static unsafe bool IsSourceLessThanDest(ATL.AssetFolderPath* pcSrc, ATL.AssetFolderPath* pcDest)
{
return ComparePathString(pcSrc, GetCString((ATL.AssetFolderHandle*)pcDest)) < 0;
}

internal static unsafe bool IsNullAsx(ComObjectHandleX* a, int @null)
{
if (@null != 0)
{
_com_issue_error(E_POINTER);
}
return *(long*)a != 0L;
}

internal static unsafe SoftwareVersion* GetSoftwareVersion(SoftwareVersionHandle* a)
{
SoftwareVersion* b = *(SoftwareVersion**)a;
if (b == null)
{
_com_issue_error(E_POINTER);
}
return b;
}

internal static unsafe CInvProjectUtils* IdentityCInvProjectUtils(CInvProjectUtils* a, CInvProjectUtils* other)
{
return a;
}

internal static unsafe CInvProjectUtils* IdentityCInvProjectUtilsAlt(CInvProjectUtils* a, CInvProjectUtils* other)
{
return a;
}

/// <summary>
/// Resets the shared static GUID to GUID_NULL; ResetNmsGuid does the same for NmsGuid.
/// </summary>
internal static void ResetNmuGuid()
{
NmuGuid = GUID_NULL;
}

internal static void ResetNmsGuid()
{
NmsGuid = GUID_NULL;
}

/// <summary>
/// A connector is available only if it exists and is not connected. When it has an owning
/// component, that owner must also be enabled, and a connector with no owner counts as available.
/// </summary>
internal static unsafe bool IsConnectorAvailable(CNearestConnectorFinder* a, CConnectorInstance* pConnector)
{
if (pConnector == null)
{
return false;
}
if (IsConnectorConnected(pConnector))
{
return false;
}
CComponentInstance* owner = GetOwnerComponent((CClientFeatureInstance*)pConnector);
if (owner != null)
{
return IsComponentEnabled(owner);
}
return true;
}

internal static unsafe std.NativeRecord8_15* CopyStdAzoHandle(std.NativeRecord8_16* a, std.NativeRecord8_15* b)
{
*((long*)b) = *((long*)a);
return b;
}

internal static unsafe std.NativeRecord8_14* CopyStdCaHandle(std.NodeHandle* a, std.NativeRecord8_14* b)
{
*((long*)b) = *((long*)a);
return b;
}

internal static unsafe void FreeStdBacState(std.NativeBlob24Bytes41* a)
{
TidyBlob24Bytes41(a);
}

internal static unsafe void FreeStdBaeState(std.NativeBlob24Bytes48* a)
{
TidyBlob24Bytes48(a);
}

internal static unsafe std.NativeHandle8BA* CopyStdAznHandle(std.NativeBlob24Bytes20* a, std.NativeHandle8BA* b)
{
*((long*)b) = *((long*)a);
return b;
}

internal static unsafe void FreeStdBamBuffer(std.NativeRecord16_09* a)
{
Deallocate(*(void**)a, 1ul, 40ul);
}

internal static unsafe void FreeStdCdBuffer(std.NativeRecord16_08* a)
{
Deallocate(*(void**)a, 1ul, 40ul);
}

internal static unsafe std.NativeHandle8BR* CopyStdAzuHandle(std.NativeBlob24Bytes41* a, std.NativeHandle8BR* b)
{
*((long*)b) = *((long*)a);
return b;
}

internal static unsafe std.NativeHandle8BV* CopyStdAzwHandle(std.NativeBlob24Bytes48* a, std.NativeHandle8BV* b)
{
*((long*)b) = *((long*)a);
return b;
}

/// <summary>
/// Uses 32 bytes per element, the same size FreeTripletBuffer uses.
/// </summary>
internal static unsafe void FreeBinateBuffer(std.NativeVectorBinates* a, binate* _Ptr, ulong _Count)
{
Deallocate((void*)_Ptr, _Count, 32ul);
}

internal static unsafe std.NativeVectorBinates* CastToStdBaw(std.NativeRecord24AM* a)
{
return (std.NativeVectorBinates*)a;
}

internal static unsafe void FreeTripletBuffer(std.NativeVectorTriplets* a, triplet* _Ptr, ulong _Count)
{
Deallocate((void*)_Ptr, _Count, 32ul);
}

internal static unsafe std.NativeVectorTriplets* CastToStdBay(std.NativeRecord24AU* a)
{
return (std.NativeVectorTriplets*)a;
}

internal static unsafe void FreeStdBalBuffer(std.NativeAllocator40Records* a, std.NativeRecord40_73* _Ptr, ulong _Count)
{
Deallocate((void*)_Ptr, _Count, 40ul);
}

internal static unsafe std.NativeAllocator40Records* CastToStdBbb(std.NativeRecord16_09* a)
{
return (std.NativeAllocator40Records*)a;
}

/// <summary>
/// Destroys and frees the 64-byte tree when present, then nulls the slot in every case;
/// DeleteKdNodeAzy does the same for binate trees.
/// </summary>
internal static unsafe void DeleteKdNodeAzx(KDTree.TripletKdTree** pObject)
{
KDTree.TripletKdTree* tree = *pObject;
if (tree != null)
{
DestroyTripletKdTree(tree);
delete((void*)tree, 64ul);
}
*pObject = null;
}

internal static unsafe void DeleteKdNodeAzy(KDTree.BinateKdTree** pObject)
{
KDTree.BinateKdTree* tree = *pObject;
if (tree != null)
{
DestroyBinateKdTree(tree);
delete((void*)tree, 64ul);
}
*pObject = null;
}

/// <summary>
/// Tests dimension __L first, then steps down through the other dimension modulo 2, and any failed
/// match returns false at once. With __L = 1, the loop starts at (1-1)&amp;1 = 0 and checks it,
/// then steps to (0-1)&amp;1 = 1, which equals end. With __L = 0, the unsigned wraparound makes
/// (0-1)&amp;1 equal 1, so dimension 1 is checked after 0.
/// </summary>
internal static unsafe bool IsKdRangeValidBinate(KDTree.BinateKdTree* a, KDTree.BinateKdNode* __N, binate* __V, ulong __L)
{
if (!MatchesNodeBinate(a, __N, __V, __L))
{
return false;
}
ulong dimension = (__L - 1ul) & 1ul;
ulong end = __L & 1ul;
while (dimension != end)
{
if (!MatchesNodeBinate(a, __N, __V, dimension))
{
return false;
}
dimension = (dimension - 1ul) & 1ul;
}
return true;
}

/// <summary>
/// Same idea for three dimensions, stepping up modulo 3. With __L = 2, the loop starts at (2+1)%3 =
/// 0, checks 0 and 1, then reaches 2, which equals end, so the order is 2, 0, 1.
/// </summary>
internal static unsafe bool IsKdRangeValidTriplet(KDTree.TripletKdTree* a, KDTree.TripletKdNode* __N, triplet* __V, ulong __L)
{
if (!MatchesNodeTriplet(a, __N, __V, __L))
{
return false;
}
ulong dimension = (__L + 1ul) % 3ul;
ulong end = __L % 3ul;
while (dimension != end)
{
if (!MatchesNodeTriplet(a, __N, __V, dimension))
{
return false;
}
dimension = (dimension + 1ul) % 3ul;
}
return true;
}

internal static unsafe binate* GetBinatePtr(binate* _Ptr)
{
return _Ptr;
}

internal static unsafe void ReleaseBinateBuffer(std.NativeVectorBinates* a, binate* _Ptr)
{
DestroyBinate(_Ptr);
}

internal static unsafe triplet* GetTripletPtr(triplet* _Ptr)
{
return _Ptr;
}

internal static unsafe void ReleaseTripletBuffer(std.NativeVectorTriplets* a, triplet* _Ptr)
{
DestroyTriplet(_Ptr);
}

internal static unsafe ComponentOccurrence** GetComponentOccurrencePtr(ComponentOccurrence** _Ptr)
{
return _Ptr;
}

internal static unsafe void ClearComponentOccurrenceSlot(std.StdComponentArray* a, ComponentOccurrence** _Ptr)
{
}

/// <summary>
/// The body is empty, so assigning nil leaves the record unchanged.
/// </summary>
internal static unsafe void AssignNilStdBaa(std.NativeRecord8_16* a, std.NilTag nil)
{
}

/// <summary>
/// Delegates to InitConnectorInstance with the source pointer and returns a.
/// </summary>
internal static unsafe std.NativeBlob8Bytes07* CopyConnectorInstancePtr(std.NativeBlob8Bytes07* a, CConnectorInstance** b)
{
InitConnectorInstance(a, b);
return a;
}

/// <summary>
/// Constructs one binate at _Ptr from b when _Ptr is non-null. The flag is set only after that
/// step, so if ConstructBinate throws, the finally block calls delete on the start and current
/// pointers before the exception propagates. On success, and for a null _Ptr, nothing is released.
/// MoveTripletRange repeats this for triplets.
/// </summary>
internal static unsafe void MoveBinateRange(std.NativeAllocatorBinates* a, binate* _Ptr, binate* b)
{
binate* start = _Ptr;
bool constructed = false;
try
{
if (_Ptr != null)
{
ConstructBinate(_Ptr, b);
}
constructed = true;
}
finally
{
if (!constructed)
{
delete((void*)start, (void*)_Ptr);
}
}
}

internal static unsafe void MoveTripletRange(std.NativeAllocatorTriplets* a, triplet* _Ptr, triplet* b)
{
triplet* start = _Ptr;
bool constructed = false;
try
{
if (_Ptr != null)
{
ConstructTriplet(_Ptr, b);
}
constructed = true;
}
finally
{
if (!constructed)
{
delete((void*)start, (void*)_Ptr);
}
}
}
}
