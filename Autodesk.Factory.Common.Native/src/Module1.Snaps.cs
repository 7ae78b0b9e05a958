/*
 * Glue for snap objects, each kind handled by a family of static functions that take a raw pointer
 * to that kind. The families cover factory snap type and priority getters, create functions for
 * some kinds, and per-snap type, selection-filter, hit-test and release functions. Create
 * functions allocate a raw block with @new, run the matching Construct* call in it, and free the
 * block with the sized delete only if construction throws. Floor sketch snaps reuse the plain
 * sketch hit test, then pass the same model position to BringPointOntoFloorPlane. The remaining
 * functions read handle structs whose first eight bytes hold an object address, sending a zero
 * address or a non-zero @null argument to _com_issue_error with one fixed code.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Framework;

internal partial class Module1
{
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe void delete(void* pointer, ulong size);

	/// <summary>
	/// Unsized overload of delete, imported with the cdecl calling convention and last-error
	/// capture. It takes no size, so it cannot be swapped in for the sized calls below without
	/// changing how the block is released.
	/// </summary>
	[DllImport("  ", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void delete(void* pointer);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern void _com_issue_error(int hresult);

	/// <summary>
	/// Returns the first pointer unchanged and never reads the second. Callers get back the same
	/// SnapUtils address they passed in, and nothing is allocated or copied.
	/// </summary>
	internal static unsafe SnapUtils* PassThroughSnapUtils(SnapUtils* utils, SnapUtils* other)
	{
		return utils;
	}

	/// <summary>
	/// Each factory getter returns a fixed eSnapType or a fixed priority and never reads its
	/// factory pointer, so a null factory is not dereferenced here.
	/// </summary>
	internal static unsafe eSnapType GetGridFactorySnapType(CGridSnapFactory* factory)
	{
		return eSnapType.eGridSnap;
	}

	/// <summary>
	/// Grid factories report priority 2. This file only returns these numbers; it does not show how
	/// they are compared.
	/// </summary>
	internal static unsafe int GetGridFactoryPriority(CGridSnapFactory* factory)
	{
		return 2;
	}

	internal static unsafe eSnapType GetFloorFactorySnapType(CFloorSnapFactory* factory)
	{
		return eSnapType.eFloorSnap;
	}

	/// <summary>
	/// Floor has the lowest priority in this file, 0. Trail line has 1. Surface, mesh surface and
	/// both point-cloud factories have 3. All sketch, floor sketch, DWG underlay, vertex, mesh
	/// vertex, edge, mesh edge, work point and work axis factories have 4.
	/// </summary>
	internal static unsafe int GetFloorFactoryPriority(CFloorSnapFactory* factory)
	{
		return 0;
	}

	internal static unsafe CSnap* CreateTrailLineSnap(CTrailLineSnapFactory* factory, int priority, CBaseCommand* cmd)
	{
		CTrailLineSnap* cTrailLineSnap = (CTrailLineSnap*)@new(56ul);
		// Stays false only while construction is in progress. If ConstructTrailLineSnap throws,
		// the finally block sees false and returns the 56 bytes with the sized delete, so the raw
		// block does not leak.
		bool constructed = false;
		CTrailLineSnap* result;
		try
		{
			// A null allocation skips construction entirely, and the method returns null without
			// freeing anything.
			if (cTrailLineSnap != null)
			{
				result = ConstructTrailLineSnap(cTrailLineSnap, priority, cmd);
				constructed = true;
			}
			else
			{
				result = null;
				// Set on the null path as well, so the finally block does not pass the null block
				// to delete.
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				// The size must match the @new call above: 56 bytes for trail line, and 64 for
				// every other snap built in this file.
				delete(cTrailLineSnap, 56ul);
			}
		}
		// Converts to the base CSnap pointer for the caller. A null result stays null.
		return (CSnap*)result;
	}

	internal static unsafe eSnapType GetTrailLineFactorySnapType(CTrailLineSnapFactory* factory)
	{
		return eSnapType.eTrailLineSnap;
	}

	/// <summary>
	/// Trail line factories report priority 1, between floor (0) and grid (2).
	/// </summary>
	internal static unsafe int GetTrailLineFactoryPriority(CTrailLineSnapFactory* factory)
	{
		return 1;
	}

	internal static unsafe eSnapType GetSurfaceFactorySnapType(CSurfaceSnapFactory* factory)
	{
		return eSnapType.eSurfaceSnap;
	}

	/// <summary>
	/// Surface factories report priority 3, the same value as mesh surface and both point-cloud
	/// factories.
	/// </summary>
	internal static unsafe int GetSurfaceFactoryPriority(CSurfaceSnapFactory* factory)
	{
		return 3;
	}

	internal static unsafe eSnapType GetMeshSurfaceFactorySnapType(CMeshSurfaceSnapFactory* factory)
	{
		return eSnapType.eMeshSurfaceSnap;
	}

	internal static unsafe int GetMeshSurfaceFactoryPriority(CMeshSurfaceSnapFactory* factory)
	{
		return 3;
	}

	internal static unsafe eSnapType GetSketchPointFactorySnapType(CSketchPointSnapFactory* factory)
	{
		return eSnapType.eSketchPointSnap;
	}

	internal static unsafe int GetSketchPointFactoryPriority(CSketchPointSnapFactory* factory)
	{
		return 4;
	}

	internal static unsafe eSnapType GetFloorSketchPointFactorySnapType(CFloorSketchPointSnapFactory* factory)
	{
		return eSnapType.eFloorSketchPointSnap;
	}

	internal static unsafe int GetFloorSketchPointFactoryPriority(CFloorSketchPointSnapFactory* factory)
	{
		return 4;
	}

	internal static unsafe CSnap* CreateSketchLineSnap(CSketchLineSnapFactory* factory, int priority, CBaseCommand* cmd)
	{
		CSketchLineSnap* cSketchLineSnap = (CSketchLineSnap*)@new(64ul);
		bool constructed = false;
		CSketchLineSnap* result;
		try
		{
			if (cSketchLineSnap != null)
			{
				// The priority passed in is forwarded as is. GetSketchLineFactoryPriority is not
				// consulted here, so the caller decides which priority the new snap gets.
				result = ConstructSketchLineSnap(cSketchLineSnap, priority, cmd);
				constructed = true;
			}
			else
			{
				result = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				// Frees with 64 bytes, the same count allocated for a sketch line snap.
				delete(cSketchLineSnap, 64ul);
			}
		}
		return (CSnap*)result;
	}

	internal static unsafe eSnapType GetSketchLineFactorySnapType(CSketchLineSnapFactory* factory)
	{
		return eSnapType.eSketchLineSnap;
	}

	internal static unsafe int GetSketchLineFactoryPriority(CSketchLineSnapFactory* factory)
	{
		return 4;
	}

	internal static unsafe eSnapType GetFloorSketchLineFactorySnapType(CFloorSketchLineSnapFactory* factory)
	{
		return eSnapType.eFloorSketchLineSnap;
	}

	internal static unsafe int GetFloorSketchLineFactoryPriority(CFloorSketchLineSnapFactory* factory)
	{
		return 4;
	}

	internal static unsafe CSnap* CreateSketchCircleSnap(CSketchCircleSnapFactory* factory, int priority, CBaseCommand* cmd)
	{
		// Allocates a 64-byte block for a sketch circle snap. The block is returned to delete only
		// when ConstructSketchCircleSnap throws.
		CSketchCircleSnap* cSketchCircleSnap = (CSketchCircleSnap*)@new(64ul);
		bool constructed = false;
		CSketchCircleSnap* result;
		try
		{
			if (cSketchCircleSnap != null)
			{
				result = ConstructSketchCircleSnap(cSketchCircleSnap, priority, cmd);
				constructed = true;
			}
			else
			{
				result = null;
				// A failed allocation counts as handled, and null is returned to the caller
				// instead of being freed.
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(cSketchCircleSnap, 64ul);
			}
		}
		return (CSnap*)result;
	}

	internal static unsafe eSnapType GetSketchCircleFactorySnapType(CSketchCircleSnapFactory* factory)
	{
		return eSnapType.eSketchCircleSnap;
	}

	internal static unsafe int GetSketchCircleFactoryPriority(CSketchCircleSnapFactory* factory)
	{
		return 4;
	}

	internal static unsafe eSnapType GetFloorSketchCircleFactorySnapType(CFloorSketchCircleSnapFactory* factory)
	{
		return eSnapType.eFloorSketchCircleSnap;
	}

	internal static unsafe int GetFloorSketchCircleFactoryPriority(CFloorSketchCircleSnapFactory* factory)
	{
		return 4;
	}

	internal static unsafe CSnap* CreateSketchArcSnap(CSketchArcSnapFactory* factory, int priority, CBaseCommand* cmd)
	{
		// Arc snaps use the same 64-byte allocate and construct sequence. Changing the
		// CSketchArcSnap layout size means updating both 64s here.
		CSketchArcSnap* cSketchArcSnap = (CSketchArcSnap*)@new(64ul);
		bool constructed = false;
		CSketchArcSnap* result;
		try
		{
			if (cSketchArcSnap != null)
			{
				result = ConstructSketchArcSnap(cSketchArcSnap, priority, cmd);
				constructed = true;
			}
			else
			{
				result = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(cSketchArcSnap, 64ul);
			}
		}
		return (CSnap*)result;
	}

	internal static unsafe eSnapType GetSketchArcFactorySnapType(CSketchArcSnapFactory* factory)
	{
		return eSnapType.eCSketchArcSnap;
	}

	internal static unsafe int GetSketchArcFactoryPriority(CSketchArcSnapFactory* factory)
	{
		return 4;
	}

	internal static unsafe eSnapType GetFloorSketchArcFactorySnapType(CFloorSketchArcSnapFactory* factory)
	{
		return eSnapType.eFloorSketchArcSnap;
	}

	internal static unsafe int GetFloorSketchArcFactoryPriority(CFloorSketchArcSnapFactory* factory)
	{
		return 4;
	}

	internal static unsafe CSnap* CreateSketchEllipseSnap(CSketchEllipseSnapFactory* factory, int priority, CBaseCommand* cmd)
	{
		// Ellipse snaps follow the same pattern, with the block size appearing once for @new and
		// once for the cleanup delete.
		CSketchEllipseSnap* cSketchEllipseSnap = (CSketchEllipseSnap*)@new(64ul);
		bool constructed = false;
		CSketchEllipseSnap* result;
		try
		{
			if (cSketchEllipseSnap != null)
			{
				result = ConstructSketchEllipseSnap(cSketchEllipseSnap, priority, cmd);
				constructed = true;
			}
			else
			{
				result = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(cSketchEllipseSnap, 64ul);
			}
		}
		return (CSnap*)result;
	}

	internal static unsafe eSnapType GetSketchEllipseFactorySnapType(CSketchEllipseSnapFactory* factory)
	{
		return eSnapType.eSketchEllipseSnap;
	}

	internal static unsafe int GetSketchEllipseFactoryPriority(CSketchEllipseSnapFactory* factory)
	{
		return 4;
	}

	internal static unsafe eSnapType GetFloorSketchEllipseFactorySnapType(CFloorSketchEllipseSnapFactory* factory)
	{
		return eSnapType.eFloorSketchEllipseSnap;
	}

	internal static unsafe int GetFloorSketchEllipseFactoryPriority(CFloorSketchEllipseSnapFactory* factory)
	{
		return 4;
	}

	internal static unsafe CSnap* CreateSketchSplineSnap(CSketchSplineSnapFactory* factory, int priority, CBaseCommand* cmd)
	{
		// Spline snaps follow the same pattern. If ConstructSketchSplineSnap returns normally,
		// ownership of the block passes to the caller through the returned CSnap pointer.
		CSketchSplineSnap* cSketchSplineSnap = (CSketchSplineSnap*)@new(64ul);
		bool constructed = false;
		CSketchSplineSnap* result;
		try
		{
			if (cSketchSplineSnap != null)
			{
				result = ConstructSketchSplineSnap(cSketchSplineSnap, priority, cmd);
				constructed = true;
			}
			else
			{
				result = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(cSketchSplineSnap, 64ul);
			}
		}
		return (CSnap*)result;
	}

	internal static unsafe eSnapType GetSketchSplineFactorySnapType(CSketchSplineSnapFactory* factory)
	{
		return eSnapType.eSketchSplineSnap;
	}

	internal static unsafe int GetSketchSplineFactoryPriority(CSketchSplineSnapFactory* factory)
	{
		return 4;
	}

	internal static unsafe eSnapType GetFloorSketchSplineFactorySnapType(CFloorSketchSplineSnapFactory* factory)
	{
		return eSnapType.eFloorSketchSplineSnap;
	}

	internal static unsafe int GetFloorSketchSplineFactoryPriority(CFloorSketchSplineSnapFactory* factory)
	{
		return 4;
	}

	internal static unsafe CSnap* CreateDwgUnderlaySnap(CDWGUnderlaySnapFactory* factory, int priority, CBaseCommand* cmd)
	{
		// DWG underlay snaps are built in a 64-byte block in the same way. The factory argument is
		// unused, as in every create function here.
		CDWGUnderlaySnap* dwgUnderlaySnap = (CDWGUnderlaySnap*)@new(64ul);
		bool constructed = false;
		CDWGUnderlaySnap* result;
		try
		{
			if (dwgUnderlaySnap != null)
			{
				result = ConstructDwgUnderlaySnap(dwgUnderlaySnap, priority, cmd);
				constructed = true;
			}
			else
			{
				result = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(dwgUnderlaySnap, 64ul);
			}
		}
		return (CSnap*)result;
	}

	internal static unsafe eSnapType GetDwgUnderlayFactorySnapType(CDWGUnderlaySnapFactory* factory)
	{
		return eSnapType.eDWGUnderlaySnap;
	}

	internal static unsafe int GetDwgUnderlayFactoryPriority(CDWGUnderlaySnapFactory* factory)
	{
		// DWG underlay factories report priority 4, the same value as the sketch factories.
		return 4;
	}

	internal static unsafe eSnapType GetVertexFactorySnapType(CVertexSnapFactory* factory)
	{
		return eSnapType.eVertex;
	}

	internal static unsafe int GetVertexFactoryPriority(CVertexSnapFactory* factory)
	{
		return 4;
	}

	internal static unsafe eSnapType GetMeshVertexFactorySnapType(CMeshVertexSnapFactory* factory)
	{
		return eSnapType.eMeshVertex;
	}

	internal static unsafe int GetMeshVertexFactoryPriority(CMeshVertexSnapFactory* factory)
	{
		return 4;
	}

	internal static unsafe eSnapType GetWorkPointFactorySnapType(CWorkPointSnapFactory* factory)
	{
		return eSnapType.eWorkPoint;
	}

	internal static unsafe int GetWorkPointFactoryPriority(CWorkPointSnapFactory* factory)
	{
		return 4;
	}

	internal static unsafe eSnapType GetPointCloudPointFactorySnapType(CPointCloudPointSnapFactory* factory)
	{
		return eSnapType.ePointCloudPointSnap;
	}

	internal static unsafe int GetPointCloudPointFactoryPriority(CPointCloudPointSnapFactory* factory)
	{
		// Both point-cloud factories report priority 3, matching the surface factories rather than
		// the vertex and work point factories.
		return 3;
	}

	internal static unsafe eSnapType GetPointCloudPlaneFactorySnapType(CPointCloudPlaneSnapFactory* factory)
	{
		return eSnapType.ePointCloudPlaneSnap;
	}

	internal static unsafe int GetPointCloudPlaneFactoryPriority(CPointCloudPlaneSnapFactory* factory)
	{
		return 3;
	}

	internal static unsafe CSnap* CreateEdgeSnap(CEdgeSnapFactory* factory, int priority, CBaseCommand* cmd)
	{
		// Edge snaps are built in a 64-byte block. A throwing ConstructEdgeSnap leaves constructed
		// false, which triggers the sized delete.
		CEdgeSnap* edgeSnap = (CEdgeSnap*)@new(64ul);
		bool constructed = false;
		CEdgeSnap* result;
		try
		{
			if (edgeSnap != null)
			{
				result = ConstructEdgeSnap(edgeSnap, priority, cmd);
				constructed = true;
			}
			else
			{
				result = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(edgeSnap, 64ul);
			}
		}
		return (CSnap*)result;
	}

	internal static unsafe eSnapType GetEdgeFactorySnapType(CEdgeSnapFactory* factory)
	{
		return eSnapType.eEdge;
	}

	internal static unsafe int GetEdgeFactoryPriority(CEdgeSnapFactory* factory)
	{
		return 4;
	}

	internal static unsafe CSnap* CreateMeshEdgeSnap(CMeshEdgeSnapFactory* factory, int priority, CBaseCommand* cmd)
	{
		// Mesh edge snaps use the same sequence and size as edge snaps.
		CMeshEdgeSnap* meshEdgeSnap = (CMeshEdgeSnap*)@new(64ul);
		bool constructed = false;
		CMeshEdgeSnap* result;
		try
		{
			if (meshEdgeSnap != null)
			{
				result = ConstructMeshEdgeSnap(meshEdgeSnap, priority, cmd);
				constructed = true;
			}
			else
			{
				result = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(meshEdgeSnap, 64ul);
			}
		}
		return (CSnap*)result;
	}

	internal static unsafe eSnapType GetMeshEdgeFactorySnapType(CMeshEdgeSnapFactory* factory)
	{
		return eSnapType.eMeshEdgeSnap;
	}

	internal static unsafe int GetMeshEdgeFactoryPriority(CMeshEdgeSnapFactory* factory)
	{
		return 4;
	}

	internal static unsafe CSnap* CreateWorkAxisSnap(CWorkAxisSnapFactory* factory, int priority, CBaseCommand* cmd)
	{
		// Work axis snaps use the same sequence. The command pointer is handed to the constructor
		// without being checked for null.
		CWorkAxisSnap* workAxisSnap = (CWorkAxisSnap*)@new(64ul);
		bool constructed = false;
		CWorkAxisSnap* result;
		try
		{
			if (workAxisSnap != null)
			{
				result = ConstructWorkAxisSnap(workAxisSnap, priority, cmd);
				constructed = true;
			}
			else
			{
				result = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(workAxisSnap, 64ul);
			}
		}
		return (CSnap*)result;
	}

	internal static unsafe eSnapType GetWorkAxisFactorySnapType(CWorkAxisSnapFactory* factory)
	{
		return eSnapType.eWorkAxis;
	}

	internal static unsafe int GetWorkAxisFactoryPriority(CWorkAxisSnapFactory* factory)
	{
		return 4;
	}

	/// <summary>
	/// Per-snap type getters return the same eSnapType as the matching factory getter, so a factory
	/// and the snaps it builds agree on their kind. The snap pointer is never read.
	/// </summary>
	internal static unsafe eSnapType GetGridSnapType(CGridSnap* snap)
	{
		return eSnapType.eGridSnap;
	}

	internal static unsafe eSnapType GetFloorSnapType(CFloorSnap* snap)
	{
		return eSnapType.eFloorSnap;
	}

	internal static unsafe eSnapType GetSurfaceSnapType(CSurfaceSnap* snap)
	{
		return eSnapType.eSurfaceSnap;
	}

	/// <summary>
	/// Writes a fixed SelectionFilterEnum value through selFilter as a 32-bit int and reports
	/// success. selFilter is written without a null check, so the caller must pass a valid
	/// location.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryGetSurfaceSelectionFilter(CSurfaceSnap* snap, SelectionFilterEnum* selFilter)
	{
		*(int*)selFilter = 15877;
		return true;
	}

	internal static unsafe eSnapType GetMeshSurfaceSnapType(CMeshSurfaceSnap* snap)
	{
		return eSnapType.eMeshSurfaceSnap;
	}

	/// <summary>
	/// The mesh surface filter works like the surface one, with a different constant. It ignores
	/// the snap and always returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryGetMeshSurfaceSelectionFilter(CMeshSurfaceSnap* snap, SelectionFilterEnum* selFilter)
	{
		*(int*)selFilter = 15896;
		return true;
	}

	internal static unsafe eSnapType GetSketchPointSnapType(CSketchPointSnap* snap)
	{
		return eSnapType.eSketchPointSnap;
	}

	/// <summary>
	/// Sketch point filter. Like every TryGet*SelectionFilter here, it succeeds unconditionally, so
	/// callers cannot rely on a false result from these functions.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryGetSketchPointSelectionFilter(CSketchPointSnap* snap, SelectionFilterEnum* selFilter)
	{
		*(int*)selFilter = 16134;
		return true;
	}

	internal static unsafe eSnapType GetFloorSketchPointSnapType(CFloorSketchPointSnap* snap)
	{
		return eSnapType.eFloorSketchPointSnap;
	}

	internal static unsafe eSnapType GetSketchLineSnapType(CSketchLineSnap* snap)
	{
		return eSnapType.eSketchLineSnap;
	}

	/// <summary>
	/// Sketch line filter: a fixed value is written and true is returned.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryGetSketchLineSelectionFilter(CSketchLineSnap* snap, SelectionFilterEnum* selFilter)
	{
		*(int*)selFilter = 16130;
		return true;
	}

	/// <summary>
	/// Releases the handle by reinterpreting it as an ATL handle, which relies on LineSnapHandle
	/// sharing that layout.
	/// </summary>
	internal static unsafe void ReleaseSketchLineHandle(LineSnapHandle* handle)
	{
		ReleaseAtlHandle((ATL.AtlHandle*)handle);
	}

	internal static unsafe eSnapType GetFloorSketchLineSnapType(CFloorSketchLineSnap* snap)
	{
		return eSnapType.eFloorSketchLineSnap;
	}

	/// <summary>
	/// Hit test for a floor sketch line: runs the plain sketch line hit test on the same snap
	/// reinterpreted as its base type, then hands the same model position to
	/// BringPointOntoFloorPlane.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFloorSketchLineSnapHit(CFloorSketchLineSnap* snap, IDispatch* pPreSelectEntity, Point* pOriginModelPosition, Point2d* pViewPosition, View* pView)
	{
		// A miss returns false before the floor step, so BringPointOntoFloorPlane only sees
		// positions the sketch test accepted.
		if (!IsSketchLineSnapHit((CSketchLineSnap*)snap, pPreSelectEntity, pOriginModelPosition, pViewPosition, pView))
		{
			return false;
		}
		// On a hit, the result is whatever BringPointOntoFloorPlane returns, so a hit can still
		// become false at this step.
		return BringPointOntoFloorPlane((CSnap*)snap, pOriginModelPosition);
	}

	internal static unsafe eSnapType GetSketchCircleSnapType(CSketchCircleSnap* snap)
	{
		return eSnapType.eSketchCircleSnap;
	}

	/// <summary>
	/// Circle and arc sketch snaps write the same filter value, 16131.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryGetSketchCircleSelectionFilter(CSketchCircleSnap* snap, SelectionFilterEnum* selFilter)
	{
		*(int*)selFilter = 16131;
		return true;
	}

	internal static unsafe eSnapType GetFloorSketchCircleSnapType(CFloorSketchCircleSnap* snap)
	{
		return eSnapType.eFloorSketchCircleSnap;
	}

	/// <summary>
	/// Floor circle hit test: the sketch circle test first, then the floor step on the same
	/// position, with the same short-circuit as the floor line variant.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFloorSketchCircleSnapHit(CFloorSketchCircleSnap* snap, IDispatch* pPreSelectEntity, Point* pOriginModelPosition, Point2d* pViewPosition, View* pView)
	{
		if (!IsSketchCircleSnapHit((CSketchCircleSnap*)snap, pPreSelectEntity, pOriginModelPosition, pViewPosition, pView))
		{
			return false;
		}
		return BringPointOntoFloorPlane((CSnap*)snap, pOriginModelPosition);
	}

	internal static unsafe eSnapType GetSketchArcSnapType(CSketchArcSnap* snap)
	{
		return eSnapType.eCSketchArcSnap;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryGetSketchArcSelectionFilter(CSketchArcSnap* snap, SelectionFilterEnum* selFilter)
	{
		*(int*)selFilter = 16131;
		return true;
	}

	internal static unsafe eSnapType GetFloorSketchArcSnapType(CFloorSketchArcSnap* snap)
	{
		return eSnapType.eFloorSketchArcSnap;
	}

	/// <summary>
	/// Floor arc hit test in two steps. Both calls receive pOriginModelPosition by pointer, and the
	/// second runs only after the first succeeds.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFloorSketchArcSnapHit(CFloorSketchArcSnap* snap, IDispatch* pPreSelectEntity, Point* pOriginModelPosition, Point2d* pViewPosition, View* pView)
	{
		if (!IsSketchArcSnapHit((CSketchArcSnap*)snap, pPreSelectEntity, pOriginModelPosition, pViewPosition, pView))
		{
			return false;
		}
		return BringPointOntoFloorPlane((CSnap*)snap, pOriginModelPosition);
	}

	internal static unsafe eSnapType GetSketchEllipseSnapType(CSketchEllipseSnap* snap)
	{
		return eSnapType.eSketchEllipseSnap;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryGetSketchEllipseSelectionFilter(CSketchEllipseSnap* snap, SelectionFilterEnum* selFilter)
	{
		*(int*)selFilter = 16132;
		return true;
	}

	internal static unsafe eSnapType GetFloorSketchEllipseSnapType(CFloorSketchEllipseSnap* snap)
	{
		return eSnapType.eFloorSketchEllipseSnap;
	}

	/// <summary>
	/// Floor ellipse hit test, built the same way as the other floor sketch variants.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFloorSketchEllipseSnapHit(CFloorSketchEllipseSnap* snap, IDispatch* pPreSelectEntity, Point* pOriginModelPosition, Point2d* pViewPosition, View* pView)
	{
		if (!IsSketchEllipseSnapHit((CSketchEllipseSnap*)snap, pPreSelectEntity, pOriginModelPosition, pViewPosition, pView))
		{
			return false;
		}
		return BringPointOntoFloorPlane((CSnap*)snap, pOriginModelPosition);
	}

	internal static unsafe eSnapType GetSketchSplineSnapType(CSketchSplineSnap* snap)
	{
		return eSnapType.eSketchSplineSnap;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryGetSketchSplineSelectionFilter(CSketchSplineSnap* snap, SelectionFilterEnum* selFilter)
	{
		*(int*)selFilter = 16133;
		return true;
	}

	internal static unsafe eSnapType GetFloorSketchSplineSnapType(CFloorSketchSplineSnap* snap)
	{
		return eSnapType.eFloorSketchSplineSnap;
	}

	/// <summary>
	/// Floor spline hit test. The cast to CSketchSplineSnap* relies on the floor snap's layout
	/// starting with the sketch spline snap.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFloorSketchSplineSnapHit(CFloorSketchSplineSnap* snap, IDispatch* pPreSelectEntity, Point* pOriginModelPosition, Point2d* pViewPosition, View* pView)
	{
		if (!IsSketchSplineSnapHit((CSketchSplineSnap*)snap, pPreSelectEntity, pOriginModelPosition, pViewPosition, pView))
		{
			return false;
		}
		return BringPointOntoFloorPlane((CSnap*)snap, pOriginModelPosition);
	}

	/// <summary>
	/// DWG underlay, edge, mesh edge and work axis snaps release through the curve-based release.
	/// </summary>
	internal static unsafe void ReleaseDwgUnderlaySnap(CDWGUnderlaySnap* snap)
	{
		ReleaseCurveBasedSnap((CCurveBasedSnap*)snap);
	}

	internal static unsafe eSnapType GetDwgUnderlaySnapType(CDWGUnderlaySnap* snap)
	{
		return eSnapType.eDWGUnderlaySnap;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryGetDwgUnderlaySelectionFilter(CDWGUnderlaySnap* snap, SelectionFilterEnum* selFilter)
	{
		*(int*)selFilter = 15912;
		return true;
	}

	/// <summary>
	/// Vertex, mesh vertex and work point snaps release through the point-based release, reached by
	/// casting to CPointBasedSnap*.
	/// </summary>
	internal static unsafe void ReleaseVertexSnap(CVertexSnap* snap)
	{
		ReleasePointBasedSnap((CPointBasedSnap*)snap);
	}

	internal static unsafe eSnapType GetVertexSnapType(CVertexSnap* snap)
	{
		return eSnapType.eVertex;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryGetVertexSelectionFilter(CVertexSnap* snap, SelectionFilterEnum* selFilter)
	{
		*(int*)selFilter = 15883;
		return true;
	}

	internal static unsafe void ReleaseMeshVertexSnap(CMeshVertexSnap* snap)
	{
		ReleasePointBasedSnap((CPointBasedSnap*)snap);
	}

	internal static unsafe eSnapType GetMeshVertexSnapType(CMeshVertexSnap* snap)
	{
		return eSnapType.eMeshVertex;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryGetMeshVertexSelectionFilter(CMeshVertexSnap* snap, SelectionFilterEnum* selFilter)
	{
		*(int*)selFilter = 15898;
		return true;
	}

	internal static unsafe void ReleaseWorkPointSnap(CWorkPointSnap* snap)
	{
		ReleasePointBasedSnap((CPointBasedSnap*)snap);
	}

	internal static unsafe eSnapType GetWorkPointSnapType(CWorkPointSnap* snap)
	{
		return eSnapType.eWorkPoint;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryGetWorkPointSelectionFilter(CWorkPointSnap* snap, SelectionFilterEnum* selFilter)
	{
		*(int*)selFilter = 16386;
		return true;
	}

	/// <summary>
	/// Both point-cloud snaps skip the point- and curve-based releases and go straight to the plain
	/// CSnap release.
	/// </summary>
	internal static unsafe void ReleasePointCloudPointSnap(CPointCloudPointSnap* snap)
	{
		ReleaseSnap((CSnap*)snap);
	}

	internal static unsafe eSnapType GetPointCloudPointSnapType(CPointCloudPointSnap* snap)
	{
		return eSnapType.ePointCloudPointSnap;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryGetPointCloudPointSelectionFilter(CPointCloudPointSnap* snap, SelectionFilterEnum* selFilter)
	{
		*(int*)selFilter = 15892;
		return true;
	}

	internal static unsafe void ReleasePointCloudPlaneSnap(CPointCloudPlaneSnap* snap)
	{
		ReleaseSnap((CSnap*)snap);
	}

	internal static unsafe eSnapType GetPointCloudPlaneSnapType(CPointCloudPlaneSnap* snap)
	{
		return eSnapType.ePointCloudPlaneSnap;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryGetPointCloudPlaneSelectionFilter(CPointCloudPlaneSnap* snap, SelectionFilterEnum* selFilter)
	{
		*(int*)selFilter = 15893;
		return true;
	}

	internal static unsafe void ReleaseEdgeSnap(CEdgeSnap* snap)
	{
		ReleaseCurveBasedSnap((CCurveBasedSnap*)snap);
	}

	internal static unsafe eSnapType GetEdgeSnapType(CEdgeSnap* snap)
	{
		return eSnapType.eEdge;
	}

	/// <summary>
	/// Edge filter: a fixed constant, always true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryGetEdgeSelectionFilter(CEdgeSnap* snap, SelectionFilterEnum* selFilter)
	{
		*(int*)selFilter = 15873;
		return true;
	}

	internal static unsafe void ReleaseMeshEdgeSnap(CMeshEdgeSnap* snap)
	{
		ReleaseCurveBasedSnap((CCurveBasedSnap*)snap);
	}

	internal static unsafe eSnapType GetMeshEdgeSnapType(CMeshEdgeSnap* snap)
	{
		return eSnapType.eMeshEdgeSnap;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryGetMeshEdgeSelectionFilter(CMeshEdgeSnap* snap, SelectionFilterEnum* selFilter)
	{
		*(int*)selFilter = 15897;
		return true;
	}

	internal static unsafe void ReleaseWorkAxisSnap(CWorkAxisSnap* snap)
	{
		ReleaseCurveBasedSnap((CCurveBasedSnap*)snap);
	}

	internal static unsafe eSnapType GetWorkAxisSnapType(CWorkAxisSnap* snap)
	{
		return eSnapType.eWorkAxis;
	}

	/// <summary>
	/// Work axis filter: a fixed constant, always true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryGetWorkAxisSelectionFilter(CWorkAxisSnap* snap, SelectionFilterEnum* selFilter)
	{
		*(int*)selFilter = 16384;
		return true;
	}

	internal static unsafe eSnapType GetTrailLineSnapType(CTrailLineSnap* snap)
	{
		return eSnapType.eTrailLineSnap;
	}

	/// <summary>
	/// Reads the first eight bytes of the handle as an object address. A zero address goes to
	/// _com_issue_error; if that call returns, the zero address is still cast and returned.
	/// </summary>
	internal static unsafe MeshEdge* ResolveMeshEdgeHandle(MeshEdgeHandle* handle)
	{
		ulong address = (ulong)(*(long*)handle);
		if (address == 0ul)
		{
			_com_issue_error(-2147467261);
		}
		return (MeshEdge*)address;
	}

	/// <summary>
	/// Same read and check as ResolveMeshEdgeHandle. Every Resolve* function below follows it, with
	/// only the handle and result types changed.
	/// </summary>
	internal static unsafe DWGSpline* ResolveDwgSplineHandle(NativeBlock066* handle)
	{
		ulong address = (ulong)(*(long*)handle);
		if (address == 0ul)
		{
			_com_issue_error(-2147467261);
		}
		return (DWGSpline*)address;
	}

	internal static unsafe DWGPolyline3D* ResolveDwgPolyline3DHandle(NativeBlock065* handle)
	{
		ulong address = (ulong)(*(long*)handle);
		if (address == 0ul)
		{
			_com_issue_error(-2147467261);
		}
		return (DWGPolyline3D*)address;
	}

	internal static unsafe DWGPolyline2D* ResolveDwgPolyline2DHandle(NativeBlock064* handle)
	{
		ulong address = (ulong)(*(long*)handle);
		if (address == 0ul)
		{
			_com_issue_error(-2147467261);
		}
		return (DWGPolyline2D*)address;
	}

	internal static unsafe DWGEntitySegment* ResolveDwgEntitySegmentHandle(NativeBlock058* handle)
	{
		ulong address = (ulong)(*(long*)handle);
		if (address == 0ul)
		{
			_com_issue_error(-2147467261);
		}
		return (DWGEntitySegment*)address;
	}

	internal static unsafe DWGPolyline* ResolveDwgPolylineHandle(NativeBlock063* handle)
	{
		ulong address = (ulong)(*(long*)handle);
		if (address == 0ul)
		{
			_com_issue_error(-2147467261);
		}
		return (DWGPolyline*)address;
	}

	internal static unsafe DWGPoint* ResolveDwgPointHandle(NativeBlock062* handle)
	{
		ulong address = (ulong)(*(long*)handle);
		if (address == 0ul)
		{
			_com_issue_error(-2147467261);
		}
		return (DWGPoint*)address;
	}

	internal static unsafe DWGLine* ResolveDwgLineHandle(NativeBlock061* handle)
	{
		ulong address = (ulong)(*(long*)handle);
		if (address == 0ul)
		{
			_com_issue_error(-2147467261);
		}
		return (DWGLine*)address;
	}

	internal static unsafe DWGEllipticalArc* ResolveDwgEllipticalArcHandle(NativeBlock052* handle)
	{
		ulong address = (ulong)(*(long*)handle);
		if (address == 0ul)
		{
			_com_issue_error(-2147467261);
		}
		return (DWGEllipticalArc*)address;
	}

	internal static unsafe DWGArc* ResolveDwgArcHandle(NativeBlock051* handle)
	{
		ulong address = (ulong)(*(long*)handle);
		if (address == 0ul)
		{
			_com_issue_error(-2147467261);
		}
		return (DWGArc*)address;
	}

	/// <summary>
	/// For an edge handle holding a non-zero address, that address is returned unchanged as an Edge
	/// pointer. No reference count or ownership is taken.
	/// </summary>
	internal static unsafe Edge* ResolveEdgeHandle(NativeBlock089* handle)
	{
		ulong address = (ulong)(*(long*)handle);
		if (address == 0ul)
		{
			_com_issue_error(-2147467261);
		}
		return (Edge*)address;
	}

	internal static unsafe NativeBlock089* ResetEdgeHandle(NativeBlock089* handle, int @null)
	{
		*(long*)handle = 0L;
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return handle;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCircleHandleNull(NativeBlock025* handle, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)handle != 0L;
	}

	internal static unsafe Circle* ResolveCircleHandle(NativeBlock025* handle)
	{
		ulong address = (ulong)(*(long*)handle);
		if (address == 0ul)
		{
			_com_issue_error(-2147467261);
		}
		return (Circle*)address;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEllipticalArcHandleNull(NativeBlock096* handle, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)handle != 0L;
	}

	internal static unsafe EllipticalArc* ResolveEllipticalArcHandle(NativeBlock096* handle)
	{
		ulong address = (ulong)(*(long*)handle);
		if (address == 0ul)
		{
			_com_issue_error(-2147467261);
		}
		return (EllipticalArc*)address;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEllipseFullHandleNull(NativeBlock094* handle, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)handle != 0L;
	}

	internal static unsafe EllipseFull* ResolveEllipseFullHandle(NativeBlock094* handle)
	{
		ulong address = (ulong)(*(long*)handle);
		if (address == 0ul)
		{
			_com_issue_error(-2147467261);
		}
		return (EllipseFull*)address;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEllipseFull2dHandleNull(NativeBlock095* handle, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)handle != 0L;
	}

	internal static unsafe EllipseFull2d* ResolveEllipseFull2dHandle(NativeBlock095* handle)
	{
		ulong address = (ulong)(*(long*)handle);
		if (address == 0ul)
		{
			_com_issue_error(-2147467261);
		}
		return (EllipseFull2d*)address;
	}

	/// <summary>
	/// Sketch ellipse variant of the same check, returning true for a non-zero address.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSketchEllipseHandleNull(SketchEllipseHandle* handle, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)handle != 0L;
	}

	internal static unsafe SketchEllipse* ResolveSketchEllipseHandle(SketchEllipseHandle* handle)
	{
		ulong address = (ulong)(*(long*)handle);
		if (address == 0ul)
		{
			_com_issue_error(-2147467261);
		}
		return (SketchEllipse*)address;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsArc3dHandleNull(Arc3dHandle* handle, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)handle != 0L;
	}

	internal static unsafe Arc3d* ResolveArc3dHandle(Arc3dHandle* handle)
	{
		ulong address = (ulong)(*(long*)handle);
		if (address == 0ul)
		{
			_com_issue_error(-2147467261);
		}
		return (Arc3d*)address;
	}

	/// <summary>
	/// Resolves a sketch arc handle with the same zero-address error. No matching null check is
	/// shown for this handle type.
	/// </summary>
	internal static unsafe SketchArc* ResolveSketchArcHandle(SketchArcHandle* handle)
	{
		ulong address = (ulong)(*(long*)handle);
		if (address == 0ul)
		{
			_com_issue_error(-2147467261);
		}
		return (SketchArc*)address;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLineSegmentHandleNull(LineSegmentHandle* handle, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)handle != 0L;
	}

	internal static unsafe LineSegment* ResolveLineSegmentHandle(LineSegmentHandle* handle)
	{
		ulong address = (ulong)(*(long*)handle);
		if (address == 0ul)
		{
			_com_issue_error(-2147467261);
		}
		return (LineSegment*)address;
	}

	/// <summary>
	/// Unlike the circle, ellipse, arc and line segment checks, this returns true only when the
	/// stored address is zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsPlaneHandleNull(PlaneHandle* handle, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)handle == 0L;
	}

	internal static unsafe Plane* ResolvePlaneHandle(PlaneHandle* handle)
	{
		ulong address = (ulong)(*(long*)handle);
		if (address == 0ul)
		{
			_com_issue_error(-2147467261);
		}
		return (Plane*)address;
	}

	internal static unsafe GenericHandle* ResetGenericHandle(GenericHandle* handle, int @null)
	{
		*(long*)handle = 0L;
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return handle;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsObjectsEnumeratorHandleNull(ObjectsEnumeratorHandle* handle, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)handle == 0L;
	}

	internal static unsafe ObjectsEnumerator* ResolveObjectsEnumeratorHandle(ObjectsEnumeratorHandle* handle)
	{
		ulong address = (ulong)(*(long*)handle);
		if (address == 0ul)
		{
			_com_issue_error(-2147467261);
		}
		return (ObjectsEnumerator*)address;
	}

	/// <summary>
	/// Resolves a camera handle: the address is returned when non-zero, and the error is raised
	/// when zero.
	/// </summary>
	internal static unsafe Camera* ResolveCameraHandle(NativeBlock023* handle)
	{
		ulong address = (ulong)(*(long*)handle);
		if (address == 0ul)
		{
			_com_issue_error(-2147467261);
		}
		return (Camera*)address;
	}

	/// <summary>
	/// Camera reset in the same zero-then-check order, so the handle is cleared even when the error
	/// path is taken.
	/// </summary>
	internal static unsafe NativeBlock023* ResetCameraHandle(NativeBlock023* handle, int @null)
	{
		*(long*)handle = 0L;
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return handle;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEntityHandleNull(BoolHandleB* handle, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)handle != 0L;
	}

	/// <summary>
	/// View handle check with the same rule as the entity check: true for a non-zero address.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsViewHandleNull(GkHandle* handle, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)handle != 0L;
	}
}
